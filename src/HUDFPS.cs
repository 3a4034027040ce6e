using UnityEngine;

/// <summary>
/// Shows the frames per second averaged over each interval.
/// </summary>
public class HUDFPS : MonoBehaviour
{       // Attach this to a GUIText to make a framerate display.
    public float updateInterval = 0.5f;

    private float accum = 0.0f; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
   



 

    void Start()
    {
        // Without a GUIText there is nothing to draw on, so the script turns itself off.
        if (!GetComponent<GUIText>())
        {
            enabled = false;
            return;
        }
        timeleft = updateInterval;

    }

    void Update()
    {
        timeleft -= Time.deltaTime;
        // Adds the scaled rate for this frame; with timeScale 0 this adds zero.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            float fps = accum / frames;
           

            


            GetComponent<GUIText>().text = System.String.Format("{0:F2} FPS", fps);
            // Below 10 FPS the text is red, below 30 it is yellow, otherwise green.
            if (fps < 10)

                GetComponent<GUIText>().material.color = Color.red;

            else
                if (fps < 30)

                    GetComponent<GUIText>().material.color = Color.yellow;

                else
                    GetComponent<GUIText>().material.color = Color.green;

            
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }

  
}
