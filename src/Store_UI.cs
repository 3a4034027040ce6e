/*
 * Animates the store screen in and out by tweening the local y scale of its title, two buttons and
 * panel, and exposes the instance through a static field set in Awake. Entry grows each object to
 * full height over one second with a bouncing ease, staggered from 0.2 to 0.4 seconds. Exit
 * shrinks them to zero in 0.25 seconds.
 */
using UnityEngine;

public class Store_UI : MonoBehaviour {
    public static Store_UI myScript;
    public GameObject Ttl;
    public GameObject Btn_Back;
    public GameObject Btn_Mg;
    public GameObject Panel_Store;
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

    public void Store_In()
    {
        iTween.ScaleTo(Ttl, iTween.Hash("y", 1, "time", 1, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Back, iTween.Hash("y", 1, "time", 1, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 1, "time", 1, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Panel_Store, iTween.Hash("y", 1, "time", 1, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
    }


    public void Store_Out()
    {
        // Exit runs the stagger backwards, with the panel first and the title last at 0.2 seconds.
        iTween.ScaleTo(Ttl, iTween.Hash("y", 0, "time", .25f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Back, iTween.Hash("y", 0, "time", .25f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 0, "time", .25f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Panel_Store, iTween.Hash("y", 0, "time", .25f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
    }
}
