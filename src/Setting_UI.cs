/*
 * Plays the settings screen's entry and exit animations by tweening the local y scale of five
 * Inspector-assigned objects, leaving x and z untouched. Awake stores the instance in a static
 * field, so other scripts can reach Settings_In and Settings_Out. Every tween uses a bouncing ease
 * and lasts 0.25 seconds in both directions.
 */
using UnityEngine;

public class Setting_UI : MonoBehaviour {
    public static Setting_UI myScript;
    public GameObject Ttl_Bar;
    public GameObject Panel_Set;
    public GameObject Btn_Home;
    public GameObject Btn_Sound;
    public GameObject Btn_Mg;
    void Awake()
    {
        myScript = this;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Settings_In()
    {
        // Entry starts late and staggers the objects, title first at 0.4 seconds and the last
        // button at 1.0 seconds, so the whole sequence ends at 1.25 seconds.
        iTween.ScaleTo(Ttl_Bar, iTween.Hash("y", 1, "time", .25f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Panel_Set, iTween.Hash("y", 1, "time", .25f, "delay", 0.55f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Home, iTween.Hash("y", 1, "time", .25f, "delay", 0.75f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Sound, iTween.Hash("y", 1, "time", .25f, "delay", 0.95f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 1, "time", .25f, "delay", 1.00f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
    }


    public void Settings_Out()
    {
        // Exit delays differ per object: the panel and the last button leave at once, the title
        // and sound button at 0.2 seconds, and the home button at 0.4 seconds.
        iTween.ScaleTo(Ttl_Bar, iTween.Hash("y", 0, "time", .25f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Panel_Set, iTween.Hash("y", 0, "time", .25f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Home, iTween.Hash("y", 0, "time", .25f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Sound, iTween.Hash("y", 0, "time", .25f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 0, "time", .25f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));

    }
}
