/*
 * Runs a level's in-game user interface: it shows and hides the play area, the pause, level-failed
 * and level-complete screens and many popups, and it updates the timer, score and reward texts.
 * Button presses arrive as string tags in OnButtonClick, which picks a handler from the shared
 * StaticVariables.mGameState. Most popups open through PopUpEffects.OnEntryAnimation, which is
 * given the e_GAME_UI_STATE whose case handles that popup's buttons, and the state is usually set
 * to none first. Update counts the level time down and runs the freeze power-up timer, but only
 * after SetDataOnStart has run. Level completion writes unlock progress, coins, arrows and stars
 * to PlayerPrefs and then animates the reward texts. Many steps are chained with Invoke delays, so
 * the order of events comes from those delays and not from the order of the calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIHandler : MonoBehaviour
{
    #region public Variables
    /// <summary>
    /// Assigned in Awake, so other scripts reach the handler through it. If several handlers exist,
    /// the last one to wake is kept.
    /// </summary>
    public static UIHandler Instance;

    /// <summary>
    /// Root objects of the screens and popups. DeactivateAllCanvas switches off only the in-game,
    /// level-failed, level-complete and pause roots; the others are closed through their own exit
    /// animations.
    /// </summary>
    public GameObject _InGameUI;
    public GameObject _LevelFailedUI;
    public GameObject _LevelCompleteUI;
    public GameObject _PauseUI;
    public GameObject _ExitLevel;
    public GameObject _ExitGame;
    public GameObject _RateIt;
    public GameObject _ShareIt;
    public GameObject _Shop;
    public GameObject _ArrowPurchase;
    public GameObject _SkipLevel;
    public GameObject _ExtraTimePopUp;
    public GameObject _NoArrowsPopUp;
    public GameObject _MissionsPopUp;
    public GameObject _AnimalIndicatorPopUp;
    public GameObject _ShareContent;
    /// <summary>
    /// Looked up by the name "Canvas" in SetDataOnStart. OnShowGamePlayUI shows it only while
    /// b_IsFPSControl is true, and HidePlayAreaUI hides it in either mode.
    /// </summary>
    GameObject _CharacterSliderCanvas;
    /// <summary>
    /// Looked up by the name "_TCKCanvas". OnShowGamePlayUI shows it only while b_IsFPSControl is
    /// false.
    /// </summary>
    GameObject _CharacterTPSMovementController;
    private enum e_UI_STATE
    {
        None,
        InGame,
        LevelComplete,
        LevelFailed,
        Pause
    }
    #endregion
    #region Private Variables
    /// <summary>
    /// Looked up lazily with FindObjectOfType the first time the shop closes back to the
    /// arrow-purchase popup, and then reused.
    /// </summary>
    ArrowPurchaseHandler _arrowPurchaseHandlerScript = null;
    /// <summary>
    /// Stays false until SetDataOnStart runs. Until then Update returns at once, so neither the
    /// level timer nor the freeze timer runs.
    /// </summary>
    bool isDataSet;
    /// <summary>
    /// When true, OnNextLevelClick opens the share-content popup instead of moving on.
    /// ConditionCheckInLevelComplete clears it, and so does ShowShareContentPopup, so that the
    /// popup's own close path can then advance.
    /// </summary>
    bool isShowContentShare;
    int shareCount;
    #endregion
    #region In-Game UI Variables
    [Header("Game Text Attributes")]
    [Space(10)]
    public Text _TimerText;
    [Tooltip("Number of Target")]
    public Text _TargetCount;
    public Text _ScoreText;
    [Tooltip("Number of Arrows Avaliable")]
    public Text _ArrowText;
    int _iTargetsHit;
    public Text _MissionText;
    #endregion

    #region free arrow timer
    [Header("Free arrow Timer")]
    public GameObject TimerForFreeArrows;
    #endregion
    #region Level Failed Variables
    [Header("Level Failed Variables")]
    public Text _LfTextDisplay;
    /// <summary>
    /// Set when a level completion raises the stored count of unlocked levels for the world.
    /// </summary>
    bool isSaveData;
    /// <summary>
    /// Message the level-failed screen shows. Callers set it before OnShowLevelFailedUI runs, and
    /// any caller that does not set it gets whatever the last caller wrote.
    /// </summary>
    string _LFText = "Target Not Completed.";
    #endregion

    #region Arrow Purchase UI Variables
    /// <summary>
    /// Collects Time.deltaTime in Update. Once it passes one second, one second comes off the level
    /// timer and the field goes back to 0.
    /// </summary>
    float _fTimerCalculationRef = 0;
    #endregion

    #region watch Video for Time In game
    public GameObject _gWatchVideoForTime;
    private bool isFromTimerZero;
    #endregion

    #region No Arrow Popup Variables
    [HideInInspector]
    public e_GAME_UI_STATE _previousState;
    #endregion
    #region Game Over Variables
    #endregion
    #region Skip Level Varibales
    public Text _SkipCoinCount;
    #endregion
    #region ExtraTime
    public Text _ExtraTimeCoinCount;
    #endregion
    #region Share And Rate
    /// <summary>
    /// Set by RateOrPopUpCall when a level completes, and read by CheckRareAndNextLevel when Next
    /// is pressed. After the game is rated, the flag is no longer recalculated and keeps its
    /// previous value.
    /// </summary>
    bool RatepopupTime = false;
    /// <summary>
    /// Works like RatepopupTime but for the share popup, and stops being recalculated once
    /// AdsManager reports the game as shared.
    /// </summary>
    bool SHarepopTime = false;
    public Text mtRateText;
    public Text mtShareText;
    #endregion

    #region mission popup
    /// <summary>
    /// Set when the animal indicator popup is shown. It keeps CloseMissionPopUp from opening that
    /// popup a second time on level 12 of world 2 during this handler's lifetime.
    /// </summary>
    bool isAnimalIndicatorShowed = false;
    #endregion

    #region Level Complete Variables
    [Header("Level Complete Variables")]
    public Text _TimerBonus;
    public Text _TargetBonus;
    public Text _totalRewardsBonus;
    public Text _arrowsGainedBonus;
    /// <summary>
    /// Total coin reward of the last completed level. RewardMultiplayerFunction adds this amount to
    /// the coins one more time.
    /// </summary>
    int MultipliedReward;
    public GameObject obj_2XButton;
    #endregion
    #region Animal Effects
    [Header("Animal Attack Effect")]
    public Text _aniText;
    /// <summary>
    /// Supplies the red, green and blue parts of the text color in OnFadeForAnimalHit; only the
    /// alpha comes from the argument.
    /// </summary>
    Color _textColor;
    #endregion

    #region pause UI Variables
    [Header ("Pause Region:")]
    public Text _FactTitle;
    public Text _FactText;
    public Text _HintText;
    /// <summary>
    /// EnterFactTextOnPause reads this array at indices 0 to 4 in turn, one index per pause.
    /// </summary>
    public string[] _facts = new string[] { string.Empty, string.Empty };
    /// <summary>
    /// EnterFactTextOnPause steps a stored index through this array and wraps it at the array's
    /// length.
    /// </summary>
    public string[] _Hints = new string[] { string.Empty, string.Empty };
    #endregion

    #region Image Effect Handler
    /// <summary>
    /// Overlay image that decreaseHealthOnAnimalHit enables and fades toward red alpha 0.75.
    /// </summary>
    public Image _Health;
    /// <summary>
    /// Color of the overlay at the moment of the hit. The fade keeps its red, green and blue parts
    /// and changes only the alpha.
    /// </summary>
    private Color _HealthColor;
    #endregion

    #region Freeze PowerUp
    [Header("Freeze PowerUP :")]
    public GameObject _FreezeButton;
    [HideInInspector]
    public float _fFreeTimer = 0;
    #endregion

    #region Start DAta
    void Awake()
    {
        // Set in Awake rather than Start so that other scripts' Start methods can already use
        // Instance.
        Instance = this;
    }
    void Start()
    {
       
        // Starts in third-person mode, so OnShowGamePlayUI shows the TPS control canvas unless
        // another script sets this flag again.
        StaticVariables.b_IsFPSControl = false;
        updateArrowFreeTime();
       
     
        
    }
    #endregion
    #region Gameplay

    #region Show or Hide of In-Game UI
    public void OnShowGamePlayUI()
    {        
		// Puts normal game speed back in case an earlier screen changed Time.timeScale.
		UnityEngine.Time.timeScale = 1;
        GameManager._manager._GameState = eGAMESTATE.PlayArea;
        // Hides the pause, failed and complete screens before the in-game screen is switched on,
        // so only the play HUD stays visible.
        DeactivateAllCanvas();
        StaticVariables.mGameState = e_GAME_UI_STATE.GamePlay;
        _InGameUI.SetActive(true);
        // PlayArea_In reverses the PlayArea_Out call made by HidePlayAreaUI.
        PlayArea_UI.myScript.PlayArea_In();
        updateArrowFreeTime();
        // Each control canvas is shown only if it was found by name and the current control mode
        // matches it. A missing canvas is skipped without an error.
        if(_CharacterSliderCanvas && StaticVariables.b_IsFPSControl)
        {
            _CharacterSliderCanvas.SetActive(true);
        }
        if (_CharacterTPSMovementController && !StaticVariables.b_IsFPSControl)
        {
            _CharacterTPSMovementController.SetActive(true);
        }
    }

    void FindSliderCanvas()
    {
        // GameObject.Find returns null when no active object has the name, and the field then
        // stays null. The show and hide methods check for null before using either field.
        _CharacterSliderCanvas = null;
        _CharacterTPSMovementController = null;

        if (_CharacterSliderCanvas == null)
        {
            _CharacterSliderCanvas = GameObject.Find("Canvas");
        }
        if (_CharacterTPSMovementController == null)
        {
            _CharacterTPSMovementController = GameObject.Find("_TCKCanvas");
        }
    }
    public void HidePlayAreaUI()
    {
        // Any popup that hides the play area goes through this method, which sets the GameManager
        // state to PopUp. OnShowGamePlayUI sets it back to PlayArea.
        print("hiding area");
        GameManager._manager._GameState = eGAMESTATE.PopUp;
        PlayArea_UI.myScript.PlayArea_Out();
        // Both control canvases are hidden whatever the control mode, because OnShowGamePlayUI
        // shows the correct one again.
        if (_CharacterSliderCanvas)
        {
            _CharacterSliderCanvas.SetActive(false);
        }
        if (_CharacterTPSMovementController)
        {
            _CharacterTPSMovementController.SetActive(false);
        }
        
    }

    public void updateArrowFreeTime()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so the free-arrow timer
        // stays hidden until that key holds a non-zero value.
        if (PlayerPrefs.GetInt(StaticVariables._ArrowFreeTimeAva) == 0)
        {
            TimerForFreeArrows.SetActive(false);
        }
        else
        {
            TimerForFreeArrows.SetActive(true);
        }
    }
    void BuyMorePopUp()
    {
    }
    #endregion
    #region Level Failed/Complete Call
    //Call for the Level Failed Window
    public void OnShowLevelFailedUI()
    {

        // Writes the message before the screen appears. The text comes from the last value stored
        // in _LFText.
        if (_LfTextDisplay)
        {
            _LfTextDisplay.text = _LFText;
        }
        
        // Incremented on every call to this method, whatever the reason for the failure.
        StaticVariables._iTimeOutLFCount++;
        // Counts the failure and schedules the ad calls before the screen changes state.
        ConditionCheckInLevelFail();

        // Setting the state to none means OnButtonClick ignores the play-area buttons from here
        // on.
        StaticVariables.mGameState = e_GAME_UI_STATE.none;
        GameManager._manager._GameState = eGAMESTATE.PopUp;
        DeactivateAllCanvas();
        HidePlayAreaUI();
        _LevelFailedUI.SetActive(true);
    }
    //Call for the Level complete Window
    public void OnshowLevelCompleteUI()
    {
        // Completion is refused while freeze is active; DisableFreezePowerUp calls
        // FinishedLevelTargetAfterDelay so the level end is checked again then.
        if (StaticVariables._isFreezePowerUp)
        {
            return;
        }
        // Clears the instruction flag, which would otherwise make OnButtonClick ignore the
        // level-complete buttons it checks later.
        StaticVariables._isInstructionAvalaible = false;
        StaticVariables.mGameState = e_GAME_UI_STATE.none;
        GameManager._manager._GameState = eGAMESTATE.PopUp;
        DeactivateAllCanvas();

        // The key is the prefix followed by the world number; world 2, for example, uses the
        // prefix plus "2".
        string _levelsUnlockedKey = StaticVariables._sLevelsUnlockedInWorld + StaticVariables._iSelectedWorld;
        // The unlock is only ever raised, never lowered, and it skips the last level. Example:
        // completing level 4 with 3 stored sets 5, while a stored 7 stays at 7.
        if (StaticVariables._iCurrentLevelNo < StaticVariables._iTotalLevels)
        {
            if (PlayerPrefs.GetInt(_levelsUnlockedKey) < (StaticVariables._iCurrentLevelNo + 1))
            {
                PlayerPrefs.SetInt(_levelsUnlockedKey, StaticVariables._iCurrentLevelNo + 1);
                isSaveData = true;
            }
        }

        // Runs after DeactivateAllCanvas so that the control canvases and the play-area panel are
        // hidden as well.
        HidePlayAreaUI();

        // Schedules the level-complete ad and the rate/share check before the screen becomes
        // visible.
        ConditionCheckInLevelComplete();
        _LevelCompleteUI.SetActive(true);

        // Coins, arrows, stars and the count-up animations are computed 0.05 s later, once the
        // level-complete screen is already active.
        Invoke("setValuesAfterLevelComplete", 0.05f);
    }

    /// <summary>
    /// Called after the last level of a world; unlocks and moves on to the next world, or wraps back to world 1
    /// from the last world.
    /// </summary>
    void OnUnlockCheck()
    {
        // Set before the branches, so world selection is requested in all three outcomes.
        StaticVariables.b_IsShowWorldSelectionInStart = true;

        //For world  Unlock check
        if (StaticVariables._iCurrentLevelNo == StaticVariables._iTotalLevels && StaticVariables._iSelectedWorld < StaticVariables._iTotalWorlds && PlayerPrefs.GetInt(StaticVariables._sUnlockedWorldCount) < (StaticVariables._iSelectedWorld + 1))
        {
            Debug.Log("Unlock check - TRUE");
            StaticVariables.b_IsShowWorldSelectionInStart = true;
            // Unlocks the next world, selects it and starts at level 1. This happens only when the
            // stored unlocked-world count does not yet include it.
            PlayerPrefs.SetInt(StaticVariables._sUnlockedWorldCount, StaticVariables._iSelectedWorld + 1);
            StaticVariables._iSelectedWorld += 1;
            StaticVariables._iCurrentLevelNo = 1;
        }
        else if (StaticVariables._iSelectedWorld == StaticVariables._iTotalWorlds)
        {
            // The last world wraps back to world 1 and leaves the stored unlock count unchanged.
            StaticVariables._iSelectedWorld = 1;
        }
        else
        {
            // Reached when the next world is already unlocked. Example: with three worlds
            // unlocked, finishing world 1's last level selects world 2.
            StaticVariables._iSelectedWorld += 1;
        }
    }
    #endregion
    #region Pause Chnages
    public void OnShowPauseUI()
    {
        // The pause popup opens over the in-game screen; unlike the level-end screens, this method
        // does not call DeactivateAllCanvas.
        GameManager._manager._GameState = eGAMESTATE.PopUp;
        StaticVariables.mGameState = e_GAME_UI_STATE.none;
        _PauseUI.SetActive(true);
        // Fills in the fact text before the entry animation starts, so the popup opens with its
        // text already set.
        EnterFactTextOnPause();
        StartCoroutine(_PauseUI.GetComponent<PopUpEffects>().OnEntryAnimation(e_GAME_UI_STATE.Pause));
    }
    public void OnClosePause()
    {
        // Puts normal game speed back before the exit animation. In the Resume path,
        // OnShowGamePlayUI follows by a separate Invoke.
        Time.timeScale = 1;
        StartCoroutine(_PauseUI.GetComponent<PopUpEffects>().OnExitAnimation());
    }
    /// <summary>
    /// Coroutine that sets Time.timeScale after a delay. WaitForSeconds uses scaled time, so while
    /// timeScale is 0 the wait never ends.
    /// </summary>
    public IEnumerator SetTimeScaleValue(float TimeValue, float WaitTime)
    {
        yield return new WaitForSeconds(WaitTime);
        Time.timeScale = TimeValue;

    }
    #endregion
    #region Deactivate UI Canvas
    void DeactivateAllCanvas()
    {
        // Only these four roots are switched off here. Popups opened with their own entry
        // animations stay as they are.
        _InGameUI.SetActive(false);
        _PauseUI.SetActive(false);
        _LevelFailedUI.SetActive(false);
        _LevelCompleteUI.SetActive(false);
    }
    #endregion
    #region Chnage In-GameValue

    public void OnTargetHitChangeValues()
    {
        // Shows hits against the total, for example "3/5", and also refreshes the score and the
        // arrows left in the level.
        _TargetCount.text = string.Empty + StaticVariables._iTotalTargetsHitInLevel + "/" + StaticVariables._iTotalTargetsInLevel;
        _ScoreText.text = string.Empty + StaticVariables._iTotalScoreInLevel;
        _ArrowText.text = string.Empty + StaticVariables._iTotalArrowsInLevel;
    }

    void setMissionDatas()
    {
        // Cleared first, so the text stays empty when no InGameLevelsManager exists.
        _MissionText.text = string.Empty; 
        if (InGameLevelsManager.Instance)
        {
            _MissionText.text = string.Empty+ InGameLevelsManager.Instance._MissionString;
        }
    }
    public void WatchVideoforTime()
    {
        // Starts a rewarded video. OnResumeVideoSuccess runs as the success callback.
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ResumeVideoAds, OnResumeVideoSuccess);
    }

    /// <summary>
    /// Called after the time-out video. It sets the timer to 30 seconds instead of adding to it,
    /// and brings back play after 0.75 s, at which point Update resumes the countdown.
    /// </summary>
    public void OnResumeVideoSuccess(eBUTTON_CALL_STATE mState)
    {
        _gWatchVideoForTime.SetActive(false);
        Invoke("OnShowGamePlayUI", 0.75f);
        StaticVariables._iTotalTimeForLevelsinsec = 30;
    }

    public void VideoNotWatched()
    {
        // Declining the extra-time video goes into the failure flow with the timer still at the
        // value where the countdown stopped.
        _gWatchVideoForTime.SetActive(false);
        isFromTimerZero = true;
        // When the countdown stopped at 0, CheckForLevelFailedSkipLevel picks the "Time Out."
        // message.
        CheckForLevelFailedSkipLevel();
    }
    public void WatchVideoforArrow()
    {
        // Sets the level's arrows to exactly 5 without touching the saved total.
        // AddArrowsAfterVideo, by contrast, adds 5 to the saved total.
        StaticVariables._iTotalArrowsInLevel = 5;
        _NoArrowsPopUp.SetActive(false);
        StaticVariables.mGameState = e_GAME_UI_STATE.GamePlay;
        PlayArea_UI.myScript.PlayArea_In();
        OnTargetHitChangeValues();
        OnShowGamePlayUI();
    }
    #endregion
    #region Update
    void Update()
    {
        // Does nothing before SetDataOnStart has run or while a camera effect plays.
        if (!isDataSet || StaticVariables._bIsCameraEffects)
        {
            return;
        }
        // The countdown runs only during play. It skips while instructions are shown, while a
        // freeze is active and while the timer holds the value 100000.
        if ((StaticVariables.mGameState == e_GAME_UI_STATE.GamePlay) && (StaticVariables._iTotalTimeForLevelsinsec != 100000) && !StaticVariables._isInstructionAvalaible && !StaticVariables._isFreezePowerUp)
        {
            _fTimerCalculationRef += Time.deltaTime;
            // The test is "greater than one", so a tick needs a little over one second, and
            // whatever time is left over at the reset is dropped.
            if (_fTimerCalculationRef > 1)
            {
                _fTimerCalculationRef = 0;
                StaticVariables._iTotalTimeForLevelsinsec--;
                // Refreshes the displayed minutes and seconds after each one-second step.
                ChangeTimerOnUpdate();
                // At zero the watch-video offer opens and play stops, so the countdown halts there;
                // the failure path only follows if the player declines through VideoNotWatched.
                if (StaticVariables._iTotalTimeForLevelsinsec <= 0)
                {
                    // The state is set to none when the timer reaches zero, so the countdown stops
                    // there while the watch-video offer is open.
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    _gWatchVideoForTime.SetActive(true);
                    HidePlayAreaUI();
                }
            }
        }
        // The freeze timer runs only during play. The countdown above skips while it runs, so a
        // freeze stops the level clock.
        if((StaticVariables.mGameState == e_GAME_UI_STATE.GamePlay) && StaticVariables._isFreezePowerUp)
        {
            _fFreeTimer = _fFreeTimer - Time.deltaTime;
            if(_fFreeTimer <= 0)
            {
                // The freeze ends as soon as the remaining time reaches zero or below, even if it
                // overshoots within one frame.
                DisableFreezePowerUp();
            }
        }
    }
    #endregion
    #region On Show LF
    public void CheckForLevelFailedSkipLevel()
    {

        // The skip counter restarts at 0 whenever the failed level differs from _iSkipLevelNo, and
        // then counts this failure. This method does not update _iSkipLevelNo.
        if (StaticVariables._iSkipLevelNo != StaticVariables._iCurrentLevelNo)
        {
            StaticVariables._iSkipLevelVal = 0;
        }
        StaticVariables._iSkipLevelVal++;
        _LFText = "Target Not Completed.";
        // The choice of message depends only on whether the timer reads exactly 0.
        if (StaticVariables._iTotalTimeForLevelsinsec == 0)
        {
            _LFText = "Time Out.";
        }
        else
        {
            _LFText = "Target Not Completed.";
        }
        OnShowLevelFailedUI();
    }
    #endregion
    #region On-board values
    public void SetDataOnStart()
    {
        // Counts level entries only from level 3 onward.
        if (StaticVariables._iCurrentLevelNo > 2)
        {
            StaticVariables._BowSelectionPageEnterCount += 1;
        }
        // Finds the control canvases by name at the start of the level; they may be null if those
        // objects do not exist.
        _CharacterSliderCanvas = GameObject.Find("Canvas");
        _CharacterTPSMovementController = GameObject.Find("_TCKCanvas");
        StaticVariables._bISCharacterInFPS = false;
        StaticVariables.mCurrentScene = e_SCENE_STATE.Game;
        // From here on Update runs the timers.
        isDataSet = true;
        _iTargetsHit = 0;
        OnTargetHitChangeValues();
        ChangeTimerOnUpdate();
        setMissionDatas();
        // World 2 opens the mission popup on every level. World 3 shows the animal indicator only
        // on levels 1 and 3, with play stopped and the play area hidden 0.25 s later.
        if (StaticVariables._iSelectedWorld == 2)
        {
            ShowMissionPopUp();
        }
        else if (StaticVariables._iSelectedWorld == 3)
        {
            if (StaticVariables._iCurrentLevelNo == 1 || StaticVariables._iCurrentLevelNo == 3)
            {
                StaticVariables.mGameState = e_GAME_UI_STATE.none;
                Invoke("HidePlayAreaUI", 0.25f);
                ShowAnimalIndicatorPopUp();
            }
        }
    }

    public void ChangeTimerOnUpdate()
    {
        // Splits seconds into minutes and seconds with integer division and remainder. For
        // example, 125 shows as "02 : 05".
        int _min = StaticVariables._iTotalTimeForLevelsinsec / 60;
        int _sec = StaticVariables._iTotalTimeForLevelsinsec % 60;
        _TimerText.text = string.Empty + _min.ToString("00") + " : " + _sec.ToString("00");
    }
    #endregion
    #region ButtonClickings
    public void OnButtonClick(string tag)
    {
        // While instructions, a camera effect or a freeze is active, every button is ignored,
        // except when the state is LevelComplete.
        if ((StaticVariables._isInstructionAvalaible || StaticVariables._bIsCameraEffects || StaticVariables._isFreezePowerUp) && StaticVariables.mGameState != e_GAME_UI_STATE.LevelComplete)
        {
            return;
        }
        // "MoreGames" is handled before the state switch, so it works in any state that passes the
        // check above.
        if (tag == "MoreGames")
        {
            SoundManager.Instance.PlayBtnEffects();
            OnMoreGames();
            return;
        }
        // The tag is interpreted only within the current state. A tag that does not match, or a
        // state such as none that has no case, does nothing.
        switch (StaticVariables.mGameState)
        {
            case e_GAME_UI_STATE.GamePlay:
                if (tag == "Pause")
                {
                    if(SoundManager.Instance)
                    {
                        SoundManager.Instance.PlayBtnEffects();
                    }
                    // Setting the state to none first means a repeated Pause press cannot reopen
                    // the pause flow before the popup's own state takes effect.
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    HidePlayAreaUI();
                    OnShowPauseUI();
                }
                else if (tag == "Mission")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    // In world 2 the "Mission" button opens the mission popup. In every other
                    // world the same tag starts the freeze power-up.
                    if (StaticVariables._iSelectedWorld == 2)
                    {
                        StaticVariables.mGameState = e_GAME_UI_STATE.none;
                        ShowMissionPopUp();
                    }
                    else
                    {
                        EnableFreezePowerUp();
                    }

                }
                else if (tag == StaticVariables._backButtonString)
                {
                    // The back button during play opens the exit-level confirmation instead of
                    // leaving at once.
                    GameManager._manager._GameState = eGAMESTATE.PopUp;
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    HidePlayAreaUI();
                    ShowExitLevelPopup();
                }
                break;
            case e_GAME_UI_STATE.Rate:
                // Either answer closes the popup, and CloseRatePopUp then moves to the next level.
                if (tag == "rateyes")
                {
                    SoundManager.Instance.PlayBtnEffects();

                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.Rate);
                    CloseRatePopUp();
                }
                else if (tag == "rateno")
                {
                    print("calling share");
                    CloseRatePopUp();
                }
                break;
            case e_GAME_UI_STATE.Share:
                if (tag == "shareyes")
                {
                    SoundManager.Instance.PlayBtnEffects();

                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBShare);

                    CloseSharePopUp();
                }
                else if (tag == "shareno")
                {
                    CloseSharePopUp();
                }
                break;
            case e_GAME_UI_STATE.LevelComplete:
                // Share, Retry and Home run after 0.35 s. Next goes through CheckRareAndNextLevel,
                // which may show a rate or share popup first.
                if (tag == "Share")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    Invoke("OnShareClick", 0.35f);
                }
                else if (tag == "Next")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;

                    CheckRareAndNextLevel();
                    
                }
                else if (tag == "Retry")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    Invoke("OnRetryClick", 0.35f);
                }
                else if (tag == "Home")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    Invoke("OnHomeClick", 0.35f);
                }
                else if (tag == StaticVariables._backButtonString)
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    // Back leaves for level selection straight away, through the loading scene,
                    // without advancing the level number.
                    StaticVariables._SceneToLoad = "LevelSelection";
                    Application.LoadLevel("LoadingScene");
                }
                else if(tag == "Like")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBLike);
                }
                else if (tag == "multiplier")
                {
                    // A successful video calls RewardvideoCallback, which adds the level reward
                    // one more time.
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.RewardVideoAds, RewardvideoCallback);
                }
                else if (tag == "watch")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    // A successful video adds 500 saved coins through AddFreecoins.
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, AddFreecoins);
                }
                else if (tag == "rateyes")
                {
                    SoundManager.Instance.PlayBtnEffects();

                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.Rate);
                    CloseRatePopUp();

                }
                else if (tag == "rateno")
                {
                    CloseRatePopUp();
                }
                else if (tag == "shareyes")
                {
                    SoundManager.Instance.PlayBtnEffects();

                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBShare);

                    CloseSharePopUp();
                }
                else if (tag == "shareno")
                {
                    CloseSharePopUp();
                }
                break;
            case e_GAME_UI_STATE.LevelFailed:
                // Retry and Home run 0.35 s later, after the state is set to none so repeated
                // presses are ignored.
                if (tag == "Retry")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    Invoke("OnRetryClick", 0.35f);
                }
                else if (tag == "Home")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    Invoke("OnHomeClick", 0.35f);
                }
                else if (tag == "watch")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, AddFreecoins);
                }
                else if (tag == StaticVariables._backButtonString)
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    StaticVariables._SceneToLoad = "LevelSelection";
                    Application.LoadLevel("LoadingScene");
                }
                break;
            case e_GAME_UI_STATE.Pause:
                if (tag == "Home")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    Invoke("OnHomeClick", 0.35f);
                }
                else if (tag == "Resume" || tag == StaticVariables._backButtonString)
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    Invoke("OnClosePause", 0.35f);
                    Invoke("OnShowGamePlayUI", 0.75f);
                }
                else if (tag == "Sound")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    SoundManager.Instance.OnSoundButtonClick();
                }
                else if (tag == "Retry")
                {
					SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    Invoke("OnRetryClick", 0.35f);
                }
                break;
            case e_GAME_UI_STATE.InGameExit:
                // Confirming the exit counts as a failed level and goes through the level-failed
                // flow.
                if (tag == "Yes")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    Invoke("OnExitLevelYes", 0.35f);
                }
                else if (tag == "No" || tag == StaticVariables._backButtonString)
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    Invoke("OnExitLevelNo", 0.35f);
                }
                break;
            case e_GAME_UI_STATE.ArrowPurchase:
                // Closing the arrow purchase without buying ends the level as failed.
                if (tag == "Close" || tag == StaticVariables._backButtonString)
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    Invoke("CloseArrowPurchasePopUp", 0.35f);
                    _LFText = "Target Not Completed.";
                    Invoke("OnShowLevelFailedUI", 0.35f);
                }
                else if (tag == "Play")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    Invoke("CloseArrowPurchasePopUp", 0.35f);
                    Invoke("OnShowGamePlayUI", 0.35f);
                    // Reloads the level's arrows from the saved total, which may have been raised
                    // through the shop.
                    StaticVariables._iTotalArrowsInLevel = PlayerPrefs.GetInt(StaticVariables._sTotalArrows);
                    OnTargetHitChangeValues();
                }
                else if (tag == "CoinBuy")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    // Remembers ArrowPurchase so that closing the shop returns to this popup.
                    _previousState = StaticVariables.mGameState;
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    Invoke("ShowShopPopup", 0.35f);
                }
                break;
            case e_GAME_UI_STATE.NoArrow:
                // "Yes" swaps the no-arrow popup for the arrow-purchase popup. "No" or back fails
                // the level 0.75 s later.
                if (tag == "Yes")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    Invoke("CloseNoArrowPopUp", 0.35f);
                    Invoke("ShowArrowPurchasePopup", 0.35f);
                }
                else if (tag == "No" || tag == StaticVariables._backButtonString)
                {
                    SoundManager.Instance.PlayBtnEffects();
                    Invoke("CloseNoArrowPopUp", 0.35f);
                    _LFText = "Target Not Completed.";
                    Invoke("OnShowLevelFailedUI", 0.75f);
                }
                else if (tag == "WatchArrow")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    // A successful video calls AddArrowsAfterVideo, which adds 5 arrows and
                    // resumes play.
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ResumeVideoAds, AddArrowsAfterVideo);
                }
                break;
            case e_GAME_UI_STATE.Shop:
                if (tag == "Close" || tag == StaticVariables._backButtonString)
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    Invoke("CloseShopPopUp", 0.35f);
                    // The coin texts are refreshed, because a purchase may have changed the saved
                    // coins.
                    updateCoinsCount();
                    // Returns to whichever screen opened the shop. For arrow purchase, that
                    // popup's coin and arrow counts are refreshed.
                    if (_previousState == e_GAME_UI_STATE.ArrowPurchase)
                    {
                        if (_arrowPurchaseHandlerScript == null)
                        {
                            _arrowPurchaseHandlerScript = FindObjectOfType<ArrowPurchaseHandler>();
                        }
                        _arrowPurchaseHandlerScript.updateCoinAndArrowCountInGame();
                    }
                    else if (_previousState == e_GAME_UI_STATE.GamePlay)
                    {

                        OnShowGamePlayUI();
                    }
                    // Sets the state back to what it was before the shop, which overrides the none
                    // set above and the GamePlay set by OnShowGamePlayUI.
                    StaticVariables.mGameState = _previousState;
                }
                break;
            case e_GAME_UI_STATE.Mission:
                if (tag == "Close" || tag == StaticVariables._backButtonString)
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    Invoke("CloseMissionPopUp", 0.35f);
                }
                break;
            case e_GAME_UI_STATE.AnimalIndicatorHelp:
                // Only "Close" is handled here; the back button does nothing on this popup.
                if (tag == "Close") {
                    SoundManager.Instance.PlayBtnEffects();
					StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    Invoke("CloseAnimalIndicatorPopUp", 0.35f);
                }

                break;
            case e_GAME_UI_STATE.SkipLevel:
                if (tag == "Yes")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    OnSkipLevelYesClick();
                }
                else if (tag == "No" || tag == StaticVariables._backButtonString)
                {
                    SoundManager.Instance.PlayBtnEffects();
                    OnSkipLevelNoClick();
                }
                break;
            case e_GAME_UI_STATE.ExtraTime:
                // "Yes" offers a video. A successful video adds 60 seconds through
                // OnVideoResumeclickSuccess, and no coins are spent.
                if (tag == "Yes")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ResumeVideoAds, OnVideoResumeclickSuccess);
                }
                else if (tag == "No" || tag == StaticVariables._backButtonString)
                {
                    SoundManager.Instance.PlayBtnEffects();
                    OnExtraTimeNoClick();
                }
                break;
            case e_GAME_UI_STATE.Exit:
                if (tag == "Yes")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    // Quits the application; in the editor this call has no effect.
                    Application.Quit();
                }
                else if (tag == "No" || tag == StaticVariables._backButtonString)
                {
                    SoundManager.Instance.PlayBtnEffects();
                    // "No" restores the state saved before the exit popup opened.
                    StaticVariables.mGameState = _previousState;
                    CloseExitGame();
                }
                break;
            case e_GAME_UI_STATE.ShareContent:
                if (tag == "Share")
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    // Shares and then advances to the next level after 0.5 s; Close advances at
                    // once.
                    OnShareContentYesClick();
                }
                else if (tag == "Close" || tag == StaticVariables._backButtonString)
                {
                    SoundManager.Instance.PlayBtnEffects();
                    StaticVariables.mGameState = e_GAME_UI_STATE.none;
                    CloseShareContentPopUp();
                }
                break;
        }
    }
    #endregion

    #region add free coins
    public void AddFreecoins (eBUTTON_CALL_STATE _btnstate)
    {
        // Adds 500 to the saved coins. The on-screen coin texts are not refreshed here.
        int coinset = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
        PlayerPrefs.SetInt(StaticVariables._sTotalCoins, coinset +500);
    }
    public void AddArrowsAfterVideo(eBUTTON_CALL_STATE _btnstate )
    {
        // Play returns after 0.25 s, and the no-arrow popup closes earlier, at 0.1 s.
        Invoke("OnShowGamePlayUI", 0.25f);
        // Adds 5 to the saved arrows and makes the level's count equal to the new total. Example:
        // a saved 12 becomes 17, and the level shows 17.
        int noofarrow = PlayerPrefs.GetInt(StaticVariables._sTotalArrows) + 5;
        PlayerPrefs.SetInt(StaticVariables._sTotalArrows, noofarrow);
        StaticVariables._iTotalArrowsInLevel = PlayerPrefs.GetInt(StaticVariables._sTotalArrows);
        OnTargetHitChangeValues();
        Invoke("CloseNoArrowPopUp", 0.1f);
      
    }
    #endregion

    #region Update CoinsCountValue

    private void updateCoinsCount()
    {
        // Both popups show the same saved coin total.
        this._ExtraTimeCoinCount.text = string.Empty + PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
        this._SkipCoinCount.text = string.Empty + PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
    }
    #endregion

    #region OnNext LEvel Load

    void OnNextLevelClick()
    {
        // When set, the share-content popup is shown and the level is not advanced. That popup's
        // close paths call this method again after the flag has been cleared.
        if (isShowContentShare)
        {
            ShowShareContentPopup();
            return;
        }

        // Advances within the world. After the last level, OnUnlockCheck picks the next world and
        // the level starts again at 1.
        if (StaticVariables._iCurrentLevelNo < StaticVariables._iTotalLevels)
        {
            StaticVariables._iCurrentLevelNo++;
        }
        else
        {
            OnUnlockCheck();
            StaticVariables._iCurrentLevelNo = 1;
        }
        // Always goes to level selection through the loading scene, with _SceneToLoad naming the
        // target scene.
        StaticVariables._SceneToLoad = "LevelSelection";
        Application.LoadLevel("LoadingScene");
    }

    void OnHomeClick()
    {
        // Time.timeScale is global and survives scene loads, so it is reset before leaving.
        Time.timeScale = 1;
        StaticVariables._SceneToLoad = "MenuScene";
        Application.LoadLevel("LoadingScene");
    }
    void OnMoreGames()
    {
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
    }
    void OnShareClick()
    {
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBShare);
    }

    void OnRetryClick()
    {
        Time.timeScale = 1;
        // Reloads the current scene through the loading scene, which restarts the level.
        StaticVariables._SceneToLoad = Application.loadedLevelName;
        Application.LoadLevel("LoadingScene");
    }

    void OnLevelExit()
    {
        Time.timeScale = 1;
        StaticVariables._SceneToLoad = "LevelSelection";
        Application.LoadLevel("LoadingScene");
    }
    #endregion
    #region Level Complete condition Check
    void ConditionCheckInLevelComplete()
    {
        // Cleared at each completion, so the share-content popup appears only if something sets
        // the flag afterwards.
        isShowContentShare = false;
        // The ad is requested 1.5 s after the screen opens. The rate and share flags are computed
        // earlier, at 0.1 s.
        Invoke("OnShowAdsLC", 1.5f);
        Invoke("RateOrPopUpCall", 0.1f);
    }

    void CheckRareAndNextLevel()
    {
        // Rate comes before share. Each popup's close path moves to the next level, so the level
        // advances once whichever popup is shown.
        if (RatepopupTime)
        {
            Invoke("ShowRatePopUp", 0.5f);
        }
        else if (SHarepopTime)
        {
            Invoke("ShowSharePopup", 0.5f);
        }
        else
        {
            Invoke("OnNextLevelClick", 0.35f);
        }
    }

    void RateOrPopUpCall()
    {
        if (!AdsManager.Instance.IsRated)
        {
            // The lists are matched against the level number within the world. The same level
            // number therefore qualifies in every world.
            if (AdsManager.Instance.rateLevels.Contains(StaticVariables._iCurrentLevelNo))
            {
                RatepopupTime = true;
            }
            else
            {
                RatepopupTime = false;
            }
        }
        if (!AdsManager.Instance.IsShared)
        {
            if (AdsManager.Instance.shareLevels.Contains(StaticVariables._iCurrentLevelNo))
            {
                SHarepopTime = true;
            }
            else
            {
                SHarepopTime = false;
            }
        }
    }

    void OnShowAdsLC()
    {
         ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelComplete);
    }

    void ShowRateNative()
    {
    }
    void ShowShareNative()
    {
    }
    #endregion
    #region Level Fail condition Check
    void ConditionCheckInLevelFail()
    {
        // Every failure requests an ad 0.2 s later. Counts 4, 8 and 12 take the first branch while
        // not all levels are unlocked; 12 also divides by 6, but the first branch wins.
        StaticVariables._LevelFailedCount++;
        if (StaticVariables._LevelFailedCount % 4 == 0 && PlayerPrefs.GetInt(StaticVariables.b_IsAllLevelsUnlocked) == 0)
        {
            Invoke("ShowAdsAfterLF", 0.2f);
            Invoke("ShowUnlockLevelsNative", 1.5f);
        }
        else if (StaticVariables._LevelFailedCount % 6 == 0 && PlayerPrefs.GetInt(StaticVariables.b_IsAllArrowsUnlocked) == 0 && StaticVariables._iCurrentLevelNo!= StaticVariables._iTotalLevels)
        {
            Invoke("ShowAdsAfterLF", 0.2f);
            Invoke("ShowUnlockArrowsNative", 1.5f);
        }
        else
        {
            Invoke("ShowAdsAfterLF", 0.2f);
        }
    }

  void ShowUnlockLevelsNative()
    {
    }
    void ShowUnlockBowsNative()
    {

    }
    void ShowUnlockArrowsNative()
    {

    }

    void UnlockAllLevels()
    {
		// Each world's unlocked-level key is set to the total level count, and then all worlds are
		// marked as unlocked.
		for(int i=1; i<= StaticVariables._iTotalWorlds; i++)
        {
        string _levelsUnlockedKey = StaticVariables._sLevelsUnlockedInWorld+ i;
            PlayerPrefs.SetInt(_levelsUnlockedKey, StaticVariables._iTotalLevels);
        }
        PlayerPrefs.SetInt(StaticVariables._sUnlockedWorldCount, StaticVariables._iTotalWorlds);
    }
    void UnlockAllBows()
    {
		// Writes the same fixed value into each world's unlocked-arrow key, from world 1 up to
		// _iTotalWorlds.
		for(int i=1; i<= StaticVariables._iTotalWorlds; i++)
		{
			string _unlockedArrowsKey = StaticVariables._sTotalUnlockedArrowPerWorld+i;
        	PlayerPrefs.SetInt(_unlockedArrowsKey, 1111);
        }
    }

    void ShowAdsAfterLF()
    {
        ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelFailed);
    }
    #endregion
    #region Sound
    void OnSoundClick()
    {

    }
    #endregion
    #region Exit LEvel
    void ShowExitLevelPopup()
    {
        _ExitLevel.SetActive(true);
        // The popup is given InGameExit, which is the state whose case handles Yes, No and back.
        StartCoroutine(_ExitLevel.GetComponent<PopUpEffects>().OnEntryAnimation(e_GAME_UI_STATE.InGameExit));
    }
    void CloseExitLevel()
    {
        StartCoroutine(_ExitLevel.GetComponent<PopUpEffects>().OnExitAnimation());
    }
    #region INGAME exit posiive button
    void OnExitLevelYes()
    {
        CloseExitLevel();
        _LFText = "Target Not Completed.";
        // The exit animation starts first, and the level-failed screen follows 0.15 s later.
        Invoke("OnShowLevelFailedUI", 0.15f);
    }
    #endregion
    #region INGAme exit negative button
    void OnExitLevelNo()
    {

        CloseExitLevel();
        // Play comes back 0.5 s after the exit animation starts.
        Invoke("OnShowGamePlayUI", 0.5f);
    }

    #endregion
    #endregion
    #region Exit GAme
    void ShowExitGame()
    {
        _ExitGame.SetActive(true);
        // Opens with the Exit state. Its "No" answer restores _previousState, so a caller should
        // save that state before calling this method.
        StartCoroutine(_ExitGame.GetComponent<PopUpEffects>().OnEntryAnimation(e_GAME_UI_STATE.Exit));
    }
    void CloseExitGame()
    {

        StartCoroutine(_ExitGame.GetComponent<PopUpEffects>().OnExitAnimation());
    }
    void OnExitGameYesClick()
    {

    }
    void OnExitGameNoClick()
    {

    }
    #endregion
    #region Play Next Level
    void ShowSkipLevel()
    {
        // Refreshes the coin text before the popup becomes visible.
        updateCoinsCount();
        StaticVariables.mGameState = e_GAME_UI_STATE.none;
        GameManager._manager._GameState = eGAMESTATE.PopUp;
        // Like the level-end screens, this clears the main canvases and the play area before
        // showing its own popup.
        DeactivateAllCanvas();
        HidePlayAreaUI();
        _SkipLevel.SetActive(true);
        StartCoroutine(_SkipLevel.GetComponent<PopUpEffects>().OnEntryAnimation(e_GAME_UI_STATE.SkipLevel));
    }

    void CloseSkipLevel()
    {
        StartCoroutine(_SkipLevel.GetComponent<PopUpEffects>().OnExitAnimation());
    }
    void OnSkipLevelYesClick()
    {
        int _totalcoins = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
        // The cost is taken only when enough coins exist. Example: 300 coins and a cost of 200
        // leave 100.
        if (StaticVariables._iCoinsRequiredForSkip <= _totalcoins)
        {
            _totalcoins = _totalcoins - StaticVariables._iCoinsRequiredForSkip;
            PlayerPrefs.SetInt(StaticVariables._sTotalCoins, _totalcoins);
            CloseSkipLevel();
            string _levelsUnlockedKey = StaticVariables._sLevelsUnlockedInWorld + StaticVariables._iSelectedWorld;
            // Skipping unlocks the next level exactly as a completion would, and never lowers the
            // stored value.
            if (StaticVariables._iCurrentLevelNo < StaticVariables._iTotalLevels)
            {
                if (PlayerPrefs.GetInt(_levelsUnlockedKey) < (StaticVariables._iCurrentLevelNo + 1))
                {
                    PlayerPrefs.SetInt(_levelsUnlockedKey, StaticVariables._iCurrentLevelNo + 1);
                }
            }
            Invoke("OnNextLevelClick", 0.35f);
            updateCoinsCount();
        }
        else
        {
            // With too few coins the shop opens instead. Its close path restores the state saved
            // here.
            _previousState = StaticVariables.mGameState;
            StaticVariables.mGameState = e_GAME_UI_STATE.none;
            Invoke("ShowShopPopup", 0.35f);
        }
    }
    void OnSkipLevelNoClick()
    {
        // Declining the skip shows the level-failed screen 0.35 s later.
        Invoke("OnShowLevelFailedUI", 0.35f);
        CloseSkipLevel();
    }
    #endregion
    #region Get Extra Time In Level
    void ShowExtraTimePopUp()
    {
        updateCoinsCount();
        StaticVariables.mGameState = e_GAME_UI_STATE.none;
        GameManager._manager._GameState = eGAMESTATE.PopUp;
        DeactivateAllCanvas();
        HidePlayAreaUI();
        _ExtraTimePopUp.SetActive(true);
        // Opens with the ExtraTime state, whose "Yes" case plays a video instead of charging
        // coins.
        StartCoroutine(_ExtraTimePopUp.GetComponent<PopUpEffects>().OnEntryAnimation(e_GAME_UI_STATE.ExtraTime));
    }

    void CloseExtraTimePopUp()
    {
        StartCoroutine(_ExtraTimePopUp.GetComponent<PopUpEffects>().OnExitAnimation());
    }
    void OnExtraTimeNoClick()
    {
        // This message has no full stop, unlike the "Time Out." set by
        // CheckForLevelFailedSkipLevel.
        _LFText = "Time Out";
        Invoke("OnShowLevelFailedUI", 0.35f);
        CloseExtraTimePopUp();
    }
    public void OnVideoResumeclickSuccess(eBUTTON_CALL_STATE _btnState)
    {
        CloseExtraTimePopUp();
        // Adds a full minute to whatever time remains.
        StaticVariables._iTotalTimeForLevelsinsec += 60;
        StaticVariables.mGameState = e_GAME_UI_STATE.none;
        GameManager._manager._GameState = eGAMESTATE.PopUp;
        OnShowGamePlayUI();
		// Asks GameManager to check the level targets again after play resumes.
		GameManager._manager.FinishedLevelTargetAfterDelay();
    }
    void OnExtraTimeYesClick()
    {
        int _totalcoins = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
        // Coin-based version of the extra minute. Example: 250 coins and a cost of 100 leave 150,
        // and 60 seconds are added.
        if (StaticVariables._iCoinsRequiredForExtraTime <= _totalcoins)
        {
            _totalcoins = _totalcoins - StaticVariables._iCoinsRequiredForExtraTime;
            PlayerPrefs.SetInt(StaticVariables._sTotalCoins, _totalcoins);
            CloseExtraTimePopUp();
            StaticVariables._iTotalTimeForLevelsinsec += 60;
            StaticVariables.mGameState = e_GAME_UI_STATE.none;
            GameManager._manager._GameState = eGAMESTATE.PopUp;
            OnShowGamePlayUI();
			updateCoinsCount();
            GameManager._manager.FinishedLevelTargetAfterDelay();
        }
        else
        {
            // With too few coins the shop opens, and its close path restores the saved state.
            _previousState = StaticVariables.mGameState;
            StaticVariables.mGameState = e_GAME_UI_STATE.none;
            Invoke("ShowShopPopup", 0.35f);
        }
    }
    #endregion
    #region Rate It
    void ShowRatePopUp()
    {
        _RateIt.SetActive(true);
        // The popup's default text is replaced only when AdsManager supplies a non-empty message.
        if (AdsManager.Instance.rateMessage != string.Empty)
        {
            mtRateText.text = string.Empty + AdsManager.Instance.rateMessage;
        }
        StartCoroutine(_RateIt.GetComponent<PopUpEffects>().OnEntryAnimation(e_GAME_UI_STATE.Rate));
    }
    void CloseRatePopUp()
    {
        StartCoroutine(_RateIt.GetComponent<PopUpEffects>().OnExitAnimation());
        // The next level always follows 0.35 s after the popup closes, whatever the player
        // answered.
        Invoke("OnNextLevelClick", 0.35f);
    }
    void OnRateYesClick()
    {

    }
    void OnRateNoClick()
    {

    }
    #endregion
    #region ShareIt
    void ShowSharePopup()
    {
        _ShareIt.SetActive(true);
        // Same rule as the rate popup: a non-empty shareMessage replaces the default text.
        if (AdsManager.Instance.shareMessage != string.Empty)
        {
            mtShareText.text = string.Empty + AdsManager.Instance.shareMessage;
        }
        StartCoroutine(_ShareIt.GetComponent<PopUpEffects>().OnEntryAnimation(e_GAME_UI_STATE.Share));
    }
    void CloseSharePopUp()
    {
        StartCoroutine(_ShareIt.GetComponent<PopUpEffects>().OnExitAnimation());
        // The next level follows 0.35 s after the share popup closes.
        Invoke("OnNextLevelClick", 0.35f);
    }
    void OnShareYesClick()
    {

    }
    void OnShareNoClick()
    {


    }
    #endregion
    #region ShareContent
    void ShowShareContentPopup()
    {
        // Clears the flag first, so the OnNextLevelClick calls from this popup's buttons advance
        // the level instead of reopening the popup.
        isShowContentShare = false;
        _ShareContent.SetActive(true);
        StartCoroutine(_ShareContent.GetComponent<ShareContentScript>().OnEntryAnimation(e_GAME_UI_STATE.ShareContent));
    }
    void CloseShareContentPopUp()
    {
       // Moves on without an exit animation; the scene change removes the popup.
       OnNextLevelClick();
    }
    void OnShareContentYesClick()
    {
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBShare);
        // Waits 0.5 s after the share request before loading level selection.
        Invoke("OnNextLevelClick", 0.5f);
    }
    void OnShareContentNoClick()
    {
        OnNextLevelClick();
    }
    #endregion
    #region Shop
    void ShowShopPopup()
    {
        _Shop.SetActive(true);
        // Opens with the Shop state. Callers store _previousState beforehand so that closing the
        // shop can go back.
        StartCoroutine(_Shop.GetComponent<PopUpEffects>().OnEntryAnimation(e_GAME_UI_STATE.Shop));
    }
    void CloseShopPopUp()
    {
        StartCoroutine(_Shop.GetComponent<PopUpEffects>().OnExitAnimation());
    }
    #endregion
    #region Arrow Purchase
    void ShowArrowPurchasePopup()
    {

        // Opens with the ArrowPurchase state, whose case handles Close, Play and CoinBuy.
        _ArrowPurchase.SetActive(true);
        StartCoroutine(_ArrowPurchase.GetComponent<PopUpEffects>().OnEntryAnimation(e_GAME_UI_STATE.ArrowPurchase));

    }
    void CloseArrowPurchasePopUp()
    {
        StartCoroutine(_ArrowPurchase.GetComponent<PopUpEffects>().OnExitAnimation());
    }
    #endregion
    #region No Arrow Popup
    public void ShowNoArrowPopup()
    {
        // Ends any running freeze before the checks below, even when the popup itself is then
        // refused.
        if(StaticVariables._isFreezePowerUp)
        {
            DisableFreezePowerUp();
        }
        // Refused while the state is none, already NoArrow or at a level end, so repeated calls do
        // not open the popup twice.
        if (StaticVariables.mGameState == e_GAME_UI_STATE.none || StaticVariables.mGameState == e_GAME_UI_STATE.NoArrow || StaticVariables.mGameState == e_GAME_UI_STATE.LevelComplete || StaticVariables.mGameState == e_GAME_UI_STATE.LevelFailed)
        {
            return;
        }
        HidePlayAreaUI();
        StaticVariables.mGameState = e_GAME_UI_STATE.none;
        _NoArrowsPopUp.SetActive(true);
        StartCoroutine(_NoArrowsPopUp.GetComponent<PopUpEffects>().OnEntryAnimation(e_GAME_UI_STATE.NoArrow));
    }
    void CloseNoArrowPopUp()
    {
        StartCoroutine(_NoArrowsPopUp.GetComponent<PopUpEffects>().OnExitAnimation());
    }
    #endregion
    #region MIssion PopUp
    public void  ShowMissionPopUp()
    {
        if(InGameLevelsManager.Instance)
        {
            // Refreshes the mission string before the text is copied into the popup.
            InGameLevelsManager.Instance.setMissionStringBasedOnData();
        }
        StaticVariables.mGameState = e_GAME_UI_STATE.none;
        _MissionsPopUp.SetActive(true);
        setMissionDatas();
        // The play area is hidden 0.25 s after the popup starts opening.
        Invoke("HidePlayAreaUI", 0.25f);
        StartCoroutine(_MissionsPopUp.GetComponent<PopUpEffects>().OnEntryAnimation(e_GAME_UI_STATE.Mission));
    }
    void CloseMissionPopUp()
    {
        StartCoroutine(_MissionsPopUp.GetComponent<PopUpEffects>().OnExitAnimation());
        // On level 12 of world 2 the animal indicator follows the mission popup once. Every other
        // case returns to play and asks for a new target check.
        if (StaticVariables._iSelectedWorld == 2)
        {
            if (StaticVariables._iCurrentLevelNo == 12 && !isAnimalIndicatorShowed)
            {
                ShowAnimalIndicatorPopUp();
            }
            else
            {
                OnShowGamePlayUI();
                GameManager._manager.FinishedLevelTargetAfterDelay();
            }
        }
        else
        {
            OnShowGamePlayUI();
            GameManager._manager.FinishedLevelTargetAfterDelay();
        }
    }
    public void ShowAnimalIndicatorPopUp()
    {
        // Marked first, so CloseMissionPopUp will not show this popup again.
        isAnimalIndicatorShowed = true;
        StaticVariables.mGameState = e_GAME_UI_STATE.none;
        _AnimalIndicatorPopUp.SetActive(true);
        StartCoroutine(_AnimalIndicatorPopUp.GetComponent<PopUpEffects>().OnEntryAnimation(e_GAME_UI_STATE.AnimalIndicatorHelp));
    }
    void CloseAnimalIndicatorPopUp()
    {
        StartCoroutine(_AnimalIndicatorPopUp.GetComponent<PopUpEffects>().OnExitAnimation());
        // Closing returns straight to play and asks GameManager to check the level targets.
        OnShowGamePlayUI();
        GameManager._manager.FinishedLevelTargetAfterDelay();
    }
    public void CheckForArrowCountAfterTimer()
    {
        // Zero or fewer arrows left opens the no-arrow popup, subject to that popup's own state
        // checks.
        if (StaticVariables._iTotalArrowsInLevel <= 0)
        {
            ShowNoArrowPopup();
        }
    }
    #endregion
    #region Level complete Process

    void setValuesAfterLevelComplete()
    {
        int _tempTarget = StaticVariables._iTotalTargetsInLevel;
        // Example: 5 targets and 40 seconds left give a time bonus of 80, a target reward of 125
        // and a total of 205 coins.
        int _timeBonus = StaticVariables._iTotalTimeForLevelsinsec * 2;
        int _collectReward = _tempTarget * 25;
        if (StaticVariables._iSelectedWorld == 2)
        {
            // World 2 replaces the per-target reward with a fixed value from InGameLevelsManager.
            _collectReward = InGameLevelsManager.Instance.rewardForForestTheme;
        }
        
        int _tempTotalReward = _collectReward + _timeBonus;
        MultipliedReward = _tempTotalReward;
        int _newCoinTotal = PlayerPrefs.GetInt(StaticVariables._sTotalCoins) + _tempTotalReward;
        PlayerPrefs.SetInt(StaticVariables._sTotalCoins, _newCoinTotal);
        int _arrowCountTemp = PlayerPrefs.GetInt(StaticVariables._sTotalArrows) + _tempTarget;
        // The targets count is added to the saved arrows only while the free-arrow key is 0, and
        // the arrow count-up is shown only in that case.
        if(PlayerPrefs.GetInt(StaticVariables._ArrowFreeTimeAva)== 0)
        {
            PlayerPrefs.SetInt(StaticVariables._sTotalArrows, _arrowCountTemp);
        }
        
        int _tempstarCount = 1;
        int _usedArrowByPlayer = StaticVariables._iArrowUsedInLevel;

        // Example with 5 targets: 5 arrows used give 3 stars, 7 give 2 because 7 is at most 7.5,
        // and 8 give 1. Using fewer arrows than targets also gives 2 stars.
        if (_usedArrowByPlayer == _tempTarget)
        {
            _tempstarCount = 3;
        }
        else if (_usedArrowByPlayer <= _tempTarget * 1.5f)
        {
            _tempstarCount = 2;
        }
        // The key combines the prefix, world and level; world 2 level 7, for example, uses the
        // prefix plus "2_7".
        string _StarKeys = StaticVariables._sStarsForLevels + StaticVariables._iSelectedWorld + "_" + StaticVariables._iCurrentLevelNo;
        int _getCurrentLevelStarCount = PlayerPrefs.GetInt(_StarKeys);

        // The stored stars are only ever raised, so a weaker replay keeps the best result.
        if (_tempstarCount > _getCurrentLevelStarCount)
        {
            PlayerPrefs.SetInt(_StarKeys, _tempstarCount);
        }

        // Each reward text counts up from 0 over 0.25 s. The delays of 0.8, 1, 1.2 and 1.35 s make
        // them fill in one after another.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", _timeBonus, "onupdate", "incrementTimerBonus", "onupdatetarget", gameObject, "time", 0.25f,"delay",0.8));
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", _collectReward, "onupdate", "incrementTargetBonus", "onupdatetarget", gameObject, "time", 0.25f,"delay",1f));
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", _tempTotalReward, "onupdate", "incrementTotalBonus", "onupdatetarget", gameObject, "time", 0.25f,"delay",1.2f));
        if (PlayerPrefs.GetInt(StaticVariables._ArrowFreeTimeAva) == 0)
        {
            iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", _tempTarget, "onupdate", "incrementArrowCount", "onupdatetarget", gameObject, "time", 0.25f,"delay",1.35f));
        }
        UpdateTotalStarsCount();
    }

    void UpdateTotalStarsCount()
    {
        // Sums the stored stars over every world and level, with missing keys counting as 0.
        int _totalStarsCount = 0;
        string _starKey = string.Empty;
        for (int w = 1; w <= StaticVariables._iTotalWorlds; w++)
        {
            for (int i = 1; i <= StaticVariables._iTotalLevels; i++)
            {
                _starKey = StaticVariables._sStarsForLevels + w + "_" + i;
                _totalStarsCount += PlayerPrefs.GetInt(_starKey);
            }
        }
        PlayerPrefs.SetInt(StaticVariables._sTotalStarsInGame, _totalStarsCount);
        // The submitted score is 500 per star; 40 stars, for example, submit 20000.
        int _score = _totalStarsCount * 500;
        ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitScore, _score);
       
        // The achievement checks run after the new star total has been saved.
        AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Complete3Levels);
        AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Complete10Levels);
        AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.Get_200Stars);
        AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.World1_AllLevels_3Stars);
        AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.World2_AllLevels_3Stars);
        AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.World3_AllLevels_3Stars);
        Invoke("updateDataForSavedGame", 0.5f);
    }
    void updateDataForSavedGame()
    {
    }
    public void incrementArrowCount(int count)
    {
        // iTween calls this each frame with the current value of the arrow count-up.
        _arrowsGainedBonus.text = string.Empty+ count;
    }
    public void incrementTimerBonus(int count)
    {
        _TimerBonus.text = string.Empty + count;
    }
    public void incrementTargetBonus(int count)
    {
        _TargetBonus.text = string.Empty + count;
    }
    public void incrementTotalBonus(int count)
    {
        _totalRewardsBonus.text = string.Empty + count;
    }
    #endregion
    #region REward Ads
    private void RewardvideoCallback(eBUTTON_CALL_STATE _btnState)
    {
        RewardMultiplayerFunction();
    }
    public void RewardMultiplayerFunction()
    {
        // The button is hidden so the doubling can be claimed only once per level-complete screen.
        obj_2XButton.SetActive(false);
        int _newCoinTotal = PlayerPrefs.GetInt(StaticVariables._sTotalCoins) + MultipliedReward;
        PlayerPrefs.SetInt(StaticVariables._sTotalCoins, _newCoinTotal);
        // Shows the doubled total; 205, for example, shows 410. The coins themselves were already
        // raised by MultipliedReward above.
        _totalRewardsBonus.text = string.Empty + (MultipliedReward * 2);
        updateCoinsCount();
    }
    #endregion
    #region Animal Effects
    public void onAnimalHit(Vector3 objPos, string _hitArea)
    {
        _aniText.gameObject.SetActive(true);
        _aniText.text = _hitArea;
        // The hit label starts at local position (75, -100) and rises to y = 100 in one second
        // with linear easing.
        _aniText.gameObject.transform.localPosition = new Vector3(75, -100, 0);
        iTween.MoveTo(_aniText.gameObject, iTween.Hash("y", 100, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true, "name", "MovePos"));
        // Cleanup runs 0.1 s after the one-second move has finished.
        Invoke("DisableEffectAfterDelay", 1.1f);
    }
    public void OnFadeForAnimalHit(float val)
    {
        _aniText.color = new Color(_textColor.r, _textColor.g, _textColor.b, val);
    }
    void DisableEffectAfterDelay()
    {
        iTween[] _allTween = _aniText.gameObject.GetComponents<iTween>();
        // Removes every iTween component left on the label, so a new hit starts without leftover
        // tweens.
        for (int i = _allTween.Length - 1; i >= 0; i--)
        {
            Destroy(_allTween[i]);
        }
        _aniText.gameObject.SetActive(false);
    }
    #endregion
    #region pause
    void EnterFactTextOnPause()
    {
        // The index is stored in PlayerPrefs and advances on each pause. Because an unsaved key
        // reads 0, pauses show indices 1, 2, 3, 4, 0, 1 and so on.
        int textIndex = PlayerPrefs.GetInt("Pause_ArcheryStats") + 1;
        if (textIndex >= 5)
        {
            textIndex = 0;
        }
        PlayerPrefs.SetInt("Pause_ArcheryStats", textIndex);
        _FactText.text = _facts[textIndex];

        // The hint index wraps at the array length; with two hints it runs 1, 0, 1, 0.
        textIndex = PlayerPrefs.GetInt("Pause_ArcheryHintStats") + 1;
        if (textIndex >= _Hints.Length)
        {
            textIndex = 0;
        }
        PlayerPrefs.SetInt("Pause_ArcheryHintStats", textIndex);
    }
    #endregion

    #region Zombie Health Decrease
    public void decreaseHealthOnAnimalHit()
    {
        Debug.Log("Level failed--- ");
        // Play stops at once. The failure screen follows 0.35 s later, while the red overlay fades
        // in.
        StaticVariables.mGameState = e_GAME_UI_STATE.none;
        GameManager._manager._GameState = eGAMESTATE.PopUp;
        _HealthColor = _Health.color;
        // The overlay starts fully transparent and is then enabled, so it does not flash at full
        // color before the fade.
        _Health.color = new Color(_HealthColor.r, _HealthColor.g, _HealthColor.b, 0);
        _Health.enabled = true;
        // Fades the overlay's alpha from 0 to 0.75 over 0.5 s through IncreaseRedFadness.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to",0.75f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "IncreaseRedFadness", "onupdatetarget", gameObject));

        // Goes through CheckForLevelFailedSkipLevel, which picks "Time Out." only when the timer
        // reads 0.
        Invoke("CheckForLevelFailedSkipLevel", 0.35f);

    }

    public void IncreaseRedFadness(float alpha)
    {
        _Health.color = new Color(_HealthColor.r, _HealthColor.g, _HealthColor.b, alpha);
    }
    #endregion

    #region Freeze PowerUp
    void EnableFreezePowerUp()
    {
        // Stored charges are used first, then coins. Example: with no charges, 150 coins and a
        // cost of 100 leave 50 coins.
        int _freezeChargeCount = PlayerPrefs.GetInt(StaticVariables._sZombieFreezePowerUp);
        int _coinvalue = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
        if(_freezeChargeCount > 0)
        {
            _freezeChargeCount--;
            PlayerPrefs.SetInt(StaticVariables._sZombieFreezePowerUp,_freezeChargeCount);
        }
        else if(_coinvalue >= StaticVariables._iZombieFreezePowerUPCoin)
        {
            _coinvalue -= StaticVariables._iZombieFreezePowerUPCoin;
            PlayerPrefs.SetInt(StaticVariables._sTotalCoins, _coinvalue);
            updateCoinsCount();
        }
        else
        {
            // Without charges or enough coins the shop opens, and the freeze does not start.
            _previousState = StaticVariables.mGameState;
            HidePlayAreaUI();
            ShowShopPopup();
            return;
        }
        _FreezeButton.GetComponent<FreezePowerUpButtonScript>().OnEnableFreeze();
        // Sets the freeze length. While the flag is true, Update stops the level clock and
        // OnshowLevelCompleteUI refuses to open.
        _fFreeTimer = StaticVariables._fFreezePowerUpTime;
        StaticVariables._isFreezePowerUp = true;
    }


    void DisableFreezePowerUp()
    {
        _FreezeButton.GetComponent<FreezePowerUpButtonScript>().OnDisableFreeze();
        StaticVariables._isFreezePowerUp = false;
        // The level end was refused during the freeze, so targets are checked again as soon as it
        // ends.
        GameManager._manager.FinishedLevelTargetAfterDelay();
    }
    #endregion
    #endregion

}
