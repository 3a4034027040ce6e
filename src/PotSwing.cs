/*
 * Swings the object endlessly about local x between 60 and 300 degrees, ping-ponging with 3
 * seconds per leg. SwingOff stops that and eases it back to 0 over 2 seconds.
 */
using UnityEngine;

public class PotSwing : MonoBehaviour {

    public bool mb_swingPosi;

    // Use this for initialization
    void Start () {

       
        // Only a start rotation matching 60 or 300 sets the direction, sending it first toward the
        // other end; any other start keeps the Inspector value of mb_swingPosi.
        if (transform.localRotation == Quaternion.Euler(60, 0, 0))
        {
            mb_swingPosi = false;
        }
        else if (transform.localRotation == Quaternion.Euler(300, 0, 0))
        {
            mb_swingPosi = true;
        }

        SwingOn();

    }

    public void SwingOn()
    {
        if(mb_swingPosi == true)
        {            
            iTween.RotateTo(gameObject, iTween.Hash("x", 60, "time", 3, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
        }
        else
        {
            iTween.RotateTo(gameObject, iTween.Hash("x", 300, "time", 3, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
        }
    }

    public void SwingOff()
    {       
        iTween.Stop(gameObject);
        iTween.RotateTo(gameObject, iTween.Hash("x", 0, "time", 2, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
    }
}
