/*
 * Animates the main menu's title and buttons with iTween. Menu_In, run on Start, moves the title
 * to y 150, scales the buttons to full size and moves them into a row at y -188, with the sign
 * button below at y -238, staggering the groups by delay. Menu_Out reverses this in about a
 * quarter second: it shrinks the buttons to zero, gathers them at x 0, y -148 and raises the title
 * to y 500. All positions are local, so they depend on each button's parent.
 */
using UnityEngine;

public class Menu_UI : MonoBehaviour {
	
	public static Menu_UI myScript;
	
	public GameObject Ttl;
	public GameObject Btn_Play;
	public GameObject Btn_Set;
	public GameObject Btn_Store;
	public GameObject Btn_Ach;
    public GameObject Btn_Lb;
	public GameObject Btn_Sign;
	public GameObject Btn_Mg;
	public GameObject Btn_DailyReward;

    void Awake()
    {
        myScript = this;
    }
	
	void Start () 
	{
		Menu_In();
	}
	
	void Update () 
	{
		
	}
	
	public void Menu_In()
	{
		// Ttl
		iTween.MoveTo(Ttl, iTween.Hash("x", 0, "y", 150, "time", 1.0f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
		
		// Btn Play
		iTween.ScaleTo(Btn_Play, iTween.Hash("x", 1, "y", 1, "time", 1.0f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
		// Turns the play button back to 0 on Z, undoing the -180 spin that Menu_Out gives it.
		iTween.RotateTo(Btn_Play, iTween.Hash("z", 0, "time", 1.0f, "delay", 0.0f, "islocal", true));
		
		// Btn Ach
		iTween.ScaleTo(Btn_Ach, iTween.Hash("x", 1, "y", 1, "time", 1.0f, "delay", 1, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
		// Delays fill the row from the centre outward: play at 0, leaderboard and store (x -120
		// and 120) at 0.5, achievements and settings (x -230 and 230) at 1, then sign, gift and
		// daily reward at 1.25.
		iTween.MoveTo(Btn_Ach.gameObject, iTween.Hash("x",-230, "y",	-188, "time", 1.0f, "delay", 1, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		
		// Btn Set
		iTween.ScaleTo(Btn_Set, iTween.Hash("x", 1, "y", 1, "time", 1.0f, "delay", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
		// Settings mirrors achievements across x 0 with the same delay.
		iTween.MoveTo(Btn_Set.gameObject, iTween.Hash("x",230, "y",	-188, "time", 1.0f, "delay", 1.0f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));

        iTween.ScaleTo(Btn_Lb, iTween.Hash("x", 1, "y", 1, "time", 1.0f, "delay", 0.5, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(Btn_Lb.gameObject, iTween.Hash("x", -120, "y", -188, "time", 1.0f, "delay", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));

        // Btn Store
        iTween.ScaleTo(Btn_Store, iTween.Hash("x", 1, "y", 1, "time", 1.0f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
		// Store mirrors the leaderboard across x 0.
		iTween.MoveTo(Btn_Store.gameObject, iTween.Hash("x", 120, "y", -188, "time", 1.0f, "delay", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		
		// Btn Sign
		iTween.ScaleTo(Btn_Sign, iTween.Hash("x", 1, "y", 1, "time", 1.0f, "delay", 1.25, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
		// The sign button goes to the centre, one step below the row.
		iTween.MoveTo(Btn_Sign.gameObject, iTween.Hash("x", 0, "y", -238, "time", 1.0f, "delay", 1.25f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		
		// Btn Mystery Gift
		iTween.ScaleTo(Btn_Mg, iTween.Hash("x", 1, "y", 1, "time", 1.0f, "delay", 1.25, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
		
		// Btn Daily Reward
		iTween.ScaleTo(Btn_DailyReward, iTween.Hash("x", 1, "y", 1, "time", 1.0f, "delay", 1.25, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
	}
	
	/// <summary>
	/// Only switches the play button's Animator on; Menu_Out does not switch it off.
	/// </summary>
	public void SetAnimControl_On()
	{
		Btn_Play.GetComponent<Animator>().enabled = true;
	}
	
	public void Menu_Out()
	{
		// Btn Play
		iTween.ScaleTo(Btn_Play, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
		// Spins play to -180 while it shrinks over 0.25 s.
		iTween.RotateTo(Btn_Play, iTween.Hash("z", -180, "time", 0.25f, "delay", 0.0f, "islocal", true));
		
		// Btn Sign
		iTween.ScaleTo(Btn_Sign, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Sign.gameObject, iTween.Hash("x", 0, "y", -148, "time", 0.25f, "delay", 0.0f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		
		// Btn Lb
		iTween.ScaleTo(Btn_Lb, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0.1, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
		// The leaderboard takes 1 s to move, longer than its 0.25 s shrink, so it is already at
		// zero scale while still sliding.
		iTween.MoveTo(Btn_Lb.gameObject, iTween.Hash("x", 0, "y", -148, "time", 1.0f, "delay", 0.1f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		
		// Btn Store
		iTween.ScaleTo(Btn_Store, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Store.gameObject, iTween.Hash("x", 0, "y", -148, "time", 0.25, "delay", 0.1f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		
		// Btn Ach
		iTween.ScaleTo(Btn_Ach, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0.2, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
		// Achievements and settings leave last, after a 0.2 s delay, matching their later entry.
		iTween.MoveTo(Btn_Ach.gameObject, iTween.Hash("x", 0, "y", -148, "time", 0.25f, "delay", 0.2, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		
		// Btn Set
		iTween.ScaleTo(Btn_Set, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Set.gameObject, iTween.Hash("x", 0, "y", -148, "time", 0.25f, "delay", 0.2f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		
		// Btn Mystery Gift
		iTween.ScaleTo(Btn_Mg, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0.2, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
		
		// Btn Daily Reward
		iTween.ScaleTo(Btn_DailyReward, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0.2, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
		
		// Ttl
		iTween.MoveTo(Ttl, iTween.Hash("x", 0, "y", 500, "time", 0.25f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
	}
}
