/*
 * Animates the world-selection screen in and out by tweening the vertical local scale of six UI
 * objects assigned in the Inspector. Awake publishes the instance through a static field, so other
 * scripts can call SelectWorld_In and SelectWorld_Out without holding a reference. Entry grows
 * each object's y scale to 1 over one second with a bouncing ease, staggered from 0.2 to 0.5
 * seconds. Exit shrinks them to 0 in 0.25 seconds. Only y is passed to each tween, so x and z
 * scale stay as set in the scene.
 */
using UnityEngine;

public class SelectWorld_UI : MonoBehaviour {
    /// <summary>
    /// Holds whichever instance ran Awake last.
    /// </summary>
    public static SelectWorld_UI myScript;

    public GameObject Ttl;
    public GameObject Btn_Back;
    public GameObject Btn_Mg;
    public GameObject Panel_Store;
    public GameObject Label_Gems;
    public GameObject Label_Coins;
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

    public void SelectWorld_In()
    {
        iTween.ScaleTo(Ttl, iTween.Hash("y", 1, "time", 1, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Back, iTween.Hash("y", 1, "time", 1, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 1, "time", 1, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Panel_Store, iTween.Hash("y", 1, "time", 1, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Label_Gems, iTween.Hash("y", 1, "time", 1, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Label_Coins, iTween.Hash("y", 1, "time", 1, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
    }


    public void SelectWorld_Out()
    {
        // Exit reverses the stagger: the panel and both labels start at once, the buttons start
        // after 0.1 seconds, and the title starts last at 0.2 seconds, so the title finishes at
        // 0.45 seconds.
        iTween.ScaleTo(Ttl, iTween.Hash("y", 0, "time", 0.25f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Back, iTween.Hash("y", 0, "time", 0.25f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 0, "time", 0.25f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Panel_Store, iTween.Hash("y", 0, "time", 0.25f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Label_Gems, iTween.Hash("y", 0, "time", 0.25f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Label_Coins, iTween.Hash("y", 0, "time", 0.25f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));

    }
    

}
