/*
 * Animates the upgrade screen. Entry scales its title bar, panel and three buttons to full height
 * with staggered delays, then opens a tab. Exit collapses them and hides the pages and the bow and
 * arrow objects. Awake publishes the instance through a static field, and only the y scale is ever
 * tweened.
 */
using UnityEngine;

public class Upgrade_UI : MonoBehaviour {
    public static Upgrade_UI myScript;
    public GameObject TtlBar;
    public GameObject PanelUpgrade;
    public GameObject Btn_Back;
    public GameObject Btn_Next;
    public GameObject Btn_Mg;
    public GameObject[] UpgradePages;
    public GameObject BowsObj;
    public GameObject ArrowsObj;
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

    public void UpgradePage_In()
    {
        iTween.ScaleTo(TtlBar, iTween.Hash("y", 1, "time", 1, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(PanelUpgrade, iTween.Hash("y", 1, "time", 1, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Back, iTween.Hash("y", 1, "time", 1, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Next, iTween.Hash("y", 1, "time", 1, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 1, "time", 1, "delay", 0.6f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        // The last button starts growing at 0.6 seconds, so OnPages, at 0.7 seconds, runs after
        // every entry tween has begun.
        Invoke("OnPages", 0.7f);
    }

    void OnPages()
    {
        // Selects tab 1 through UpgradePage's static instance, which must be set by this time.
        UpgradePage.myScript.TabSwitching(1);
    }

    public void UpgradePage_Out()
    {
        // All exit tweens start together with no stagger.
        iTween.ScaleTo(TtlBar, iTween.Hash("y", 0, "time", .25f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(PanelUpgrade, iTween.Hash("y", 0, "time", .25f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Back, iTween.Hash("y", 0, "time", .25f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Next, iTween.Hash("y", 0, "time", .25f, "delay", 0, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(Btn_Mg, iTween.Hash("y", 0, "time", .25f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        // Pages and the bow and arrow objects are hidden at once, without waiting for the 0.25
        // second shrink; UpgradePages needs at least three entries here.
        UpgradePages[0].SetActive(false);
        UpgradePages[1].SetActive(false);
        UpgradePages[2].SetActive(false);
        BowsObj.SetActive(false);
        ArrowsObj.SetActive(false);
    }
}
