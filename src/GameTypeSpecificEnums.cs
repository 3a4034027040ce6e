using UnityEngine;

[System.Serializable]
	public class LevelDatas  
	{
		
	[HideInInspector] public string levelNumber; 
	public GameObject _TargetLevelObject; //target object for level
	public Transform _AreaParent;
	public Transform  _StartPosition; // Start position of Targets
	public Transform[]  _TargetPositions; //Actual Transform of targets. please note  In Prefab these postion should be set as child of _TargetLevelObject	
		
	public GameObject[] _allProps; //object which should besetaside when each lelvel is being created..	

	/// <summary>
	/// Each entry is the target count of one set; sets are enabled one after another as the current
	/// set is cleared.
	/// </summary>
	public int[] _iTargetInEachProbs; //targets in each pack of targets
		
	public int TimeForLevelinSec;
	public int TotalScore;
	public bool isTargetBasedGame = true;
	
	[Header ("Forest Level Datas")]
	public ForestLevelsData _ForestLevelData;
} 

	
	[System.Serializable]
	public class ForestLevelsData  
	{
		public AnimalsLevelData[] _AnimalsLevelData;	
	}
	
	[System.Serializable]
	public class AnimalsLevelData  
	{
		public eENEMY_TYPE mEnemyType;
		public eCHARACTER_PROPERTY mCharatcer;
		public eENEMY_HIT_AREA mHitArea = eENEMY_HIT_AREA.Normal;
	}

	/// <summary>
	/// Requests the game sends through ExternalInterfaceHandler, and the state a result is reported
	/// back with. None is the default, which OnReturn swaps for the last request.
	/// </summary>
	public enum eBUTTON_CALL_STATE
	{
		None,
		HideGPlus,
		ShowGPlus,
		PromoCode,
		ResumeVideoAds,
		RewardVideoAds,
		CoinVideoAds,
		CharacterUnlockVideoAds,
		CoinPack1,
		CoinPack2,
		CoinPack3,
		CoinPack4,
		CoinPack5,
		CoinPack6,
		CoinPack7,
		CoinPack8,
		CoinPack9,
		CoinPack10,
		RemoveAds,
		Discount,
		UnlockAllBows,
		UnlockAllLevels,
		UnlockAllArrows,
		UnlockAllLevelsAndBows,
		UnlockAssaultUpgrades,
		UnlockSniperUpgrades,
		ResumeInApp,
		DownloadGame_FreeCash,
		MoreGames,
		FBShare,
		FBLike,
		FreeCash_FB,
		FreeCash_Insta,
		FreeCash_twitter,
		FreeCash_Youtube,
		Rate,
		SignIn,
		ShowAchievement,
		ShowLeaderboard,
		SubmitScore,
		SubmitAchievement
	}

	/// <summary>
	/// Pages of the menu and level-selection scenes. None, the default, answers no button.
	/// </summary>
	public enum e_MENU_STATE
	{
		None,
		Menu,
		Store,
		Settings,
		Exit,
		Shop,
		DailyBonus,
		OneTimeBonus,
		CloudData,
		Offer,
		Rate,
		WorldSelection,
		LevelSelection,
		BowArrowSelection,
		FreeCoin,
		UnlockWorldPopUp,
		NoArrows
	}

	/// <summary>
	/// Pages of a game scene. none answers no button.
	/// </summary>
	public enum e_GAME_UI_STATE
	{
		none,
		GamePlay,
		Pause,
		LevelComplete,
		LevelFailed,
		InGameExit,
		Exit,
		Rate,
		Share,
		ShareContent,
		Shop,
		ArrowPurchase,
		NoArrow,
		Mission,
		AnimalIndicatorHelp,
		SkipLevel,
		ExtraTime
	}

	/// <summary>
	/// The scene that is running, so the back key reaches its handler.
	/// </summary>
	public enum e_SCENE_STATE
	{
		Others,
		Menu,
		Loading,
		LevelSelection,
		Game
	}

	/// <summary>
	/// PlayArea while the player may move and shoot; PopUp while a pop-up holds the game.
	/// </summary>
	public enum eGAMESTATE
	{
		PlayArea,
		PopUp
	}

	/// <summary>
	/// Where an interstitial ad is asked for.
	/// </summary>
	public enum eADS_STATE
	{
		GamePlay,
		LevelComplete,
		LevelFailed,
		Menu
	}

	/// <summary>
	/// Achievements, in the order of their ids: the value is the id AchievementsHandler submits.
	/// </summary>
	public enum eACHIEVEMENTS_STATE
	{
		Complete3Levels,
		Complete10Levels,
		Get_200Stars,
		World1_AllLevels_3Stars,
		World2_AllLevels_3Stars,
		World3_AllLevels_3Stars,
		UnlockAllBows,
		UnlockAllArrows,
		UnlockWorld2,
		UnlockWorld3
	}

	public enum ePLAYERSTATE
	{
	}

	public enum eENEMY_TYPE
	{
		Goat,
		Sheep,
		Dear_RunningAway,
		Zebra,
		Bear,
		Elephant,
		Wolf,
		Lion
	}

	/// <summary>
	/// How an animal behaves: Idle stays, WalkAway wanders off, the Attack kinds come for the player.
	/// </summary>
	public enum eCHARACTER_PROPERTY
	{
		Idle,
		WalkAway,
		Walk_Attack,
		Run_Attack
	}

	/// <summary>
	/// Normal is a body shot, and as a mission entry it accepts a hit anywhere.
	/// </summary>
	public enum eENEMY_HIT_AREA
	{
		Normal,
		Head
	}

	public enum ZombieState
	{
		None,
		Idle,
		Walk,
		Run,
		CrawlIdle,
		CrawlWalk,
		CrawlToStand,
		Attack,
		Dead
	}

	/// <summary>
	/// How a spawned zombie moves. None and CrawlIdle stay where they are.
	/// </summary>
	public enum ZombieFunctioningType
	{
		None,
		Walk,
		Run,
		Walk_Run,
		Walk_FollowPath,
		Run_FollowPath,
		Walk_Run_FollowPath,
		CrawlIdle,
		CrawlEat_CrawlWalk,
		CrawlWalk_StandUp_Walk,
		CrawlWalk_StandUp_Run
	}

	/// <summary>
	/// BulletCamera's modes: Effect1 follows the player from behind, Effect6 is the aim view.
	/// </summary>
	public enum CameraFollowEffects
	{
		Effect1,
		Effect6
	}
