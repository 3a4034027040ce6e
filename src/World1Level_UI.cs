/*
 * Animates the first world's level-select screen in and out by tweening, with a bouncing ease, the
 * local y scale of its title, its back button, one more button and the level panel. Awake stores
 * the instance in a static field for other scripts to call World1Level_In and World1Level_Out.
 * Entry takes one second per object, with delays from 0.2 to 0.4 seconds. Exit takes 0.25 seconds.
 */
using UnityEngine;

public class World1Level_UI : MonoBehaviour {

    public static World1Level_UI myScript;
    public GameObject Ttl;
    public GameObject Btn_Back;
    public GameObject Btn_Mg;
    public GameObject Panel_W1Lvl;
    void Awake()
    {
        myScript = this;
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void World1Level_In()
    {
        iTween.ScaleTo(Ttl, iTween.Hash("y", 1, "time", 1, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Back, iTween.Hash("y", 1, "time", 1, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 1, "time", 1, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Panel_W1Lvl, iTween.Hash("y", 1, "time", 1, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
    }


    public void World1Level_Out()
    {
        // Exit is staggered in reverse, so the title is the last to collapse, ending at 0.45
        // seconds.
        iTween.ScaleTo(Ttl, iTween.Hash("y", 0, "time", .25f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Back, iTween.Hash("y", 0, "time", .25f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 0, "time", .25f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Panel_W1Lvl, iTween.Hash("y", 0, "time", .25f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
    }
}
