/*
 * Holds process-wide game state and tuning values as public static fields, so any script can read
 * or overwrite them without an instance, and the values last until the application exits or the
 * script domain reloads. The fields fall into three kinds: live flags such as the UI state and the
 * freeze flag, which the zombie scripts poll every frame; string constants used as PlayerPrefs
 * keys, as the coin and star keys are by the coin and world-unlock UI; and integer prices, counts
 * and level thresholds. Nothing here saves itself, so anything that must survive a restart goes
 * through PlayerPrefs under these keys.
 */
using UnityEngine;

public static class StaticVariables 
{
	/// <summary>
	/// Starts true, and as a plain static it is not reset between scenes unless some code assigns
	/// it.
	/// </summary>
	public static bool b_IsArrowShootingAllowed = true;
	public static bool b_IsShowWorldSelectionInStart = true;
	public static int _iScoreToBeAdded                  = 10;
    /// <summary>
    /// Has no initializer, so it begins at the enum's default (zero) member until assigned.
    /// </summary>
    public static ePLAYERSTATE mPlayerState;
    public static bool b_IsFPSControl;
	public static bool _bIsTargetBasedGame              = true;
	
	/// <summary>
	/// Level counters start at zero and keep their last values across scene loads, so they carry
	/// over from a previous level until code assigns them.
	/// </summary>
	public static int _iTotalTargetsInLevel;
	public static int _iTotalTargetsHitInLevel;
	
	public static int _iCurrentSetOfTargets;
	
	public static int _iTotalScoreInLevel;
	public static int _iTotalArrowsInLevel;

	public static int _iSkipLevelVal;
	public static int _iSkipLevelNo;

	public static int _iTotalTimeForLevelsinsec                     = 100000;
	public static bool _bIsCameraEffects;
	public static bool _isInstructionAvalaible;
	public static int _iArrowUsedInLevel;


	public static string _backButtonString                          = "UnityBackButton";
	public static string _SceneToLoad                               = "LevelSelection";

	/// <summary>
	/// Key under which the coin balance is stored in PlayerPrefs; UpdateCoinCount polls it every
	/// frame and UnlockWorldScript reads it, so a writer must use this exact key for those labels
	/// to change.
	/// </summary>
	public static string _sTotalCoins                               = "TotalCoinsAvaliable";
	public static string _sTotalArrows                              = "TotalArrowsAvaliable";


	/// <summary>
	/// ZombieController.Update does nothing unless this equals GamePlay, so any other state freezes
	/// every zombie's movement, timers and attack checks where they stand.
	/// </summary>
	public 	static e_GAME_UI_STATE mGameState                       = e_GAME_UI_STATE.GamePlay;

    public static e_SCENE_STATE mCurrentScene = e_SCENE_STATE.Others;
	public 	static e_MENU_STATE mMenuState;
	public 	static e_MENU_STATE mPreviousState;
	public static bool isDailyBonusAvaliable;
	/// <summary>
	/// The three daily-bonus strings are key names, separate from the isDailyBonusAvaliable flag
	/// above, which is only an in-memory bool.
	/// </summary>
	public static string _dailyBonusStrin                       = "CheckDailyBonus";
	public static string _dailyBonusDaysCount                   = "CheckDailyBonusDays";
	public static string _dailyBonusClaimed                     = "IsDailyBonusClaimed";


	public static string _rateStatus                            = "isStatusDone";
	public static string _rateLater                             = "isRateLater";
	public static string _rateMenuCount                         = "CheckToShowRateInMenu";
	public static string _AdcountSave                           = "AddcountSave";

    public static string strFacebookShare  = "strFacebookShare";
    public static string strYouTube        = "strYouTube";
    public static string strTwitter        = "strTwitter";
    public static string strIstagram       = "strIstagram";
    public static string strDownloads      = "Facebookshare";

	/// <summary>
	/// The rate thresholds rise 3, 7, 11, 15, 20 and the share thresholds 7, 17, 23, 28; nothing
	/// here checks their order.
	/// </summary>
	public 	static int _iTimeOutLFCount             = 0;
	public 	static int _iRateLvl_1                  = 3;
	public static int _iRateLvl_2                   = 7;
	public 	static int _iRateLvl_3                  = 11;
	public static int _iRateLvl_4                   = 15;
	public 	static int _iRateLvl_5                  = 20;
	public 	static int _iShareLvl_1                 = 7;
	public 	static int _iShareLvl_2                 = 17;
	public static int _iShareLvl_3                  = 23;
	public static int _iShareLvl_4                  = 28;
	public static int _iPreviousFailedLevel         = 0;
	
	//GOOGELE PLAY
	public 	static string _StrinToShare             = string.Empty;
	/// <summary>
	/// ZombieGenerationPointController spawns nothing while this is false, because its timers only
	/// advance while it is true, so a spawn point's initial delay counts from the moment this
	/// becomes true.
	/// </summary>
	public 	static bool _bISCharacterInFPS          = false;
	public 	static int _LevelFailedCount            = 0;
	public 	static int _BowSelectionPageEnterCount  = 0;
	public 	static int _ShareRandomLimit;

	//NEW - COIN VALUES
	public static int _iShop1                           = 1000;
	public static int _iShop2                           = 2500;
	public static int _iShop3                           = 5000;
	public static int _iShop4                           = 10000;
	public static int _iShop5                           = 25000;
	public static int _iShop6                           = 100000;
	public static int _iDay1Bouns                       = 100;
	public static int _iDay2Bouns                       = 200;
	public static int _iDay3Bouns                       = 300;
	public static int _iDay4Bouns                       = 400;
	public static int _iDay5Bouns                       = 500;
	public static int _iDay6Bouns                       = 1000;
	public static int _iArrow1BuyCount                  = 10;
	public static int _iArrow2BuyCount                  = 25;
	public static int _iArrow3BuyCount                  = 50;
	public static int _iArrow4BuyCount                  = 75;
	public static int _iArrow5BuyCount                  = 100;
	public static int _iArrow6BuyCount                  = 125;
	public static int _iArrow7BuyCount                  = 150;
	public static int _iArrow1CoinCount                 = 300;
	public static int _iArrow2CoinCount                 = 700;
	public static int _iArrow3CoinCount                 = 1300;
	public static int _iArrow4CoinCount                 = 1850;
	public static int _iArrow5CoinCount                 = 2250;
	public static int _iArrow6CoinCount                 = 2750;
	public static int _iArrow7CoinCount                 = 3300;
	public static int _iArrow8CoinCount                 = 15000;
	public static int _iArrow9CoinCount                 = 65000;
	/// <summary>
	/// Coin and star requirements are separate fields for each world; UnlockWorldScript.SetData
	/// takes one star and one coin requirement and disables the star button only when the star
	/// requirement exceeds the saved star total.
	/// </summary>
	public static int _iWorld2UnlockCoinCount           = 10000;
	public static int _iWorld3UnlockCoinCount           = 25000;
	public static int _iWorld4UnlockCoinCount           = 50000;
	public static int _iWorld5UnlockCoinCount           = 100000;
	public static int _iWorld2UnlockStarCount           = 40;
	public static int _iWorld3UnlockStarCount           = 125;
	public static int _iWorld4UnlockStarCount           = 175;
	public static int _iWorld5UnlockStarCount           = 240;

	public 	static string _sZombieFreezePowerUp         = "Archery_FreePowerUpZombie";
	public 	static int _iZombieFreezePowerUPCoin = 75;

	public 	static string _ArrowFreeTime                = "ArrowFreeTime";
	public static string _ArrowFreeTimeAva              = "ArrowFreeTimeAva";


	public static int _iCoinsRequiredForSkip            = 2500;
	public static int _iCoinsRequiredForExtraTime       = 2000;



////MAIN STRIN RELATED
	public static string _sSoundStatus                  = "SoundStatus";
	public static string _sStarsForLevels               = "StarsCollectedInEachLevel";
	/// <summary>
	/// Key UnlockWorldScript reads for the star balance that it compares against a world's star
	/// requirement.
	/// </summary>
	public static string _sTotalStarsInGame             = "TotalStarsCollectedInGame";
	public 	static string _sLevelsUnlockedInWorld       = "TotalUnlockedLevelsInWorld";
	public static string _sUnlockedWorldCount           = "TotalWorldsUnlocked";
	
	public static int _iTotalLevels                     = 30;
	public static int _iTotalWorlds                     = 3;
	/// <summary>
	/// Starts at world 1; ZombieManager passes its spawned zombies to EnemyMapHandler only when
	/// this is 3.
	/// </summary>
	public 	static int _iSelectedWorld                  = 1;

	public 	static int _iCurrentLevelNo                 = 1;

	//SelectedBow   && Arrow strin
	public 	static string _sSelectedBow                 = "CurrentlySelectedBow";
	public 	static string _sSelectedArrow               = "CurrentlySelectedArrow";
	
	public 	static string _sTotalUnlockedBowPerWorld    = "UnlockedBowInWorld_";
	public 	static string _sTotalUnlockedArrowPerWorld  = "UnlockedArrowInWorld_";
	
	public 	static string _sUpgradedStateOfBow          = "UpgradedStateOfBowSelectd";
	/// <summary>
	/// Despite the _i prefix these four hold floats; stability starts at 3 and the others at 1.
	/// </summary>
	public 	static float _iStability                    = 3;
	public 	static float _iSpeed                        = 1;
	public 	static float _iAccuracy                     = 1;
	public 	static float _iZoom                         = 1;
	
	public 	static float _fFreezePowerUpTime            = 10f;
	/// <summary>
	/// ZombieController checks this flag, not the duration above; while it is true every zombie's
	/// Update returns at once, so idle and walk timers stop counting down as well.
	/// </summary>
	public 	static bool _isFreezePowerUp;

	/// <summary>
	/// Despite the b_ prefix, this and the four fields below are strings holding key names, not
	/// flags.
	/// </summary>
	public 	static string b_IsRated                     = "Archery_Is_Rated";
	
	public 	static string b_IsAllArrowsUnlocked         = "Archery_AroowsUnlockedCount";
	public 	static string b_IsAllBowsUnlocked           = "Archery_BowsUnlockedCount";
	public 	static string b_IsAllLevelsUnlocked         = "Archery_LevelsUnlockedCount";
	public 	static string b_IsAllBowsArrowsevelsUnlocked = "Archery_BowsArrowsLevelsUnlockedCount";
	
	public 	static bool isRewardRating;
	public 	static bool isRewardContentShare;
	public 	static bool b_IsMenuPageShare;
	
	/// <summary>
	/// Starts false, and nothing in this class clears it, so once set it stays set until other code
	/// resets it.
	/// </summary>
	public 	static bool b_IsTargetBoardHit;
}
