// The host's Introduction scene, built in code: IntroCam flies the intro camera along its waypoints,
// six seconds each.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
    /// <summary>
    /// The intro path is built first so the waypoints exist before IntroCam gets them; with no
    /// camera created earlier in this scene, IntroCamera below is its only camera.
    /// </summary>
    static void Introduction()
    {
        Transform path = Go("IntroPath").transform;
        // Four waypoints, paired by index with the yaws below; each also gets a 15° pitch, which
        // tilts the view downward at every stop.
        Vector3[] at = { new Vector3(-20f, 6f, -30f), new Vector3(25f, 4f, 10f), new Vector3(-10f, 3f, 40f), new Vector3(0f, 12f, 0f) };
        float[] yaw = { 30f, -60f, 150f, 0f };
        Transform[] points = new Transform[at.Length];
        for (int i = 0; i < at.Length; i++)
        {
            points[i] = Go("Position" + (i + 1), path, at[i]).transform;
            points[i].localEulerAngles = new Vector3(15f, yaw[i], 0f);
        }
        GameObject cam = Go("IntroCamera");
        // Tagged MainCamera so that Camera.main finds this camera.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioListener>();
        IntroCam intro = Add<IntroCam>("IntroCam");
        intro.positions = points;
        intro.introCamera = cam;
    }
}
