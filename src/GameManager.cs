/*
 * Tracks one level's progress in StaticVariables and picks a camera effect number for each shot.
 * Start resets the level counters, loads the arrow total and asks for the gameplay interstitial.
 * Each target hit updates the counts and score, then two seconds later the level is completed, the
 * next set of targets is enabled, or the out-of-arrows popup opens. _manager points to this
 * instance while it is enabled.
 */
using UnityEngine;


	
	public class GameManager : MonoBehaviour {
		
		public static GameManager _manager;
		
public eGAMESTATE _GameState;		
public ThidPersonExampleController characterControl;
public int currentCamEffectNo;
public bool forMobile, slideBarTouch,acclometer;

void OnEnable()
{
	_manager = this;
	
		forMobile = true;
}

void OnDisable()
{
	_manager = null;
}

void Start()
{
	_GameState = eGAMESTATE.PlayArea;
	StaticVariables._iTotalTargetsHitInLevel = 0;
	StaticVariables._iTotalScoreInLevel = 0;
	StaticVariables._iTotalArrowsInLevel = PlayerPrefs.GetInt (StaticVariables._sTotalArrows );
	
		// Random.Range excludes 6, so this draws 1 to 5. A 5 becomes 3, which gives 1 to 4, and
		// world 3 is capped at 3.
		currentCamEffectNo = Random.Range(1,6);
		if (currentCamEffectNo == 5)
			currentCamEffectNo = 3;
		
		if(StaticVariables._iSelectedWorld==3 && currentCamEffectNo >= 4)
		{
			currentCamEffectNo = 3;
		}
	
	if (UIHandler.Instance)
	{	UIHandler.Instance.SetDataOnStart ();}
	
	ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.GamePlay);
	
}

void Update()
{
	

}

public void SetFinishedLevelTarget()
{
	StaticVariables._iTotalTargetsHitInLevel += 1;
	StaticVariables._iCurrentSetOfTargets -= 1;
	
	StaticVariables._iTotalScoreInLevel += StaticVariables._iScoreToBeAdded;
	
	// With 10 targets, the 9th hit fails 9 < 9 and gets effect 6. The world 3 cap below turns that
	// into 3.
	if (StaticVariables._iTotalTargetsHitInLevel < StaticVariables._iTotalTargetsInLevel - 1)
	{
			currentCamEffectNo = Random.Range(1,6);
	}
	else
	{
		currentCamEffectNo = 6;
	}
			if (currentCamEffectNo == 5)
			currentCamEffectNo = 3;
			if(StaticVariables._iSelectedWorld == 3 && currentCamEffectNo >= 4)
			{
				currentCamEffectNo = 3;
			}
	
	if (UIHandler.Instance)
	{	UIHandler.Instance.OnTargetHitChangeValues();}
	
	Invoke("FinishedLevelTargetAfterDelay" ,2.0f);

}

public void FinishedLevelTargetAfterDelay()
{
	// A pending check does nothing while a pop-up holds the game or the UI is not in GamePlay.
	if (_GameState == eGAMESTATE.PopUp)
	{return;}
	
	if (StaticVariables.mGameState != e_GAME_UI_STATE.GamePlay)
	{return;}

	if (StaticVariables._iTotalTargetsInLevel == StaticVariables._iTotalTargetsHitInLevel)
	{
		UIHandler.Instance.OnshowLevelCompleteUI ();
		return;
	}
	
	// When the current set is used up, the character re-aims and the next set of targets is
	// enabled.
	if (StaticVariables._iCurrentSetOfTargets <= 0)
	{
		characterControl.OnAimButton ();
		InGameLevelsManager.Instance.enableNextSetOfTargets ();
	}
	
	// The no-arrow popup opens only when no arrows are left, the free-time preference is 0 and
	// targets remain.
	if (StaticVariables._iTotalArrowsInLevel <= 0 && PlayerPrefs.GetInt (StaticVariables._ArrowFreeTimeAva) == 0)
	{
		if (StaticVariables._iTotalTargetsInLevel > StaticVariables._iTotalTargetsHitInLevel)
		{
			UIHandler.Instance.ShowNoArrowPopup ();
		}
	}
}
}
