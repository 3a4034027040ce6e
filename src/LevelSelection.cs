/*
 * Runs the level-selection scene's menus: choosing and unlocking worlds, picking a level from a
 * swipe strip, and the bow, arrow and arrow-pack screens. Every named button goes through
 * OnButtonClick, which branches on the shared StaticVariables.mMenuState. Handlers usually set
 * that state to None before a screen switch that Invoke delays; OnButtonClick has no None case, so
 * until the next state is set only the "More" button does anything. All progress is kept in
 * PlayerPrefs: each world's bow and arrow ownership and each bow's upgrades are stored as integers
 * whose decimal digits are 0/1 flags, read back with repeated % 10 and / 10. Start seeds any
 * missing keys with defaults, and the chosen world and level decide the scene name used for the
 * fade-out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

	/// <summary>
	/// Set in OnEnable and cleared in OnDisable, so it is null while this component is disabled.
	/// </summary>
	public static LevelSelection Instance;
	public bool isReset;
	/// <summary>
	/// CheckUnlOckButtonVIsibility hides this once any world has all its levels unlocked; nothing
	/// here shows it again.
	/// </summary>
	public GameObject _goUnlockButton;

	// world select stuffs
	public GameObject _WorldSelectionUI;
	public GameObject _LevelSelectionUI;
	public GameObject _LevelSelectionSwipe;
	public GameObject _BowArrowSelectionUI;
	public GameObject _CoinShop;
	public GameObject FreeCoinPage;
	/// <summary>
	/// Holds the SwipeControl whose currentValue is the zero-based index of the level on screen;
	/// PlayButtonVisibility, the Play case and SwipeLevelEnable read or set it.
	/// </summary>
	public GameObject _LevelSwipeController;
	public Button _LvlPlayButton;
	/// <summary>
	/// The menu state to return to when the coin shop or free-coin page closes; each button that
	/// opens those pages sets it first.
	/// </summary>
	private e_MENU_STATE _OldState;

	public GameObject _btnYouTube;
	public GameObject _btnFacebook;
	public GameObject _btnTwitter;
	public GameObject _btnInstagram;
	public GameObject _btnDownload;

	/// <summary>
	/// Carries the FadeScript: FadeOut runs when the scene starts and FadeIn runs before a scene
	/// change.
	/// </summary>
	public GameObject _FadeCanvas;

	/// <summary>
	/// _WorldBGs is indexed by world number minus one; OnWorldSelectAreaClick shows only the chosen
	/// entry and writes lock text into that entry's first child Text.
	/// </summary>
	[Header ("WORLD SELECTION :")]
	public Image[] _WorldBGs;
	public Image[] _WorldSelectBtns;
	public Sprite[] _WorldSelectBtnsSPR;

	public Text _CoinCountWorld;
	public Text _StarCount;

	public GameObject _UnlockWorldPopUp;
	/// <summary>
	/// Star and coin prices of the last locked world that was looked at, copied from
	/// StaticVariables for worlds 2 to 5. They are passed to UnlockWorldScript.SetData, and
	/// OnUnlockUsingCoinClick deducts coinsUnlockCount.
	/// </summary>
	private int starsUnlockCount, coinsUnlockCount, oldSelectedId;

	// Level select 
	[Header ("LEVEL SELECTION :")]
	public Sprite[] 	World1_LevelSelectionImgs; 
	/// <summary>
	/// These arrays and World1_LevelSelectionImgs are read by getSpriteForLevel for the selected
	/// world, indexed by (level - 1) % 10.
	/// </summary>
	public Sprite[] 	World2_LevelSelectionImgs; 
	public Sprite[] 	World3_LevelSelectionImgs; 
	public Sprite[] 	World4_LevelSelectionImgs; 
	public Sprite[] 	World5_LevelSelectionImgs; 

	// Bow update sections
	public BowUpgrade[] _BowUpgradeForWorlds;
	/// <summary>
	/// _BowUpgradeForWorlds is indexed by bow number minus one. _BowUpgrade1 to _BowUpgrade4 match
	/// the thousands, hundreds, tens and units digits of the bow's upgrade state, and Zoom, Speed,
	/// Stability and Accuracy in that order. On each slot, child 0 marks a bought upgrade, child 1
	/// shows it still for sale, and child 2 covers it while the bow is not owned.
	/// </summary>
	public Image _BowUpgrade1;
	public Image _BowUpgrade2;
	public Image _BowUpgrade3;
	public Image _BowUpgrade4;

	/// <summary>
	/// EnableSectionBasedOnSelected turns all three panels off, then turns on at most one of them.
	/// </summary>
	public GameObject _BowSection;
	public GameObject _ArrowSection;
	public GameObject _ArrowPackSection;

	public Image _BowSelect;
	public Image _ArrowSelect;
	public Image _ArrowPackSelect;
	public Sprite[] _BowArrowSelectImages;

	/// <summary>
	/// Four models per world: bow b in world w sits at index b + (w - 1) * 4 - 1, so bow 3 in world
	/// 2 is index 6. _Arrow3DModels uses the same layout for arrows.
	/// </summary>
	public GameObject[] _Bow3DModels;
	public GameObject[] _Arrow3DModels;

	/// <summary>
	/// The shop, the free-coin page and the arrow-pack section turn this off; the bow and arrow
	/// sections turn it back on.
	/// </summary>
	public GameObject _BowArrowCamera;
	 
	 
	/// <summary>
	/// Toggled only through EnableParticle.
	/// </summary>
	public  GameObject _SelectionParticle;
	private int BowArrowSelectedVal;

	public GameObject _BowBuyButton;
	public Text _BowBuyCost;
	public GameObject _BowEquipButton;
	public Image _BowArrowPlayButton;

	/// <summary>
	/// Stats of the selected bow: base values plus the bonus of each bought upgrade. They are shown
	/// as Image fill amounts, which Unity clamps to 0..1.
	/// </summary>
	private float Zoom, Speed, Stability, Accuracy;

	public Image ZoomProgressBar, SpeedProgressBar, StabilityProgressBar, AccuracyProgressBar;

	/// <summary>
	/// Prices of the bow and arrow on screen, reloaded each time one is shown. The upgrade and
	/// purchase handlers read these fields instead of looking the prices up again, so they charge
	/// whatever was last displayed.
	/// </summary>
	private int bowUpgrade1Cost, bowUpgrade2Cost, bowUpgrade3Cost, bowUpgrade4Cost, bowCost, arrowCost;
	public Text[] _bowUpgradeCostText;
	public Text _BowUpgradeButtonCostText;
	public Text _ArrowUpdateBtnCostText;

	public Image _BGForSelectionPage;
	/// <summary>
	/// Index 0 is the background for the bow and arrow sections; index 1 is for the arrow-pack
	/// section.
	/// </summary>
	public Sprite[] _BGImages;

	public GameObject _NextBowBtn;
	public GameObject _PrevBowBtn;

	public GameObject _FbConnect; 	
	public GameObject _WatchVideo;
	/// <summary>
	/// Shows how many more video views the selected bow needs: its view target minus the saved view
	/// count.
	/// </summary>
	public Text mTAdCount;
	/// <summary>
	/// Per-slot ad progress is stored in PlayerPrefs under StaticVariables._AdcountSave + kind, world and slot, not
	/// in this field.
	/// </summary>
	int AdCount;


	// Arrow update
	[Header ("ARROW SECTION :")]
	public Image Normal; 
	public Image Fire;
	public Image Lasor;
	public Image Fantasy;
    /// <summary>
    /// Indexed by arrow number minus one with no world offset, unlike _Arrow3DModels.
    /// </summary>
    public ArrowUpgrade[] _ArrowUpgrades;
	public GameObject _ArrowBuyButton;
	public GameObject _WatchVideoBtn;
	public Text _ArrowBuyCost;
	public GameObject _ArrowEquipButton;
	public GameObject _NextArrowBtn;
	public GameObject _PrevArrowBtn;
	private float fNormal,fFire,fLazer,fFantansy;

	/// <summary>
	/// The arrow counterpart of mTAdCount: the view target minus the saved view count for the
	/// selected arrow in this world.
	/// </summary>
	public Text AdCount_Arrow;

	/// <summary>
	/// Shown by the Equip case when no arrows are available; its OK button is handled under
	/// e_MENU_STATE.NoArrows.
	/// </summary>
	public GameObject _NoArrowsPopUP;


	[Header ("UI TEXT SECTION :")]
	public Text _coinCount;
	public Text _ArrowCount;
	public Text			 _BowArrowSelectionIndicator;

	/// <summary>
	/// Camera visibility saved when the shop or free-coin page opens from the bow and arrow screen.
	/// Closing the page turns the camera back on only if this is true.
	/// </summary>
	private bool isCameraVisible = true;
	[Header ("BOW SECTION :")]
	[Space (20f)]
	private int previouslySeelctedBow = 1;
	/// <summary>
	/// previouslySelectedArrow does the same job for arrows; CheckForArrowEquipButton updates it.
	/// </summary>
	[Header ("BOW SECTION :")]
	[Space (20f)]
	private int previouslySelectedArrow = 1;
	#region STANDARD_UNITY_FUNCTIONS

	/// <summary>
	/// Checked here as well as after unlockAllLevels, so the button is already hidden when the
	/// screen appears.
	/// </summary>
	void OnEnable(){
		Instance = this;
		CheckUnlOckButtonVIsibility ();
	}

	void OnDisable(){
		Instance = null;
	}

	void Awake(){
	}

	/// <summary>
	/// SetDataInStart runs first, so the selected bow and arrow read below are at least the default
	/// of 1.
	/// </summary>
	void Start () {
		SetDataInStart();
		StaticVariables._iTimeOutLFCount=0;
		StaticVariables.mMenuState = e_MENU_STATE.None;
		StaticVariables.mCurrentScene = e_SCENE_STATE.LevelSelection;
		FadeInOnStart();
		// Seeds the remembered selections from what was saved, so Play keeps them if the player
		// never reaches an owned item.
		previouslySeelctedBow = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
		previouslySelectedArrow = PlayerPrefs.GetInt(StaticVariables._sSelectedArrow);

		if (AchievementsHandler.Instance)
		{
			AchievementsHandler.Instance. CheckForAchievement(eACHIEVEMENTS_STATE.UnlockAllBows);
			AchievementsHandler.Instance. CheckForAchievement(eACHIEVEMENTS_STATE.UnlockAllArrows);
		}

		// Clamps a negative saved arrow total to 0; CheckForArrowAvaliable counts only totals
		// above 0 as arrows available.
		if (PlayerPrefs.GetInt(StaticVariables._sTotalArrows) < 0)
			PlayerPrefs.SetInt(StaticVariables._sTotalArrows, 0);

	}

	/// <summary>
	/// Writes a default only where a key is missing, so saved progress is never overwritten. For
	/// each world it stores one unlocked level, 0 stars per level, bow and arrow ownership of 1000
	/// (only item 1 owned, in the digit layout CheckForBowBuyOrEquipButton decodes), and an upgrade
	/// state of 10000 for each of the four bows (no upgrade bought).
	/// </summary>
	void SetDataInStart(){

		if (!PlayerPrefs.HasKey(StaticVariables._sUnlockedWorldCount)) {
			PlayerPrefs.SetInt(StaticVariables._sUnlockedWorldCount, 1);
		}

		if (!PlayerPrefs.HasKey(StaticVariables._sSelectedBow)) {
			PlayerPrefs.SetInt(StaticVariables._sSelectedBow, 1);
		}

		if (!PlayerPrefs.HasKey(StaticVariables._sSelectedArrow)) {
			PlayerPrefs.SetInt(StaticVariables._sSelectedArrow, 1);
		}

		for (int i = 1; i <= StaticVariables._iTotalWorlds; i++) {

			string tempLevelString = StaticVariables._sLevelsUnlockedInWorld + i;
			if (!PlayerPrefs.HasKey(tempLevelString)) {
				PlayerPrefs.SetInt(tempLevelString, 1);
			}

			string starsKey = StaticVariables._sStarsForLevels + i;
			for (int j = 1; j <= StaticVariables._iTotalLevels; j++) {
				starsKey = StaticVariables._sStarsForLevels + i + "_" + j;
				if (!PlayerPrefs.HasKey(starsKey)) {
					PlayerPrefs.SetInt(starsKey, 0);
				}
			}

			// The upgrade key is _sUpgradedStateOfBow + world + "_" + bow. The decoders act only
			// on digits one to four, so the 1 in the fifth digit of 10000 matches none of their
			// branches.
			for (int j = 1; j <= 4; j++) {
				string SelectedUpgradedItemsForBow = StaticVariables._sUpgradedStateOfBow + i + "_" + j;
				if (!PlayerPrefs.HasKey(SelectedUpgradedItemsForBow)) {
					PlayerPrefs.SetInt(SelectedUpgradedItemsForBow, 10000);
				}
			}


			// 1000 means only bow 1 is owned in this world; buying or unlocking adds 100, 10 or 1
			// for bows 2, 3 and 4.
			string bowKey = StaticVariables._sTotalUnlockedBowPerWorld + i;

			if (!PlayerPrefs.HasKey(bowKey)) {
				PlayerPrefs.SetInt(bowKey, 1000);
			}


			string arrowKey = StaticVariables._sTotalUnlockedArrowPerWorld + i;

			if (!PlayerPrefs.HasKey(arrowKey)) {
				PlayerPrefs.SetInt(arrowKey, 1000);
			}

		}



	}

	/// <summary>
	/// Counts worlds whose levels are all unlocked and worlds whose bow or arrow ownership is
	/// exactly 1111 (all four owned). Each completion flag is set when every world qualifies, and
	/// the combined flag only when all three do. Flags are only ever set to 1 here, never cleared.
	/// </summary>
	void CheckForBuyButtonVisibilities(){
		
		int _iLevelsComCount = 0;
		int _iBowComCount = 0;
		int _iArrowComCount = 0;

		for (int i = 1; i <= StaticVariables._iTotalWorlds; i++) {
			string tempLevelString = StaticVariables._sLevelsUnlockedInWorld + i;
			if (PlayerPrefs.GetInt (tempLevelString) == StaticVariables._iTotalLevels) {
				_iLevelsComCount ++;
			}

			string bowKey = StaticVariables._sTotalUnlockedBowPerWorld + i;

			if (PlayerPrefs.GetInt(bowKey) == 1111)
				_iBowComCount++;

			string arrowKey = StaticVariables._sTotalUnlockedArrowPerWorld + i;

			if (PlayerPrefs.GetInt (arrowKey) == 1111)
				_iArrowComCount++;
		}

		if (_iArrowComCount == StaticVariables._iTotalWorlds)
			PlayerPrefs.SetInt (StaticVariables.b_IsAllArrowsUnlocked, 1);

		if (_iBowComCount == StaticVariables._iTotalWorlds)
			PlayerPrefs.SetInt (StaticVariables.b_IsAllBowsUnlocked, 1);

		if (_iLevelsComCount == StaticVariables._iTotalWorlds)
			PlayerPrefs.SetInt (StaticVariables.b_IsAllLevelsUnlocked, 1);

		if (_iArrowComCount == StaticVariables._iTotalWorlds && _iBowComCount == StaticVariables._iTotalWorlds && _iLevelsComCount == StaticVariables._iTotalWorlds)
			PlayerPrefs.SetInt (StaticVariables.b_IsAllBowsArrowsevelsUnlocked, 1);


	}
	/// <summary>
	/// Callback for the external unlock-all-levels request; the button state it receives is not
	/// used.
	/// </summary>
	public void UnlockAll_levelcallback(eBUTTON_CALL_STATE _btnstate) {

		unlockAllLevels ();

	}
	/// <summary>
	/// Sets every world's unlocked-level count to the total, then calls OnEnablingFunction on each
	/// GetStars in the scene and hides the unlock button.
	/// </summary>
	public void unlockAllLevels(){
		for (int i = 1; i <= StaticVariables._iTotalWorlds; i++) {
			string tempLevelString = StaticVariables._sLevelsUnlockedInWorld + i;
			PlayerPrefs.SetInt (tempLevelString,  StaticVariables._iTotalLevels);
		}
		GetStars[] levelsAry = FindObjectsOfType<GetStars> ();
		foreach (GetStars lvlselct in levelsAry) {
			lvlselct.GetComponent<GetStars> ().OnEnablingFunction ();
		}
		CheckUnlOckButtonVIsibility ();
	}

	/// <summary>
	/// Hides the button as soon as any one world has every level unlocked, not only when all worlds
	/// do; it never shows the button again.
	/// </summary>
	void CheckUnlOckButtonVIsibility(){
		for (int i = 1; i <= StaticVariables._iTotalWorlds; i++) {
			string tempLevelString = StaticVariables._sLevelsUnlockedInWorld + i;
			if (PlayerPrefs.GetInt (tempLevelString) == StaticVariables._iTotalLevels) {
				_goUnlockButton.SetActive (false);
			}

		}
	}

	/// <summary>
	/// Marks all four arrows owned in every world with 1111, then refreshes the completion flags.
	/// </summary>
	void UnlockAllArrows(){

		for (int i = 1; i <= StaticVariables._iTotalWorlds; i++) {
			
			string arrowKey = StaticVariables._sTotalUnlockedArrowPerWorld + i;
			PlayerPrefs.SetInt(arrowKey, 1111);

		}
		
		CheckForBuyButtonVisibilities (); 
	}
	/// <summary>
	/// The bow counterpart of UnlockAllArrows: writes 1111 into every world's bow ownership and
	/// refreshes the flags.
	/// </summary>
	void UnlockAllBows(){

		for (int i = 1; i <= StaticVariables._iTotalWorlds; i++) {
			
			string bowKey = StaticVariables._sTotalUnlockedBowPerWorld + i;
			PlayerPrefs.SetInt(bowKey, 1111);
			
		}
		CheckForBuyButtonVisibilities (); 
	}

	/// <summary>
	/// Polls only while the level strip is the active screen, so the play button follows the swipe
	/// frame by frame.
	/// </summary>
	void Update () {
		if( StaticVariables.mMenuState == e_MENU_STATE.LevelSelection){
			PlayButtonVisibility();
		}
	}



	/// <summary>
	/// The swipe index is zero-based and the stored value is how many levels are unlocked, so any
	/// index below that count is playable. Example: with 3 unlocked, index 2 enables the button and
	/// index 3 dims it to half alpha. Each branch also tests the current interactable flag, so the
	/// colour is written only when the state changes.
	/// </summary>
	void PlayButtonVisibility(){
		string tempLevelString = StaticVariables._sLevelsUnlockedInWorld + StaticVariables._iSelectedWorld;
		int tempLevelInt = PlayerPrefs.GetInt(tempLevelString);

		if(_LevelSwipeController.GetComponent<SwipeControl>().currentValue < tempLevelInt && !_LvlPlayButton.IsInteractable()){
			_LvlPlayButton.interactable = true;
			_LvlPlayButton.GetComponent<Image>().color = new Color(1f,1f,1f,1f);

		}else if(_LvlPlayButton.IsInteractable() && _LevelSwipeController.GetComponent<SwipeControl>().currentValue >= tempLevelInt){
			_LvlPlayButton.interactable = false;
			_LvlPlayButton.GetComponent<Image>().color = new Color(1f,1f,1f,0.5f);

		}
	}

	/// <summary>
	/// Reward callback for coin video ads; adds a flat 500 coins. The coin texts change only the
	/// next time UpdateCoinAndArrowCount runs.
	/// </summary>
	public void  AddFreecoins(eBUTTON_CALL_STATE _btnstate){
		int coinCount = PlayerPrefs.GetInt (StaticVariables._sTotalCoins);
		PlayerPrefs.SetInt (StaticVariables._sTotalCoins, coinCount + 500);
	}


	/// <summary>
	/// Redraws the area view for the current world before showing the panel, so its lock text and
	/// tint match current progress.
	/// </summary>
	void showWorldSelectionUI(){
		OnWorldSelectAreaClick (StaticVariables._iSelectedWorld);
		_WorldSelectionUI.SetActive(true);
		_LevelSelectionUI.SetActive(false);
		StartCoroutine(_WorldSelectionUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.WorldSelection)); 
	}

	void CloseWorldSelectionUI(){
		StartCoroutine( _WorldSelectionUI.GetComponent<MenuPopUpEffects>().OnExitAnimation() ); 
	}

	/// <summary>
	/// The swipe strip turns on 0.35 s later. The entry animation runs only if the panel has a
	/// MenuPopUpEffects, but the panel is shown either way.
	/// </summary>
	void ShowLevelSelectionUI(){
		_LevelSelectionUI.SetActive(true);
		Invoke ("SwipeLevelEnable", 0.35f);
		if (_LevelSelectionUI.GetComponent<MenuPopUpEffects>()) {
			StartCoroutine (_LevelSelectionUI.GetComponent<MenuPopUpEffects> ().OnEntryAnimation (e_MENU_STATE.LevelSelection));
		}
	}

	/// <summary>
	/// Activates the strip before the index is set, so the strip's SwipeControl is live when
	/// currentValue changes.
	/// </summary>
	void SwipeLevelEnable(){
		_LevelSelectionSwipe.SetActive(true);
		// The swipe starts at the level ScrollViewpositioning places the strip on, the last unlocked one.
		_LevelSwipeController.GetComponent<SwipeControl>().currentValue = PlayerPrefs.GetInt(StaticVariables._sLevelsUnlockedInWorld + StaticVariables._iSelectedWorld) - 1;
	}
	void SwipeLevelDisable(){
		_LevelSelectionSwipe.SetActive(false);
	}
	/// <summary>
	/// -10 moves the swipe index off every level before the strip is turned off 0.35 s later.
	/// </summary>
	void CloseLevelSelectionUI(){
		_LevelSwipeController.GetComponent<SwipeControl> ().currentValue = -10;
		Invoke ("SwipeLevelDisable", 0.35f);
		StartCoroutine( _LevelSelectionUI.GetComponent<MenuPopUpEffects>().OnExitAnimation() );
	}

	/// <summary>
	/// Refreshes the coin, arrow and star texts and the play button before the entry animation
	/// starts.
	/// </summary>
	void ShowBowArrowSelection(){
		
		_BowArrowSelectionUI.SetActive(true);
		UpdateCoinAndArrowCount();
		EnablePlayButton ();
		StartCoroutine(_BowArrowSelectionUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.BowArrowSelection)); 
	}

	void CloseBowArrowSelection(){
		StartCoroutine( _BowArrowSelectionUI.GetComponent<MenuPopUpEffects>().OnExitAnimation() ); 
	}

	/// <summary>
	/// Sets the state to None and hides the 3D camera immediately. CheckShareStatus then shows only
	/// the share buttons whose keys are not yet stored.
	/// </summary>
	void ShowFreecoinPage(){
		StaticVariables.mMenuState = e_MENU_STATE.None;
		_BowArrowCamera.SetActive(false);
		FreeCoinPage.SetActive(true);
		StartCoroutine( FreeCoinPage.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.FreeCoin) );
	
		
		CheckShareStatus ();

	}

	/// <summary>
	/// Restores the state saved in _OldState. The camera comes back only when the page was opened
	/// from the bow and arrow screen while the camera was on.
	/// </summary>
	void CloseFreecoinPage(){
		StartCoroutine( FreeCoinPage.GetComponent<MenuPopUpEffects>().OnExitAnimation() );
		StaticVariables.mMenuState = _OldState;
		if(isCameraVisible && _OldState == e_MENU_STATE.BowArrowSelection) {
			_BowArrowCamera.SetActive(true);
		}
	}

	void ShowShopPage(){
		StaticVariables.mMenuState = e_MENU_STATE.None;
		_BowArrowCamera.SetActive(false);
		_CoinShop.SetActive(true);
		StartCoroutine( _CoinShop.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.Store) );
	}

	/// <summary>
	/// When the shop was opened from the unlock popup, the prices are sent to UnlockWorldScript
	/// again as the shop closes.
	/// </summary>
	void CloseShopPage(){
		
		StartCoroutine( _CoinShop.GetComponent<MenuPopUpEffects>().OnExitAnimation() );
		StaticVariables.mMenuState = _OldState;
		if(isCameraVisible && _OldState == e_MENU_STATE.BowArrowSelection) {
			_BowArrowCamera.SetActive(true);
		}
		if(_OldState == e_MENU_STATE.UnlockWorldPopUp)
			_UnlockWorldPopUp.GetComponent<UnlockWorldScript>().SetData(starsUnlockCount, coinsUnlockCount);
	}

	/// <summary>
	/// Handles every named button according to the current menu state. The same name, such as
	/// "coin" or "Play", means different things on different screens, and a name the current state
	/// does not list is ignored. "More" is checked before the state, so it works from any screen.
	/// </summary>
	public void OnButtonClick(string _btnName){
		if(_btnName == "More") {
			// Handles MoreGame button functionality from all screens.
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);
			return;
		}
		switch(StaticVariables.mMenuState){
			case e_MENU_STATE.WorldSelection:
				// _SceneToLoad is set to the menu scene before the fade is scheduled.
				if(_btnName == "Back" || _btnName == StaticVariables._backButtonString){
					SoundManager.Instance.PlayBtnEffects();
					StaticVariables.mMenuState = e_MENU_STATE.None;
					StaticVariables._SceneToLoad = "MenuScene";
					Invoke ("FadeOutAndChangeScene", 0.35f);
				}
				else if(_btnName == "1"){
					SoundManager.Instance.PlayBtnEffects();
					OnWorldSelect(1);
				}
				else if(_btnName == "2"){
					SoundManager.Instance.PlayBtnEffects();
					OnWorldSelect(2);
				}
				else if(_btnName == "3"){
					SoundManager.Instance.PlayBtnEffects();
					OnWorldSelect(3);
				}
				else if(_btnName == "World1"){
					SoundManager.Instance.PlayBtnEffects();
					OnWorldSelectAreaClick(1);


				}
				else if(_btnName == "World2"){
					SoundManager.Instance.PlayBtnEffects();
					OnWorldSelectAreaClick(2);
					
					
				}
				else if(_btnName == "World3"){
					SoundManager.Instance.PlayBtnEffects();
					OnWorldSelectAreaClick(3);
					
					
				}
				else if(_btnName == "World4"){
					SoundManager.Instance.PlayBtnEffects();
					OnWorldSelectAreaClick(4);
					
					
				}
				else if(_btnName == "World5"){
					SoundManager.Instance.PlayBtnEffects();
					OnWorldSelectAreaClick(5);
				}
				else if(_btnName == "coin"){
					SoundManager.Instance.PlayBtnEffects();
					_OldState = e_MENU_STATE.WorldSelection;
					StaticVariables.mMenuState = e_MENU_STATE.None;
					Invoke("ShowShopPage", 0.35f);
				}
				else if(_btnName == "watch"){
					SoundManager.Instance.PlayBtnEffects();

					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, new ExternalInterfaceHandler.ExternalInterfaceCallBack (AddFreecoins));
				}
				break;
			case e_MENU_STATE.LevelSelection:
				// Closes the level panel at 0.35 s and reopens world selection at 0.5 s, so the
				// two animations overlap by only a short gap.
				if(_btnName == "Back"|| _btnName == StaticVariables._backButtonString){
					SoundManager.Instance.PlayBtnEffects();
					StaticVariables.mMenuState = e_MENU_STATE.None;
					Invoke("CloseLevelSelectionUI", 0.35f);
					Invoke("showWorldSelectionUI", 0.5f);
				}
				else if(_btnName == "Play"){
					SoundManager.Instance.PlayBtnEffects();
					StaticVariables.mMenuState = e_MENU_STATE.None;
					// The swiped level is taken before CloseLevelSelectionUI parks the swipe index.
					StaticVariables._iCurrentLevelNo = _LevelSwipeController.GetComponent<SwipeControl>().currentValue + 1;
					Invoke("CloseLevelSelectionUI", 0.35f);
					Invoke("ShowBowArrowSelection", 0.5f);
					EnableSectionBasedOnSelected(1);
					EnablePlayButton ();
					CheckForBowNextPrevButtonVisibility ();
					CheckForArrowNextPrevButtonVisibility ();
					SetSceneNameBasedOnLevelSelected();
				}
				else if(_btnName == "MoreGames"){
					SoundManager.Instance.PlayBtnEffects();
				}
                else if(_btnName == "coin"){
					SoundManager.Instance.PlayBtnEffects();
					_OldState = e_MENU_STATE.LevelSelection;
					StaticVariables.mMenuState = e_MENU_STATE.None;
					Invoke("ShowShopPage", 0.35f);
				}
				else if(_btnName == "UnlockAllLevels"){
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels, new ExternalInterfaceHandler.ExternalInterfaceCallBack (UnlockAll_levelcallback));
				}


				else if(_btnName == "watch"){
					SoundManager.Instance.PlayBtnEffects();
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, new ExternalInterfaceHandler.ExternalInterfaceCallBack (AddFreecoins));
				}

				break;
			case e_MENU_STATE.BowArrowSelection:
				// Hides the camera and every model before the panel closes, so no bow or arrow
				// stays visible behind the level screen.
				if(_btnName == "Back" || _btnName == StaticVariables._backButtonString ){
					SoundManager.Instance.PlayBtnEffects();
					_BowArrowCamera.SetActive(false);
					DisableAllBowsAndArrows();
					StaticVariables.mMenuState = e_MENU_STATE.None;
					Invoke("CloseBowArrowSelection", 0.35f);
					Invoke("ShowLevelSelectionUI", 0.5f);
				}
				else if(_btnName == "Play"){
					PlayerPrefs.SetInt(StaticVariables._sSelectedBow, previouslySeelctedBow);
					PlayerPrefs.SetInt(StaticVariables._sSelectedArrow, previouslySelectedArrow);
					SoundManager.Instance.PlayBtnEffects();
					StaticVariables.mMenuState = e_MENU_STATE.None;
					Invoke("FadeOutAndChangeScene", 0.35f);
				}
				else if(_btnName == "Equip"){
						
					PlayerPrefs.SetInt(StaticVariables._sSelectedBow, previouslySeelctedBow);
					PlayerPrefs.SetInt(StaticVariables._sSelectedArrow, previouslySelectedArrow);
					SoundManager.Instance.PlayBtnEffects();
					StaticVariables.mMenuState = e_MENU_STATE.None;
					if(!CheckForArrowAvaliable()){
						EnableSectionBasedOnSelected(3);
						OnButtonclickPlayInArrowOrBowSelection();
					}
					else
						Invoke("FadeOutAndChangeScene", 0.35f);
				}
				else if(_btnName == "Bow"){
					SoundManager.Instance.PlayBtnEffects();
					if(!_BowArrowCamera.activeInHierarchy){
						_BowArrowCamera.SetActive(true);
					}
					EnableSectionBasedOnSelected(1);
					CheckForBowNextPrevButtonVisibility();
				}
				else if(_btnName == "Arrow"){
					SoundManager.Instance.PlayBtnEffects();
					if(!_BowArrowCamera.activeInHierarchy){
						_BowArrowCamera.SetActive(true);
					}
					CheckForArrowNextPrevButtonVisibility();
					EnableSectionBasedOnSelected(2);
				}
				else if(_btnName == "ArrowPack"){
					SoundManager.Instance.PlayBtnEffects();
					EnableSectionBasedOnSelected(3);
				}
				else if(_btnName == "PurchaseBow"){
					SoundManager.Instance.PlayBtnEffects();
					OnPurchaseBow();
				}
				else if(_btnName == "PurchaseArrow"){
					SoundManager.Instance.PlayBtnEffects();
					OnPurchaseArrow();
				}
				else if(_btnName == "PurchaseArrowVideo"){
					SoundManager.Instance.PlayBtnEffects();
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CharacterUnlockVideoAds, new ExternalInterfaceHandler.ExternalInterfaceCallBack (WatchAddFOrArrow));
				}
				else if(_btnName.Contains("Upgrade")){
					SoundManager.Instance.PlayBtnEffects();
					if(_btnName == "BowUpgrade1"){
						OnBowUpgradeClick(4);
					}else if(_btnName == "BowUpgrade2"){
						OnBowUpgradeClick(3);
					}else if(_btnName == "BowUpgrade3"){
						OnBowUpgradeClick(2);
					}else if(_btnName == "BowUpgrade4"){
						OnBowUpgradeClick(1);
					}
				}
				else if(_btnName == "Bow1" || _btnName == "Bow2" || _btnName == "Bow3" || _btnName == "Bow4"){
					SoundManager.Instance.PlayBtnEffects();
					onBowSelected(int.Parse(_btnName.Substring(3,1)));
				}
				else if(_btnName == "Arrow1" || _btnName == "Arrow2" || _btnName == "Arrow3" || _btnName == "Arrow4"){
					SoundManager.Instance.PlayBtnEffects();
					OnArrowSelected(int.Parse(_btnName.Substring(5,1)));
				}
				else if(_btnName == "CoinBuy"){
					SoundManager.Instance.PlayBtnEffects();
					_OldState = e_MENU_STATE.BowArrowSelection;
					isCameraVisible = _BowArrowCamera.activeInHierarchy;
					StaticVariables.mMenuState = e_MENU_STATE.None;
					Invoke("ShowShopPage", 0.35f);
				}
				else if(_btnName == "Freecoin"){
					SoundManager.Instance.PlayBtnEffects();
					_OldState = e_MENU_STATE.BowArrowSelection;
					isCameraVisible = _BowArrowCamera.activeInHierarchy;
					StaticVariables.mMenuState = e_MENU_STATE.None;
					Invoke("ShowFreecoinPage", 0.35f);

					UpdateCoinAndArrowCount();
				}
				else if(_btnName == "DiamondBuy"){
					SoundManager.Instance.PlayBtnEffects();

				}
				else if(_btnName == "FbConnect"){
					SoundManager.Instance.PlayBtnEffects();
				}
				else if(_btnName == "watch"){
					SoundManager.Instance.PlayBtnEffects();
					
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, new ExternalInterfaceHandler.ExternalInterfaceCallBack (AddFreecoins));
				}

				else if(_btnName == "WatchVideo"){
					SoundManager.Instance.PlayBtnEffects();
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CharacterUnlockVideoAds, new ExternalInterfaceHandler.ExternalInterfaceCallBack (WatchToUnlockCallaback));
				}
				break;
			// Coin totals are redrawn now; the shop itself closes 0.35 s later.
			case e_MENU_STATE.Store:
				if(_btnName == "Close" || _btnName == StaticVariables._backButtonString ){
					SoundManager.Instance.PlayBtnEffects();
					StaticVariables.mMenuState = e_MENU_STATE.None;
					Invoke("CloseShopPage", 0.35f);
					UpdateCoinAndArrowCount();
				}
			 
				break;
			// CheckShareStatus runs on every click in this state, before the button name is looked
			// at.
			case e_MENU_STATE.FreeCoin:
				CheckShareStatus();
				if(_btnName == "Close" || _btnName == StaticVariables._backButtonString ){
					SoundManager.Instance.PlayBtnEffects();
					StaticVariables.mMenuState = e_MENU_STATE.None;
					Invoke("CloseFreecoinPage", 0.35f);
					UpdateCoinAndArrowCount();
				}
				else if(_btnName == "youtube")
				{
					PlayerPrefs.SetInt(StaticVariables.strYouTube, 1);
					
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FreeCash_Youtube, new ExternalInterfaceHandler.ExternalInterfaceCallBack (YoutubeShare));
					Invoke("CheckShareStatus",1);
				}
				else if(_btnName =="twitter")
				{
					PlayerPrefs.SetInt(StaticVariables.strTwitter,1);
					
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FreeCash_twitter, new ExternalInterfaceHandler.ExternalInterfaceCallBack (TwitterShare));
					Invoke("CheckShareStatus",1);
				}
				else if(_btnName =="instagram")
				{
					PlayerPrefs.SetInt(StaticVariables.strIstagram,1);
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FreeCash_Insta, new ExternalInterfaceHandler.ExternalInterfaceCallBack (InstagramShare));
					Invoke("CheckShareStatus",1);
				}
				else if(_btnName =="facebook")
				{
					PlayerPrefs.SetInt(StaticVariables.strFacebookShare,1);
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FreeCash_FB, new ExternalInterfaceHandler.ExternalInterfaceCallBack (FacebookShare));
					Invoke("CheckShareStatus",1);
				}
				else if(_btnName =="download")
				{
				}
				else if(_btnName =="watchad")
				{
					SoundManager.Instance.PlayBtnEffects();
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, new ExternalInterfaceHandler.ExternalInterfaceCallBack (AddFreecoins));
				}
				break;

			// Unlock popup: close, pay with stars, pay with coins, or go to the shop and come back
			// to this popup.
			case e_MENU_STATE.UnlockWorldPopUp:
				if(_btnName == "Close"  || _btnName == StaticVariables._backButtonString){
					SoundManager.Instance.PlayBtnEffects();
					StaticVariables.mMenuState = e_MENU_STATE.None;
					Invoke("CloseUnlockWorldPopUp", 0.35f);
				}

				else if(_btnName == "UnlockUsingStars"){
					SoundManager.Instance.PlayBtnEffects();
					Invoke("OnUnlockUsingStarClick", 0.25f);
					UpdateCoinAndArrowCount();
				}

				else if(_btnName == "UnlockUsingCoins"){
					SoundManager.Instance.PlayBtnEffects();
					Invoke("OnUnlockUsingCoinClick", 0.25f);
					UpdateCoinAndArrowCount();
				}

				else if(_btnName == "coin"){
					SoundManager.Instance.PlayBtnEffects();
					_OldState = e_MENU_STATE.UnlockWorldPopUp;
					StaticVariables.mMenuState = e_MENU_STATE.None;
					Invoke("ShowShopPage", 0.35f);
				}
				break;

			// Switches to the arrow-pack section at once. CloseNoArrowPopUp puts the state back to
			// BowArrowSelection when it runs 0.25 s later.
			case e_MENU_STATE.NoArrows:
				if(_btnName == "Ok" || _btnName == StaticVariables._backButtonString ){

					StaticVariables.mMenuState = e_MENU_STATE.None;
					Invoke("CloseNoArrowPopUp", 0.25f);
					SoundManager.Instance.PlayBtnEffects();
					EnableSectionBasedOnSelected(3);


				}
				break;
		}
	}

	/// <summary>
	/// Public entry that saves the remembered selections and fades out like the bow screen's Play,
	/// but without checking the menu state.
	/// </summary>
	public void OnPlayFromArrowPack()
	{
		PlayerPrefs.SetInt(StaticVariables._sSelectedBow, previouslySeelctedBow);
		PlayerPrefs.SetInt(StaticVariables._sSelectedArrow, previouslySelectedArrow);
		SoundManager.Instance.PlayBtnEffects();
		StaticVariables.mMenuState = e_MENU_STATE.None;
		Invoke("FadeOutAndChangeScene", 0.35f);
	}
	/// <summary>
	/// Share reward callback. Each share callback sets its key, adds 500 coins and hides its
	/// button.
	/// </summary>
	public void FacebookShare(eBUTTON_CALL_STATE sbt)
	{
		PlayerPrefs.SetInt(StaticVariables.strFacebookShare, 1);
		AddCoinFunction (500);
		_btnFacebook.SetActive(false);
	}
	public void YoutubeShare(eBUTTON_CALL_STATE sbt)
	{
		PlayerPrefs.SetInt(StaticVariables.strYouTube, 1);
		AddCoinFunction (500);
		_btnYouTube.SetActive(false);
	}

	public void InstagramShare(eBUTTON_CALL_STATE sbt)
	{
		PlayerPrefs.SetInt(StaticVariables.strIstagram, 1);
		AddCoinFunction (500);
		_btnInstagram.SetActive(false);
	}
	public void TwitterShare(eBUTTON_CALL_STATE sbt)
	{
		PlayerPrefs.SetInt(StaticVariables.strTwitter, 1);
		AddCoinFunction (500);
		_btnTwitter.SetActive(false);
	}

	/// <summary>
	/// CheckShareStatus never reads strDownloads, so the download button stays in whatever state
	/// this method leaves it.
	/// </summary>
	public void Downloadmoregame(eBUTTON_CALL_STATE sbt)
	{
		PlayerPrefs.SetInt(StaticVariables.strDownloads, 1);
		AddCoinFunction (500);
		_btnDownload.SetActive(false);
	}

	/// <summary>
	/// Reads, adds and writes the coin total; the texts are not redrawn here.
	/// </summary>
	public void AddCoinFunction(int  Coin){
		int CoinCount = PlayerPrefs.GetInt (StaticVariables._sTotalCoins);
		CoinCount = CoinCount + Coin;
		PlayerPrefs.SetInt (StaticVariables._sTotalCoins, CoinCount); 
	}

	/// <summary>
	/// Only the presence of a key matters: any stored value, even 0, hides that button.
	/// </summary>
	void  CheckShareStatus()
	{		print ("Calling status");
		
		if(!PlayerPrefs.HasKey(StaticVariables.strFacebookShare))
		{
			
			_btnFacebook.SetActive(true);
		}
		else
			_btnFacebook.SetActive(false);



		
		if(!PlayerPrefs.HasKey(StaticVariables.strYouTube))
		{
			
			_btnYouTube.SetActive(true);
		}
		else
			_btnYouTube.SetActive(false);

		
		if(!PlayerPrefs.HasKey(StaticVariables.strTwitter))
		{
			
			_btnTwitter.SetActive(true);
		}
		else
			_btnTwitter.SetActive(false);

		
		if(!PlayerPrefs.HasKey(StaticVariables.strIstagram))
		{
			
			_btnInstagram.SetActive(true);
		}
		else
			_btnInstagram.SetActive(false);
	}

	/// <summary>
	/// Choosing a different world restarts at level 1 and resets the saved bow and arrow to 1,
	/// which the 1000 defaults mark as owned in every world. The world is stored as selected even
	/// when it is locked. A world above the unlocked count opens the unlock popup at 0.75 s, after
	/// the world panel starts closing at 0.35 s.
	/// </summary>
	void OnWorldSelect(int selected){
		if (StaticVariables._iSelectedWorld != selected) {
			StaticVariables._iCurrentLevelNo =1;

			PlayerPrefs.SetInt(StaticVariables._sSelectedBow, 1);
			PlayerPrefs.SetInt(StaticVariables._sSelectedArrow, 1);
		}
		StaticVariables._iSelectedWorld = selected;
			

		// World 1 can never get here, because the unlocked count is seeded to at least 1; a world
		// above 5 keeps whatever prices were last loaded.
		if(StaticVariables._iSelectedWorld > PlayerPrefs.GetInt(StaticVariables._sUnlockedWorldCount)){
			StaticVariables.mMenuState = e_MENU_STATE.None;
			
			if(selected == 2){
				starsUnlockCount = StaticVariables._iWorld2UnlockStarCount;
				coinsUnlockCount = StaticVariables._iWorld2UnlockCoinCount;
			}
			else if(selected == 3){
				starsUnlockCount = StaticVariables._iWorld3UnlockStarCount;
				coinsUnlockCount = StaticVariables._iWorld3UnlockCoinCount;
			}
			else if(selected == 4){
				starsUnlockCount = StaticVariables._iWorld4UnlockStarCount;
				coinsUnlockCount = StaticVariables._iWorld4UnlockCoinCount;
			}
			else if(selected == 5){
				starsUnlockCount = StaticVariables._iWorld5UnlockStarCount;
				coinsUnlockCount = StaticVariables._iWorld5UnlockCoinCount;
			}
			
			Invoke("ShowUnlockWorld", 0.75f);
			Invoke("CloseWorldSelectionUI", 0.35f);
		}
		else{

			SetBowSelectionImagesBasedOnWorld();
			
			StaticVariables.mMenuState = e_MENU_STATE.None;
			Invoke("CloseWorldSelectionUI", 0.35f);		
			Invoke("ShowLevelSelectionUI", 0.5f);		
		}
	}

	/// <summary>
	/// Odd levels use theme 1 and even levels theme 2. Example: world 2, level 4 gives
	/// "World2_Theme2".
	/// </summary>
	void SetSceneNameBasedOnLevelSelected(){


		string sceneName = "World"+StaticVariables._iSelectedWorld+"_Theme";
		
		if( StaticVariables._iCurrentLevelNo %2 != 0){ 
			sceneName+="1";
		}else{
			sceneName+="2";

		}

		StaticVariables._SceneToLoad = sceneName;
	}



	#endregion	




	#region LEVEL_SELECTION_FUNCTIONS

	/// <summary>
	/// Performs the same steps as the level screen's Play case, but takes the 1-based level number
	/// as a parameter.
	/// </summary>
	public void LevelOpener(int Index)
	{
		StaticVariables._iCurrentLevelNo = Index;
		SoundManager.Instance.PlayBtnEffects();
		StaticVariables.mMenuState = e_MENU_STATE.None;
		Invoke("CloseLevelSelectionUI", 0.35f);
		Invoke("ShowBowArrowSelection", 0.5f);
		EnableSectionBasedOnSelected(1);
		EnablePlayButton ();
		CheckForBowNextPrevButtonVisibility ();
		CheckForArrowNextPrevButtonVisibility ();
		SetSceneNameBasedOnLevelSelected();
	}
	#endregion


	#region ANIMATION_FUNCTIONS
	/// <summary>
	/// b_IsShowWorldSelectionInStart is cleared as soon as it is read, so it affects only one scene
	/// start. Without it, the level panel for the stored world opens.
	/// </summary>
	void FadeInOnStart(){
		StartCoroutine (_FadeCanvas.GetComponent<FadeScript>().FadeOut ());
		if (StaticVariables.b_IsShowWorldSelectionInStart) {
			StaticVariables.b_IsShowWorldSelectionInStart = false;
			Invoke ("showWorldSelectionUI", 0.25f);
		} else if(!StaticVariables.b_IsShowWorldSelectionInStart){
			Invoke ("ShowLevelSelectionUI", 0.25f);
		}
	}

	/// <summary>
	/// Every caller sets mMenuState to None first. _SceneToLoad was already set when Back or a
	/// level was chosen.
	/// </summary>
	void FadeOutAndChangeScene(){
		_FadeCanvas.SetActive (true);
		StartCoroutine (_FadeCanvas.GetComponent<FadeScript>().FadeIn());
	}


	#endregion


	#region WORLD_SELECTION_FUNCTIONS 
	/// <summary>
	/// Shows only the chosen world's background; selectedID must be between 1 and _WorldBGs.Length.
	/// A locked world is tinted grey and its text gives the star or coin price, or "Coming Soon.."
	/// when its number is above _iTotalWorlds. An unlocked world's text is cleared, except for
	/// world 1.
	/// </summary>
	void OnWorldSelectAreaClick(int selectedID){
		UpdateCoinAndArrowCount ();
		for(int i=0; i<_WorldBGs.Length; i++){
			_WorldBGs[i].GetComponent<Button>().interactable = false;
			_WorldBGs[i].gameObject.SetActive(false);
		}
		_WorldBGs[selectedID-1].GetComponent<Button>().interactable = true;
		_WorldBGs[selectedID-1].gameObject.SetActive(true);

		if(selectedID > PlayerPrefs.GetInt(StaticVariables._sUnlockedWorldCount)){
			if(selectedID == 2){
				starsUnlockCount = StaticVariables._iWorld2UnlockStarCount;
				coinsUnlockCount = StaticVariables._iWorld2UnlockCoinCount;
			}
			else if(selectedID == 3){
				starsUnlockCount = StaticVariables._iWorld3UnlockStarCount;
				coinsUnlockCount = StaticVariables._iWorld3UnlockCoinCount;
			}
			else if(selectedID == 4){
				starsUnlockCount = StaticVariables._iWorld4UnlockStarCount;
				coinsUnlockCount = StaticVariables._iWorld4UnlockCoinCount;
			}
			else if(selectedID == 5){
				starsUnlockCount = StaticVariables._iWorld5UnlockStarCount;
				coinsUnlockCount = StaticVariables._iWorld5UnlockCoinCount;
			}

			_WorldBGs[selectedID-1].color = new Color(0.75f, 0.75f, 0.75f, 0.75f);
			if(selectedID <= StaticVariables._iTotalWorlds){
				_WorldBGs[selectedID-1].transform.GetChild(0).GetComponent<Text>().text = "Get " + starsUnlockCount + " Stars to Unlock\nor\nUnlock with " + coinsUnlockCount + " Coins";
			}else{
				_WorldBGs[selectedID-1].transform.GetChild(0).GetComponent<Text>().text = "Coming Soon..";
			}
		}
		else{
			if(selectedID != 1 ){
				_WorldBGs[selectedID-1].transform.GetChild(0).GetComponent<Text>().text = string.Empty;	
			}
			_WorldBGs[selectedID-1].color = Color.white;
		}
					
	}

	/// <summary>
	/// Sends the prices loaded by OnWorldSelect before the entry animation starts.
	/// </summary>
	void ShowUnlockWorld(){
		_UnlockWorldPopUp.SetActive(true);
		_UnlockWorldPopUp.GetComponent<UnlockWorldScript>().SetData(starsUnlockCount, coinsUnlockCount);
		StartCoroutine( _UnlockWorldPopUp.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.UnlockWorldPopUp) ); 
	}

	/// <summary>
	/// Reopens world selection 0.5 s after the popup starts to close.
	/// </summary>
	void CloseUnlockWorldPopUp(){
		StaticVariables.mMenuState = e_MENU_STATE.None;
		StartCoroutine( _UnlockWorldPopUp.GetComponent<MenuPopUpEffects>().OnExitAnimation() ); 
		Invoke("showWorldSelectionUI", 0.5f);
	}
	
	/// <summary>
	/// Stores the selected world as the unlocked count. Locking compares a world's number with this
	/// single count, so every lower world opens as well. Example: count 1, unlock world 3, and the
	/// count becomes 3, which opens world 2 too. This method does not compare any star total.
	/// </summary>
	void OnUnlockUsingStarClick(){
		StaticVariables.mMenuState = e_MENU_STATE.None;
		
		PlayerPrefs.SetInt(StaticVariables._sUnlockedWorldCount, StaticVariables._iSelectedWorld);
		Invoke("CloseUnlockWorldPopUp", 0.35f);
	}
	
	/// <summary>
	/// Deducts coins only when the total stays at 0 or above. A shortfall opens the shop with
	/// _OldState set to the popup, so closing the shop returns to it. Example: 900 coins and a
	/// price of 1000 give -100 and the shop, while 1500 coins leave 500.
	/// </summary>
	void OnUnlockUsingCoinClick(){
		int coinCount = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
			
		coinCount = coinCount - coinsUnlockCount;
		
		if(coinCount < 0){
			_OldState = e_MENU_STATE.UnlockWorldPopUp;
			StaticVariables.mMenuState = e_MENU_STATE.None;
			Invoke("ShowShopPage", 0.35f);
		}else{
		
			PlayerPrefs.SetInt(StaticVariables._sUnlockedWorldCount, StaticVariables._iSelectedWorld);

			// World 2 and world 3 are the only worlds that trigger an achievement check here.
			if(StaticVariables._iSelectedWorld==2){
				AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.UnlockWorld2);
			}

			if(StaticVariables._iSelectedWorld==3){
				AchievementsHandler.Instance.CheckForAchievement(eACHIEVEMENTS_STATE.UnlockWorld3);
			}

			PlayerPrefs.SetInt(StaticVariables._sTotalCoins, coinCount);
			StaticVariables.mMenuState = e_MENU_STATE.None;
			Invoke("CloseUnlockWorldPopUp", 0.35f);
		}
	}

	/// <summary>
	/// Each world reuses its ten sprites in a cycle: level 13 maps to index 2. Returns null when
	/// the world is not 1 to 5 or the array is too short; levelNo must be 1 or more.
	/// </summary>
	public Sprite getSpriteForLevel(int levelNo){
		levelNo = (levelNo-1)%(10);
		Sprite sprite = null;
		if(StaticVariables._iSelectedWorld == 1 && levelNo < World1_LevelSelectionImgs.Length){
			sprite = World1_LevelSelectionImgs[levelNo];
		}
		else if(StaticVariables._iSelectedWorld == 2 && levelNo < World2_LevelSelectionImgs.Length){
			sprite = World2_LevelSelectionImgs[levelNo];
		}
		else if(StaticVariables._iSelectedWorld == 3 && levelNo < World3_LevelSelectionImgs.Length){
			sprite = World3_LevelSelectionImgs[levelNo];
		}
		else if(StaticVariables._iSelectedWorld == 4 && levelNo < World4_LevelSelectionImgs.Length){
			sprite = World4_LevelSelectionImgs[levelNo];
		}
		else if(StaticVariables._iSelectedWorld == 5 && levelNo < World5_LevelSelectionImgs.Length){
			sprite = World5_LevelSelectionImgs[levelNo];
		}

		return sprite;
	}
	#endregion

	void SetBowSelectionImagesBasedOnWorld(){
		int tempValF = (StaticVariables._iSelectedWorld -1 )*4;
		int tempVal = (StaticVariables._iSelectedWorld -1 )*4;
	}

	/// <summary>
	/// 1 shows the bow section, turns the camera on after 1.25 s if it is off, and redraws the
	/// stored bow. 2 shows the arrow section with the camera on at once. 3 shows the arrow pack and
	/// turns the camera and models off. Passing 0 to onBowSelected and OnArrowSelected keeps the
	/// stored choice.
	/// </summary>
	void EnableSectionBasedOnSelected(int selectedID){
		
		if(BowArrowSelectedVal == selectedID)
			return;
			
		_BowSection.SetActive(false);
		_ArrowSection.SetActive(false);
		_ArrowPackSection.SetActive(false);
		
		if(selectedID == 1){
			_BowSection.SetActive(true);
			
			if(!_BowArrowCamera.activeInHierarchy)
				{
					StartCoroutine (EnableCameraAfterDelay (1.25f));
				}
			
			onBowSelected(0);
			_BGForSelectionPage.sprite = _BGImages[0];
		}else if(selectedID == 2){
			_BGForSelectionPage.sprite = _BGImages[0];
			
			_ArrowSection.SetActive(true);
			if(!_BowArrowCamera.activeInHierarchy)
				_BowArrowCamera.SetActive(true);
			OnArrowSelected(0);
		}else if(selectedID == 3){
			_BGForSelectionPage.sprite = _BGImages[1];
			_ArrowPackSection.SetActive(true);
			_BowArrowCamera.SetActive(false);
			DisableAllBowsAndArrows();	
		}
	}

	/// <summary>
	/// Lets the camera come on after the delay instead of at the same moment as the section switch.
	/// </summary>
	IEnumerator EnableCameraAfterDelay(float delay)
	{
		yield return new WaitForSeconds(delay);
		_BowArrowCamera.SetActive(true);
	}

	/// <summary>
	/// Saves a nonzero choice first, because every helper below reads the bow from PlayerPrefs
	/// rather than from a parameter; 0 redraws the stored bow. The order matters: model, then
	/// upgrade art and stats, then the buy or equip buttons, which read the bought markers that
	/// BowUpgradedUI sets.
	/// </summary>
	void onBowSelected(int selectedVal){

		if(selectedVal != 0)
		 	PlayerPrefs.SetInt(StaticVariables._sSelectedBow, selectedVal);
		
		EnableSelectedBow3DModel();
		selectedVal = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);

		string temp1 = StaticVariables._sTotalUnlockedBowPerWorld + StaticVariables._iSelectedWorld;

		int BowPurchaseStateINT = PlayerPrefs.GetInt (temp1);
	

		string tempBow = StaticVariables._sUpgradedStateOfBow + StaticVariables._iSelectedWorld + "_"+  selectedVal;
		int SelectedUpgradedbowSTate = PlayerPrefs.GetInt (tempBow);

		SetBowUpgradeUIBasedOnSelectedBow();
		CheckForBowBuyOrEquipButton();

	}

	/// <summary>
	/// Upgrade art comes from _BowUpgradeForWorlds[bow - 1]._upgradesForBow[world - 1], but prices
	/// come from _BowUpgradeForWorlds[bow - 1] alone, so a bow costs the same in every world.
	/// </summary>
	void SetBowUpgradeUIBasedOnSelectedBow(){
		int tempselectedBow = PlayerPrefs.GetInt (StaticVariables._sSelectedBow);
		int tempWorldSelected = StaticVariables._iSelectedWorld;
		int tempBowIndex = tempselectedBow * 1;
		_BowUpgrade1.sprite = _BowUpgradeForWorlds [tempBowIndex - 1]._upgradesForBow[tempWorldSelected-1]._upgrades[0];
		_BowUpgrade2.sprite = _BowUpgradeForWorlds [tempBowIndex - 1]._upgradesForBow[tempWorldSelected-1]._upgrades[1];
		_BowUpgrade3.sprite = _BowUpgradeForWorlds [tempBowIndex - 1]._upgradesForBow[tempWorldSelected-1]._upgrades[2];
		_BowUpgrade4.sprite = _BowUpgradeForWorlds [tempBowIndex - 1]._upgradesForBow[tempWorldSelected-1]._upgrades[3];


		bowUpgrade1Cost = _BowUpgradeForWorlds [tempBowIndex - 1].icostofUpdate1;
		bowUpgrade2Cost = _BowUpgradeForWorlds [tempBowIndex - 1].icostofUpdate2;
		bowUpgrade3Cost = _BowUpgradeForWorlds [tempBowIndex - 1].icostofUpdate3;
		bowUpgrade4Cost = _BowUpgradeForWorlds [tempBowIndex - 1].icostofUpdate4;
		bowCost = _BowUpgradeForWorlds [tempBowIndex - 1].iCostOfBow;

		_bowUpgradeCostText[0].text = ""+bowUpgrade1Cost;
		_bowUpgradeCostText[1].text = ""+bowUpgrade2Cost;
		_bowUpgradeCostText[2].text = ""+bowUpgrade3Cost;
		_bowUpgradeCostText[3].text = ""+bowUpgrade4Cost;
		_BowUpgradeButtonCostText.text = ""+bowCost;
		BowUpgradedUI();
	}

	/// <summary>
	/// Resets the slot markers to unbought, then reads the upgrade state from the units digit up.
	/// Digit 1 is Accuracy and slot 4, digit 2 is Stability and slot 3, digit 3 is Speed and slot
	/// 2, and digit 4 is Zoom and slot 1. A 1 adds that bonus and locks the slot as bought.
	/// Example: 10101 gives the Accuracy and Speed bonuses.
	/// </summary>
	void BowUpgradedUI(){

		string tempBow = StaticVariables._sUpgradedStateOfBow + StaticVariables._iSelectedWorld + "_"+  PlayerPrefs.GetInt (StaticVariables._sSelectedBow);
		int SelectedUpgradedbowSTate = PlayerPrefs.GetInt (tempBow);

		int _iCount = 0;
		_BowUpgrade4.gameObject.transform.GetChild (0).gameObject.SetActive (false);
		_BowUpgrade3.gameObject.transform.GetChild (0).gameObject.SetActive (false);
		_BowUpgrade2.gameObject.transform.GetChild (0).gameObject.SetActive (false);
		_BowUpgrade1.gameObject.transform.GetChild (0).gameObject.SetActive (false);
		
		_BowUpgrade4.gameObject.transform.GetChild (1).gameObject.SetActive (true);
		_BowUpgrade3.gameObject.transform.GetChild(1).gameObject.SetActive (true);
		_BowUpgrade2.gameObject.transform.GetChild(1).gameObject.SetActive (true);
		_BowUpgrade1.gameObject.transform.GetChild(1).gameObject.SetActive (true);


		int tempselectedBow = PlayerPrefs.GetInt (StaticVariables._sSelectedBow);
		int tempWorldSelected = StaticVariables._iSelectedWorld;
		// Forcing the world to 1 makes the stats come from _BowUpgradeForWorlds[bow - 1] in every
		// world, the same entry the prices use.
		tempWorldSelected = 1;
		var tempBowIndex = tempselectedBow + (tempWorldSelected-1) * 4;

		Zoom = _BowUpgradeForWorlds[tempBowIndex-1].ini_Zoom;
		Speed = _BowUpgradeForWorlds[tempBowIndex -1].ini_Speed;
		Stability = _BowUpgradeForWorlds[tempBowIndex -1].ini_Stability;
		Accuracy = _BowUpgradeForWorlds [tempBowIndex - 1].ini_Accuracy;

		while (SelectedUpgradedbowSTate > 0) {
			
			_iCount++;
			int temp = SelectedUpgradedbowSTate % 10;
			SelectedUpgradedbowSTate = SelectedUpgradedbowSTate / 10;
			if (_iCount == 1) {
				if (temp == 1) {
					Accuracy = Accuracy +_BowUpgradeForWorlds[tempBowIndex -1].Accuracy;
					_BowUpgrade4.raycastTarget = false;
					_BowUpgrade4.GetComponent<Button>().interactable = false;
					_BowUpgrade4.gameObject.transform.GetChild (0).gameObject.SetActive (true);		
					_BowUpgrade4.gameObject.transform.GetChild (1).gameObject.SetActive (false);
				}
			} else if (_iCount == 2) {
				if (temp == 1) {
					Stability = Stability + _BowUpgradeForWorlds[tempBowIndex -1].Stability;
					_BowUpgrade3.raycastTarget = false;
					_BowUpgrade3.GetComponent<Button>().interactable = false;
					_BowUpgrade3.gameObject.transform.GetChild (0).gameObject.SetActive (true);	
					_BowUpgrade3.gameObject.transform.GetChild (1).gameObject.SetActive (false);
				}
			} else if (_iCount == 3) {
				if (temp == 1) {
					Speed = Speed + _BowUpgradeForWorlds[tempBowIndex-1].Speed;
					_BowUpgrade2.raycastTarget = false;
					_BowUpgrade2.GetComponent<Button>().interactable = false;
					_BowUpgrade2.gameObject.transform.GetChild (0).gameObject.SetActive (true);
					_BowUpgrade2.gameObject.transform.GetChild (1).gameObject.SetActive (false);
				}
			} else if (_iCount == 4) {
				if (temp == 1) {
					Zoom = Zoom + _BowUpgradeForWorlds[tempBowIndex-1].Zoom;
					_BowUpgrade1.raycastTarget = false;
					_BowUpgrade1.GetComponent<Button>().interactable = false;
					_BowUpgrade1.gameObject.transform.GetChild (0).gameObject.SetActive (true);
					_BowUpgrade1.gameObject.transform.GetChild (1).gameObject.SetActive (false);
				}
			}
		}
		// Stat values are written to the bars directly, so a base plus bonus above 1 shows as a
		// full bar.
		ZoomProgressBar.fillAmount = Zoom;
		SpeedProgressBar.fillAmount = Speed;
		StabilityProgressBar.fillAmount = Stability;
		AccuracyProgressBar.fillAmount = Accuracy;

		BowUpgradedItemsShowIn3D ();

	}

	/// <summary>
	/// upgradeNo is the digit position counted from the units end. When the price is nonzero and
	/// coins fall short, it goes to the shop. Otherwise it charges the price, walks the digits, and
	/// adds 10^(upgradeNo - 1) if that digit is not already 1. Example: state 10000 and BowUpgrade2
	/// (upgradeNo 3) charge bowUpgrade2Cost and store 10100.
	/// </summary>
	void OnBowUpgradeClick(int upgradeNo){
		

		int coinCount = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
		int upgradeCost = 0;
		if(upgradeNo == 4)
			upgradeCost = bowUpgrade1Cost;
		else if(upgradeNo == 3)
			upgradeCost = bowUpgrade2Cost;
		else if(upgradeNo == 2)
			upgradeCost = bowUpgrade3Cost;
		else if(upgradeNo == 1)
			upgradeCost = bowUpgrade4Cost;

		if(upgradeCost != 0 && coinCount < upgradeCost){
			OnButtonClick("CoinBuy");
			return;
		}
		
		coinCount = coinCount - upgradeCost;
		PlayerPrefs.SetInt(StaticVariables._sTotalCoins, coinCount);
		UpdateCoinAndArrowCount();


		string tempBow = StaticVariables._sUpgradedStateOfBow + StaticVariables._iSelectedWorld + "_"+  PlayerPrefs.GetInt (StaticVariables._sSelectedBow);
		int SelectedUpgradedbowSTate = PlayerPrefs.GetInt (tempBow);

		int _iCount = 0;

		while (SelectedUpgradedbowSTate > 0) {
			
			_iCount++;
			int temp = SelectedUpgradedbowSTate % 10;
			SelectedUpgradedbowSTate = SelectedUpgradedbowSTate / 10;
			if (_iCount == upgradeNo) {
				if (temp != 1) {
					// Reads the stored value again because the loop variable has already been
					// divided down.
					int tempdatasave = PlayerPrefs.GetInt (tempBow);
					if (_iCount == 1)
						tempdatasave += 1;
					else if (_iCount == 2)
						tempdatasave += 10;
					else if (_iCount == 3)
						tempdatasave += 100;
					else if (_iCount == 4)
						tempdatasave += 1000;
					PlayerPrefs.SetInt (tempBow, tempdatasave);
				}
			}
		}
		ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! Bow Upgraded Successfully");
		BowUpgradedUI ();
	}

	/// <summary>
	/// Turns on the model's attachment children for bought upgrades: the units digit maps to child
	/// 5, tens to child 4, hundreds to child 3 and thousands to child 2. Each model has four slots
	/// per world, so the same world offset as EnableSelectedBow3DModel picks the model.
	/// </summary>
	void BowUpgradedItemsShowIn3D(){

		int tempselectedBow = PlayerPrefs.GetInt (StaticVariables._sSelectedBow);
		int tempWorldSelected = StaticVariables._iSelectedWorld;
		var tempBowIndex = tempselectedBow + (tempWorldSelected - 1) * 4;

		_Bow3DModels [tempBowIndex-1].SetActive (true);
		string tempBow = StaticVariables._sUpgradedStateOfBow + StaticVariables._iSelectedWorld + "_"+  PlayerPrefs.GetInt (StaticVariables._sSelectedBow);
		int SelectedUpgradedbowSTate = PlayerPrefs.GetInt (tempBow);

		int _iCount = 0;

		while (SelectedUpgradedbowSTate > 0) {

			_iCount++;
			int temp = SelectedUpgradedbowSTate % 10;
			SelectedUpgradedbowSTate = SelectedUpgradedbowSTate / 10;

			if (temp == 1 && _iCount == 1) {
				_Bow3DModels [tempBowIndex-1].transform.GetChild(5).gameObject.SetActive(true);	
			}else if (temp == 1 && _iCount == 2) {
				_Bow3DModels [tempBowIndex-1].transform.GetChild(4).gameObject.SetActive(true);	

			} else if (temp == 1 && _iCount == 3) {
				_Bow3DModels [tempBowIndex-1].transform.GetChild(3).gameObject.SetActive(true);	

			} else if (temp == 1 && _iCount == 4) {
				_Bow3DModels [tempBowIndex-1].transform.GetChild(2).gameObject.SetActive(true);	
			}
		}
	}
	/// <summary>
	/// Hides every model first so only one is shown. The scale is captured before the model shrinks
	/// by 5 on each axis, and iTween grows it back to that scale over 0.25 s with easeOutBack,
	/// which gives a pop-in.
	/// </summary>
	void EnableSelectedBow3DModel(){
		DisableAllBowsAndArrows ();
		
		int tempselectedBow = PlayerPrefs.GetInt (StaticVariables._sSelectedBow);
		int tempWorldSelected = StaticVariables._iSelectedWorld;
		
		var tempBowIndex = tempselectedBow + (tempWorldSelected-1) * 4;
		tempBowIndex = tempBowIndex - 1;
		EnableParticle (true);
		_Bow3DModels[tempBowIndex].SetActive(true);
		Vector3 scale = _Bow3DModels[tempBowIndex].transform.localScale;
		_Bow3DModels[tempBowIndex].transform.localScale -= new Vector3 (5f, 5f, 5f);
		iTween.ScaleTo (_Bow3DModels [tempBowIndex], iTween.Hash ("scale", scale, "time",  0.25f,"easetype", iTween.EaseType.easeOutBack,"islocal",true));
	}

	/// <summary>
	/// The model index includes the world offset but the stats index does not: world 2, arrow 3
	/// shows model 6 with _ArrowUpgrades[2]. The arrowCost set here is what OnPurchaseArrow
	/// charges.
	/// </summary>
	void EnableSelectedArrow3DModel(){
		DisableAllBowsAndArrows ();
		EnableParticle (true);
		int arrowIndex = PlayerPrefs.GetInt (StaticVariables._sSelectedArrow);
		int tempWorldSelected = StaticVariables._iSelectedWorld;
		
		arrowIndex = arrowIndex + (tempWorldSelected-1) * 4;
		arrowIndex = arrowIndex - 1;
		Vector3 scale =  _Arrow3DModels[arrowIndex].transform.localScale;
		_Arrow3DModels[arrowIndex].transform.localScale -= new Vector3 (5f, 5f, 5f);
		_Arrow3DModels[arrowIndex].SetActive(true);
		iTween.ScaleTo (_Arrow3DModels [arrowIndex], iTween.Hash ("scale", scale, "time",  0.25f,"easetype", iTween.EaseType.easeOutBack,"islocal",true));

		arrowIndex = PlayerPrefs.GetInt (StaticVariables._sSelectedArrow)-1;
		fNormal = _ArrowUpgrades [arrowIndex].Normal;
		fFire = _ArrowUpgrades [arrowIndex].Fire;
		fLazer = _ArrowUpgrades [arrowIndex].Lazer;
		fFantansy = _ArrowUpgrades [arrowIndex].Fantasy;
		arrowCost = _ArrowUpgrades [arrowIndex].CostOfArrow;
		_ArrowUpdateBtnCostText.text = ""+arrowCost;

		Normal.fillAmount = fNormal;
		Fire.fillAmount = fFire;
		Lasor.fillAmount = fLazer;
		Fantasy.fillAmount = fFantansy;

	}

	/// <summary>
	/// Also hides the selection particle, so EnableSelectedBow3DModel and
	/// EnableSelectedArrow3DModel turn it back on after calling this.
	/// </summary>
	void DisableAllBowsAndArrows(){
		EnableParticle (false);
		for (int i = 0; i < _Bow3DModels.Length; i++) {
			_Bow3DModels [i].SetActive (false);
		}

		for (int j = 0; j < _Arrow3DModels.Length; j++) {
			_Arrow3DModels [j].SetActive (false);
		}

	}

	/// <summary>
	/// Compares with activeInHierarchy, which is false while a parent is inactive, so a call with
	/// true can still set the object's own flag then.
	/// </summary>
	void EnableParticle(bool isEnable){
		if(_SelectionParticle.activeInHierarchy == isEnable)
			return;
		
		_SelectionParticle.SetActive (isEnable);
	}

	/// <summary>
	/// Charges bowCost, then walks the ownership digits from the units end while counter counts
	/// down from 5, so the digits read are bow 4, then bow 3, then bow 2. At the selected bow's
	/// digit, if it is not yet 1, it adds 1, 10 or 100. Bow 1 has no branch because the 1000
	/// default already owns it. Example: 1000 and bow 3 give 1010.
	/// </summary>
	void OnPurchaseBow(){
		int coinCount = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
		if(coinCount < bowCost){
			OnButtonClick("CoinBuy");
			return;
		}
		coinCount = coinCount - bowCost;
		PlayerPrefs.SetInt(StaticVariables._sTotalCoins, coinCount);

		UpdateCoinAndArrowCount();

		ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! Bow Unlocked Successfully");
		int _PurchaseBow = PlayerPrefs.GetInt (StaticVariables._sSelectedBow);
		int tempWorldSelected = StaticVariables._iSelectedWorld;
		string ownershipKey = StaticVariables._sTotalUnlockedBowPerWorld+StaticVariables._iSelectedWorld;
		
		int BowPurchaseStateINT = PlayerPrefs.GetInt (ownershipKey);
		int counter = 5;
		bool foundBow = false;
		while (counter != _PurchaseBow && counter >= 0) {
			counter--;
			int digit = BowPurchaseStateINT % 10;
			BowPurchaseStateINT = BowPurchaseStateINT / 10;


			if (digit != 1 && counter == _PurchaseBow) {
				
				int newOwnershipState = PlayerPrefs.GetInt (ownershipKey);

				if (counter == 4) {

					newOwnershipState += 1;

				} else if (counter == 3) {

					newOwnershipState += 10;



				} else if (counter == 2) {

					newOwnershipState += 100;

				}
				PlayerPrefs.SetInt (ownershipKey, newOwnershipState);
			}
		}
		CheckForBowBuyOrEquipButton();
	}

	/// <summary>
	/// Reward callback for bow video ads; the button state it receives is not used.
	/// </summary>
	public void WatchToUnlockCallaback(eBUTTON_CALL_STATE _btn) {

		WatchTO_UnlockVideos ();

	}
	/// <summary>
	/// Bows 2, 3 and 4 need 3, 5 and 7 views. A view that finds the saved count below the target
	/// minus 1 only adds one to it. A view that finds the count at the target minus 1 unlocks the
	/// bow with the same digit walk as OnPurchaseBow. Example: for bow 3 the count reaches 4 after
	/// four views, and the fifth view unlocks it. Bow 1's target is 0, so any view takes the unlock
	/// path.
	/// </summary>
	public void WatchTO_UnlockVideos()
	{
		int _PurchaseBow = PlayerPrefs.GetInt (StaticVariables._sSelectedBow);
		int AdMaxCount = 0;
		switch (_PurchaseBow) {

		case 2:
			AdMaxCount = 3;
			break;
		case 3:
			AdMaxCount = 5;
			break;
		case 4:
			AdMaxCount = 7;
			break;
		}
		
		int AdCount;
			
			// Views count per world and apart from the arrow slot's.
			AdCount = PlayerPrefs.GetInt(StaticVariables._AdcountSave+"Bow"+StaticVariables._iSelectedWorld+_PurchaseBow);
			if (AdMaxCount - 1 > AdCount) {
				PlayerPrefs.SetInt (StaticVariables._AdcountSave+"Bow"+StaticVariables._iSelectedWorld+_PurchaseBow, AdCount+1);

				
			} else {
				
				string ownershipKey = StaticVariables._sTotalUnlockedBowPerWorld + StaticVariables._iSelectedWorld;
				
				int BowPurchaseStateINT = PlayerPrefs.GetInt (ownershipKey);
				int counter = 5;
				ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! Bow Unlocked Successfully");
				bool foundBow = false;
				while (counter != _PurchaseBow && counter >= 0) {
					counter--;
					int digit = BowPurchaseStateINT % 10;
					BowPurchaseStateINT = BowPurchaseStateINT / 10;
					
					
					if (digit != 1 && counter == _PurchaseBow) {
						
						int newOwnershipState = PlayerPrefs.GetInt (ownershipKey);
						
						if (counter == 4) {
							
							newOwnershipState += 1;
							
						} else if (counter == 3) {
							
							newOwnershipState += 10;
							
							
							
						} else if (counter == 2) {
							
							newOwnershipState += 100;
							
						}
						PlayerPrefs.SetInt (ownershipKey, newOwnershipState);
					}
				}
			}
			// Buttons and the remaining-views label are redrawn 0.2 s later.
			Invoke ("CheckForBowBuyOrEquipButton", 0.2f);
	
		
	}

	/// <summary>
	/// Uses the same digit walk as OnPurchaseBow but charges no coins.
	/// </summary>
	void OnFBLoginEnableBow(){
		
		int _PurchaseBow = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
		int tempWorldSelected = StaticVariables._iSelectedWorld;
		string ownershipKey = StaticVariables._sTotalUnlockedBowPerWorld+StaticVariables._iSelectedWorld;
		
		int BowPurchaseStateINT = PlayerPrefs.GetInt (ownershipKey);
		int counter = 5;
		bool foundBow = false;
		while(counter != _PurchaseBow && counter >=0)
		{
			counter--;
			int digit = BowPurchaseStateINT % 10;
			BowPurchaseStateINT = BowPurchaseStateINT / 10;
			
			if (digit != 1 && counter == _PurchaseBow) {
				
				int newOwnershipState = PlayerPrefs.GetInt (ownershipKey);
				if (counter == 4) {
					newOwnershipState += 1;
				} else if (counter == 3) {
					newOwnershipState += 10;
				} else if (counter == 2) {
					newOwnershipState += 100;
				}
				PlayerPrefs.SetInt (ownershipKey, newOwnershipState);
			}
		}
		CheckForBowBuyOrEquipButton();
	}

	/// <summary>
	/// Decodes ownership from the units digit with counter counting up, so the bow is 5 - counter:
	/// the units digit is bow 4 and the thousands digit is bow 1. An owned bow becomes the
	/// remembered selection, shows Equip, hides the buy, video and Facebook buttons, and enables
	/// every upgrade slot whose child 0 does not mark it bought. An unowned bow shows the buy and
	/// video buttons and covers the upgrade slots.
	/// </summary>
	void CheckForBowBuyOrEquipButton(){
		int _PurchaseBow = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
		int tempWorldSelected = StaticVariables._iSelectedWorld;
		string ownershipKey = StaticVariables._sTotalUnlockedBowPerWorld+StaticVariables._iSelectedWorld;
		
		int BowPurchaseStateINT = PlayerPrefs.GetInt (ownershipKey);
		int counter = 0;

		bool foundBow = false;
		while (BowPurchaseStateINT > 0) {
			counter++;
			int digit = BowPurchaseStateINT % 10;
			BowPurchaseStateINT = BowPurchaseStateINT / 10;
			if (digit == 1 && 5 - counter == _PurchaseBow) {
				foundBow = true;
			}
		}

		if(foundBow){
			previouslySeelctedBow = _PurchaseBow;
			EnablePlayButton ();
			_WatchVideo.SetActive (false);
			_FbConnect.SetActive (false);
			_BowBuyButton.SetActive(false);
			_BowEquipButton.SetActive(true);
			_BowUpgrade1.raycastTarget = true;
			_BowUpgrade2.raycastTarget = true;
			_BowUpgrade3.raycastTarget = true;
			_BowUpgrade4.raycastTarget = true;
			_BowUpgrade1.GetComponent<Button>().interactable = true;
			_BowUpgrade2.GetComponent<Button>().interactable = true;
			_BowUpgrade3.GetComponent<Button>().interactable = true;
			_BowUpgrade4.GetComponent<Button>().interactable = true;
			_BowUpgrade1.transform.GetChild (2).gameObject.SetActive (false);
			_BowUpgrade2.transform.GetChild (2).gameObject.SetActive (false);
			_BowUpgrade3.transform.GetChild (2).gameObject.SetActive (false);
			_BowUpgrade4.transform.GetChild (2).gameObject.SetActive (false);
			if(_BowUpgrade1.transform.GetChild (0).gameObject.activeInHierarchy){
				_BowUpgrade1.raycastTarget = false;
				_BowUpgrade1.GetComponent<Button>().interactable = false;
			}
			if(_BowUpgrade2.transform.GetChild (0).gameObject.activeInHierarchy){
				_BowUpgrade2.raycastTarget = false;
				_BowUpgrade2.GetComponent<Button>().interactable = false;
			}
			if(_BowUpgrade3.transform.GetChild (0).gameObject.activeInHierarchy){
				_BowUpgrade3.raycastTarget = false;
				_BowUpgrade3.GetComponent<Button>().interactable = false;
			}
			if(_BowUpgrade4.transform.GetChild (0).gameObject.activeInHierarchy){
				_BowUpgrade4.raycastTarget = false;
				_BowUpgrade4.GetComponent<Button>().interactable = false;
			}

		}
		else{
			EnablePlayButton ();

			if (StaticVariables._iSelectedWorld == 1 && _PurchaseBow == 2) {
				_BowBuyButton.SetActive(true);
				_WatchVideo.SetActive (true);
			}else if(StaticVariables._iSelectedWorld == 1 && _PurchaseBow == 3){
				_BowBuyButton.SetActive(true);
				_WatchVideo.SetActive (true);	
			} else {


				_WatchVideo.SetActive (true);
				_BowBuyButton.SetActive(true);
			}

			_BowEquipButton.SetActive(false);
			_BowUpgrade1.raycastTarget = false;
			_BowUpgrade2.raycastTarget = false;
			_BowUpgrade3.raycastTarget = false;
			_BowUpgrade4.raycastTarget = false;
			_BowUpgrade1.GetComponent<Button>().interactable = false;
			_BowUpgrade2.GetComponent<Button>().interactable = false;
			_BowUpgrade3.GetComponent<Button>().interactable = false;
			_BowUpgrade4.GetComponent<Button>().interactable = false;

			_BowUpgrade1.transform.GetChild (2).gameObject.SetActive (true);
			_BowUpgrade2.transform.GetChild (2).gameObject.SetActive (true);
			_BowUpgrade3.transform.GetChild (2).gameObject.SetActive (true);
			_BowUpgrade4.transform.GetChild (2).gameObject.SetActive (true);
		}


		int _PurchaseBow1 = PlayerPrefs.GetInt (StaticVariables._sSelectedBow);
		int AdMaxCount = 0;
		switch (_PurchaseBow1) {
			
		case 2:
			AdMaxCount = 3;
			break;
		case 3:
			AdMaxCount = 5;
			break;
		case 4:
			AdMaxCount = 7;
			break;
		}
		// Remaining views = target - saved count. Bow 1 has a target of 0, so the label shows 0
		// minus its count.
		mTAdCount.text = (AdMaxCount - PlayerPrefs.GetInt (StaticVariables._AdcountSave + "Bow" + StaticVariables._iSelectedWorld + _PurchaseBow1)).ToString ();

	}

	/// <summary>
	/// Redraws the buttons first and then the model; the model step also loads arrowCost and the
	/// stat bars.
	/// </summary>
	void OnArrowSelected(int selectedVal){

		if(selectedVal != 0)
			PlayerPrefs.SetInt(StaticVariables._sSelectedArrow, selectedVal);
		CheckForArrowEquipButton();
		EnableSelectedArrow3DModel();

	}

	/// <summary>
	/// Uses the same charge-then-digit-walk as OnPurchaseBow, on the arrow ownership key: the
	/// counter first reads arrow 4 from the units digit, and arrow 1 is owned by default.
	/// </summary>
	void OnPurchaseArrow(){
		int coinCount = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
		if(coinCount < arrowCost){
			OnButtonClick("CoinBuy");
			return;
		}
		ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! Arrow Unlocked Successfully");
		coinCount = coinCount - arrowCost;
		PlayerPrefs.SetInt(StaticVariables._sTotalCoins, coinCount);
		UpdateCoinAndArrowCount();

		int selectedArrow = PlayerPrefs.GetInt (StaticVariables._sSelectedArrow);
		int tempWorldSelected = StaticVariables._iSelectedWorld;
		string ownershipKey = StaticVariables._sTotalUnlockedArrowPerWorld+StaticVariables._iSelectedWorld;
		
		int arrowOwnershipDigits = PlayerPrefs.GetInt (ownershipKey);
		int counter = 5;
		bool foundArrow = false;
		while(counter != selectedArrow && counter >=0)
		{
			counter--;
			int digit = arrowOwnershipDigits % 10;
			arrowOwnershipDigits = arrowOwnershipDigits / 10;
			
			if (digit != 1 && counter == selectedArrow) {
				
				int newOwnershipState = PlayerPrefs.GetInt (ownershipKey);
				if (counter == 4) {
					newOwnershipState += 1;
				} else if (counter == 3) {
					newOwnershipState += 10;
				} else if (counter == 2) {
					newOwnershipState += 100;
				}
				
				PlayerPrefs.SetInt (ownershipKey, newOwnershipState);
			}
		}
		CheckForArrowEquipButton();
	}

	/// <summary>
	/// Decodes arrow ownership the same way as CheckForBowBuyOrEquipButton (arrow = 5 - counter)
	/// and switches between Equip and the buy and video buttons.
	/// </summary>
	void CheckForArrowEquipButton(){
		int selectedArrow = PlayerPrefs.GetInt(StaticVariables._sSelectedArrow);
		int tempWorldSelected = StaticVariables._iSelectedWorld;
		string ownershipKey = StaticVariables._sTotalUnlockedArrowPerWorld + StaticVariables._iSelectedWorld;
		
		int arrowOwnershipDigits = PlayerPrefs.GetInt (ownershipKey);
		int counter = 0;
		bool foundArrow = false;

		while (arrowOwnershipDigits > 0) {
			
			counter++;
			int digit = arrowOwnershipDigits % 10;
			arrowOwnershipDigits = arrowOwnershipDigits / 10;
			if (digit == 1 && 5 - counter == selectedArrow) {
				
				foundArrow = true;
			}
		}

		if(foundArrow){
			previouslySelectedArrow = selectedArrow;
			EnablePlayButton ();
			_ArrowBuyButton.SetActive(false);
			_ArrowEquipButton.SetActive(true);
			_WatchVideoBtn.SetActive (false);
		}
		else{
			EnablePlayButton ();
			_ArrowBuyButton.SetActive(true);
			_ArrowEquipButton.SetActive(false);
			_WatchVideoBtn.SetActive (true);
		}

		int adArrow = PlayerPrefs.GetInt (StaticVariables._sSelectedArrow);
		int AdMaxCount = 0;
		switch (adArrow) {
			
		case 2:
			AdMaxCount = 3;
			break;
		case 3:
			AdMaxCount = 5;
			break;
		case 4:
			AdMaxCount = 7;
			break;
		}
		
		// Remaining views for the selected arrow in this world; the arrow view counts are kept
		// under keys separate from the bow ones.
		AdCount_Arrow.text = (AdMaxCount - PlayerPrefs.GetInt (StaticVariables._AdcountSave + "Arrow" + StaticVariables._iSelectedWorld + adArrow)).ToString ();
	}
	/// <summary>
	/// The arrow counterpart of WatchTO_UnlockVideos: arrows 2, 3 and 4 need 3, 5 and 7 views. The
	/// last view unlocks the arrow with the descending digit walk, and the buttons are redrawn 0.2
	/// s later.
	/// </summary>
	public void WatchAddFOrArrow(eBUTTON_CALL_STATE mState) {
		int selectedArrow = PlayerPrefs.GetInt (StaticVariables._sSelectedArrow);
		int AdMaxCount = 0;
		switch (selectedArrow) {
			
		case 2:
			AdMaxCount = 3;
			break;
		case 3:
			AdMaxCount = 5;
			break;
		case 4:
			AdMaxCount = 7;
			break;
		}
		int AdCount = PlayerPrefs.GetInt(StaticVariables._AdcountSave+"Arrow"+StaticVariables._iSelectedWorld+selectedArrow);
		if (AdMaxCount - 1 > AdCount) {
			PlayerPrefs.SetInt (StaticVariables._AdcountSave+"Arrow"+StaticVariables._iSelectedWorld+selectedArrow, AdCount+1);
			
			
		} else {
			
			string ownershipKey = StaticVariables._sTotalUnlockedArrowPerWorld + StaticVariables._iSelectedWorld;
			
			int arrowOwnershipDigits = PlayerPrefs.GetInt (ownershipKey);
			int counter = 5;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! Arrow Unlocked Successfully");
			bool foundArrow = false;
			while (counter != selectedArrow && counter >= 0) {
				counter--;
				int digit = arrowOwnershipDigits % 10;
				arrowOwnershipDigits = arrowOwnershipDigits / 10;
				
				
				if (digit != 1 && counter == selectedArrow) {
					
					int newOwnershipState = PlayerPrefs.GetInt (ownershipKey);
					
					if (counter == 4) {
						
						newOwnershipState += 1;
						
					} else if (counter == 3) {
						
						newOwnershipState += 10;
						
						
						
					} else if (counter == 2) {
						
						newOwnershipState += 100;
						
					}
					PlayerPrefs.SetInt (ownershipKey, newOwnershipState);
				}
			}
			
		}
		Invoke ("CheckForArrowEquipButton", 0.2f);
	}

	/// <summary>
	/// The popup's entry animation is given e_MENU_STATE.NoArrows, the state whose case handles its
	/// OK button.
	/// </summary>
	void OnButtonclickPlayInArrowOrBowSelection(){

		_NoArrowsPopUP.SetActive(true);
		StartCoroutine (_NoArrowsPopUP.GetComponent<MenuPopUpEffects> ().OnEntryAnimation (e_MENU_STATE.NoArrows));
		
	}

	/// <summary>
	/// Sets the state back to BowArrowSelection directly, so the bow screen's buttons work again
	/// without an entry animation.
	/// </summary>
	void CloseNoArrowPopUp(){
		StartCoroutine (_NoArrowsPopUP.GetComponent<MenuPopUpEffects> ().OnExitAnimation ());
		StaticVariables.mMenuState = e_MENU_STATE.BowArrowSelection;
	}


	#region UI_UPDATION

	/// <summary>
	/// Reads coins and arrows again from PlayerPrefs and writes them to both the bow screen and
	/// world screen texts, then recomputes the star total.
	/// </summary>
	public void UpdateCoinAndArrowCount(){
		
		int _iCoinCount = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
		int _iArrowCount = PlayerPrefs.GetInt(StaticVariables._sTotalArrows);
		_coinCount.text = ""+_iCoinCount;
		_ArrowCount.text = ""+_iArrowCount;
		_CoinCountWorld.text = ""+_iCoinCount;
		UpdateTotalStarsCount();
	}

	/// <summary>
	/// Adds up every world's per-level star keys, which is worlds × levels PlayerPrefs reads on
	/// each call, and stores the total under _sTotalStarsInGame.
	/// </summary>
	void UpdateTotalStarsCount(){
		int _iTotalStarCount = 0;
		string starsKey = "";
		for(int i=1; i<=StaticVariables._iTotalWorlds; i++){
			for(int j=1; j<=StaticVariables._iTotalLevels; j++){
				starsKey = StaticVariables._sStarsForLevels + i + "_" + j;
				_iTotalStarCount += PlayerPrefs.GetInt(starsKey);
			}
		}
		
		PlayerPrefs.SetInt(StaticVariables._sTotalStarsInGame, _iTotalStarCount);
		_StarCount.text = "" + _iTotalStarCount;
	}
	#endregion
	/// <summary>
	/// Arrows are available when the saved total is above 0 or the free-time flag equals 1.
	/// </summary>
	private bool CheckForArrowAvaliable(){
		
		int _iAvailableArrows = PlayerPrefs.GetInt(StaticVariables._sTotalArrows);
		if(_iAvailableArrows > 0)
			return true;
		
		if(PlayerPrefs.GetInt(StaticVariables._ArrowFreeTimeAva) == 1)
				return true;

		return false;
	}
	/// <summary>
	/// Uses the same decoding as CheckForArrowEquipButton but only returns whether the selected
	/// arrow is owned in this world.
	/// </summary>
	private bool CheckForSelectedArrowPurchased(){
		int _Arrow = PlayerPrefs.GetInt (StaticVariables._sSelectedArrow);
		int tempWorldSelected = StaticVariables._iSelectedWorld;
		string ownershipKey = StaticVariables._sTotalUnlockedArrowPerWorld + StaticVariables._iSelectedWorld;
		
		int arrowOwnershipDigits = PlayerPrefs.GetInt (ownershipKey);
		int counter = 0;
		bool foundArrow = false;
		while (arrowOwnershipDigits > 0) {
			
			counter++;
			int digit = arrowOwnershipDigits % 10;
			arrowOwnershipDigits = arrowOwnershipDigits / 10;
			
			if (digit == 1 && 5 - counter == _Arrow) {
				
				foundArrow = true;
			}
		}
		return foundArrow;
	}
	/// <summary>
	/// Uses the bow decoding from CheckForBowBuyOrEquipButton, returning whether the selected bow
	/// is owned in this world.
	/// </summary>
	private bool CheckForSelectedBowPurchased(){
		int _PurchaseBow = PlayerPrefs.GetInt (StaticVariables._sSelectedBow);
		int tempWorldSelected = StaticVariables._iSelectedWorld;
		string ownershipKey = StaticVariables._sTotalUnlockedBowPerWorld + StaticVariables._iSelectedWorld;
		
		int BowPurchaseStateINT = PlayerPrefs.GetInt (ownershipKey);
		int counter = 0;
		bool foundBow = false;
		while (BowPurchaseStateINT > 0) {
			
			
			counter++;
			int digit = BowPurchaseStateINT % 10;
			BowPurchaseStateINT = BowPurchaseStateINT / 10;
			
			if (digit == 1 && 5 - counter == _PurchaseBow) {
				
				foundBow = true;
			}
		}
		return foundBow;
	}
	/// <summary>
	/// Clears the selection indicator every time. With no arrows available, the play button is
	/// dimmed to alpha 0.65 and stops receiving raycasts.
	/// </summary>
	public void EnablePlayButton(){
			_BowArrowSelectionIndicator.text = "";

		if (!CheckForArrowAvaliable()) {
			_BowArrowPlayButton.raycastTarget = false;
			_BowArrowPlayButton.color = new Color (1f, 1f, 1f, 0.65f);

		}else{

			_BowArrowPlayButton.raycastTarget = true;
			_BowArrowPlayButton.color = new Color (1f, 1f, 1f, 1f);
		}
	}


	/// <summary>
	/// Steps through arrows 1 to 4 by sending an "ArrowN" click, so it only works while the bow and
	/// arrow screen's state is active; at either end it changes nothing.
	/// </summary>
	public void ArrowNextPrevClick(string _btn){

		int tempArrowSelect = PlayerPrefs.GetInt(StaticVariables._sSelectedArrow);
		string tempArrowSelectStr = "Arrow";
		if(_btn == "ArrowNext" && tempArrowSelect <= 3 ){
			tempArrowSelect++;
			tempArrowSelectStr = tempArrowSelectStr + "" + tempArrowSelect;
			OnButtonClick(tempArrowSelectStr);
			
		}else if(_btn == "ArrowPrev" && tempArrowSelect > 1 ){
			tempArrowSelect--;
			tempArrowSelectStr = tempArrowSelectStr + "" + tempArrowSelect;
			OnButtonClick(tempArrowSelectStr);
		}
		CheckForArrowNextPrevButtonVisibility();
	}
	
	/// <summary>
	/// Steps through bows the same way, sending "BowN" clicks to OnButtonClick.
	/// </summary>
	public void BowNextPrevClick(string _btn){
		int tempBowSelect = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
		string tempBowSelectStr = "Bow";
		if(_btn == "BowNext" && tempBowSelect <= 3 ){
			tempBowSelect++;
			tempBowSelectStr = tempBowSelectStr + "" + tempBowSelect;
			OnButtonClick(tempBowSelectStr);

		}else if(_btn == "BowPrev" && tempBowSelect > 1 ){
			tempBowSelect--;
			tempBowSelectStr = tempBowSelectStr + "" + tempBowSelect;
			OnButtonClick(tempBowSelectStr);
		}
		CheckForBowNextPrevButtonVisibility();
	}

	/// <summary>
	/// Bow 1 hides the previous button, bow 4 hides the next button, and any other value shows
	/// both.
	/// </summary>
	void CheckForBowNextPrevButtonVisibility(){
		int tempBowSelect = PlayerPrefs.GetInt(StaticVariables._sSelectedBow);
		
		if(tempBowSelect == 1){
			_PrevBowBtn.SetActive(false);
			_NextBowBtn.SetActive(true);
		}else if(tempBowSelect == 4){
			_PrevBowBtn.SetActive(true);
			_NextBowBtn.SetActive(false);
		}else{
			_PrevBowBtn.SetActive(true);
			_NextBowBtn.SetActive(true);
		}
	}

	void CheckForArrowNextPrevButtonVisibility()
	{
		int tempArrowSelect = PlayerPrefs.GetInt(StaticVariables._sSelectedArrow);
		if(tempArrowSelect == 1){
			_NextArrowBtn.SetActive(true);
			_PrevArrowBtn.SetActive(false);
		}else if(tempArrowSelect == 4){
			_PrevArrowBtn.SetActive(true);
			_NextArrowBtn.SetActive(false);
		}else{
			_PrevArrowBtn.SetActive(true);
			_NextArrowBtn.SetActive(true);
		}
	}
}
