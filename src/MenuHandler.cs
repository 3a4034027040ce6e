/*
 * Runs the main menu scene of an archery game. It seeds default progress in PlayerPrefs, opens and
 * closes the menu panels, routes the button names it receives, and applies purchase, reward and
 * cloud-save results. Navigation runs through the static StaticVariables.mMenuState: OnButtonClick
 * switches on it to decide what a button name means. Most transitions first set it to None, then
 * use delayed Invoke calls so a close animation runs before the next panel's entry animation.
 * Progress lives in per-world PlayerPrefs keys, including four-digit unlock codes for bows and
 * arrows, which the seeding, unlock, visibility and cloud-merge methods all share. Awake must seed
 * those keys before Start reads them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// Many steps are scheduled with Invoke using the method name as a string. Renaming any Invoke
/// target (CloseMenuPage, ShowStorePage, onPlayButtonClick, CheckSignin, ratebuttonDisable and the
/// others) stops that step from running without any compile error.
/// </summary>
public class MenuHandler : MonoBehaviour {

    /// <summary>
    /// Labels on the offer panel. ShowOfferPage fills the old price, the new price and the offer
    /// text each time the panel opens.
    /// </summary>
    public Text txt_OldCost;
    public Text txt_newCost;
    public Text txt_OfferContent;
    /// <summary>
    /// Set while this component is enabled and cleared when it is disabled, so other scripts
    /// reading MenuHandler.Instance get null whenever the menu object is inactive.
    /// </summary>
    public static MenuHandler Instance;
    public GameObject _SignInBtn;
    public Sprite[] _SignInSpr;
    public GameObject _DailyBonusBtn;
    public GameObject _PromoCodeButton;
    public GameObject _UnlockLevelsBtn;
    public GameObject _UnlockBowsBtn;
    public GameObject _UnlockArrowsBtn;
    public GameObject _UnlockLevelsBowsArrowsBtn;
    [HideInInspector]
    public bool isShowCloudDataPopUp = false;
    //Stores
    public Text _CoinInShop;
    /// <summary>
    /// Set true by FadeOutInStart only when the one-time bonus was already taken and the daily
    /// bonus is already claimed.
    /// </summary>
    public bool isShowDiscount = false;
    //Panels
    public GameObject _MenuUI;
    public GameObject _StoreUI;
    public GameObject _SettingsUI;
    public GameObject _ShopUI;
    public GameObject _ExitUI;
    public GameObject _RateUI,_RateUI2;
    public GameObject _FadeCanvas;
    public GameObject _DailyBonusUI;
    public GameObject _OneTimeBonusUI;
    public GameObject _CloudDataUI;
    public GameObject _OfferUI;
    public GameObject _RateButton;

    /// <summary>
    /// OnEnable runs before Start, so Instance is already assigned when Start's delayed calls and
    /// the external handlers' callbacks arrive.
    /// </summary>
    void OnEnable()
    {
        Instance = this;
    }

    void OnDisable()
    {
        Instance = null;
    }

    //Methods---------------------------------------------------------

    void Awake()
    {
        // Seeding runs in Awake, not Start. This guarantees that the world, level, bow and arrow
        // keys exist before Start's CheckForBuyButtonVisibilities reads them.
        SetDataInStart();
    }

    void Start()
    {
        Debug.Log("DEvice LAng :" + Application.systemLanguage);
        // Entering the menu resets the shared navigation state. Because OnButtonClick has no case
        // for None, button presses are ignored until something sets a panel state.
        StaticVariables.b_IsShowWorldSelectionInStart = true;
         StaticVariables.mMenuState = e_MENU_STATE.None;
        StaticVariables.mCurrentScene = e_SCENE_STATE.Menu;
        // The zombie freeze power-up starts at 3 only when its key is missing, so an existing
        // count, including 0, is kept.
        if (!PlayerPrefs.HasKey(StaticVariables._sZombieFreezePowerUp))
        {
            PlayerPrefs.SetInt(StaticVariables._sZombieFreezePowerUp, 3);
        }
        // FadeOutInStart decides which panel appears first: the one-time bonus or the menu. The
        // calls after it refresh the coin label, the buy buttons and the rate button from stored
        // values.
        FadeOutInStart();
        UpdateCoinCount();
        CheckForDailyBonusButton();
        CheckForBuyButtonVisibilities();
        SetButtonCostInStart();
        ratebuttonDisable();
        ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.Menu);
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ShowGPlus);
        // The sign-in check waits 0.25 seconds before it reads the sign-in state.
        Invoke("CheckSignin", 0.25f);    
    }
    
    void CheckForPopmocodeButton()
    {
    }

    /// <summary>
    /// Sets the sign-in button's label to "Sign In". The label is the Text component on the first
    /// child of _SignInBtn, the same one CheckSignin writes.
    /// </summary>
    public void ChangeToSignOut()
    {
        _SignInBtn.transform.GetChild(0).GetComponent<Text>().text = "Sign In";
    }

    /// <summary>
    /// Shows "Sign In" or "Sign Out" on the button depending on what PlayGameServicesHandler
    /// reports at the moment of the call. The label does not change later unless this method or
    /// ChangeToSignOut runs again.
    /// </summary>
    public void CheckSignin()
    {
        if (!PlayGameServicesHandler.Instance.IsSignedIn())
        {
            _SignInBtn.transform.GetChild(0).GetComponent<Text>().text = "Sign In";
        }
        else
        {
            _SignInBtn.transform.GetChild(0).GetComponent<Text>().text = "Sign Out";
        }
    }

    /// <summary>
    /// Writes default values only for keys that are missing, so it never overwrites saved progress.
    /// The defaults are: one unlocked world, bow 1 and arrow 1 selected, and, for each world, one
    /// unlocked level, zero stars per level, four upgrade slots and first-item-only unlock codes.
    /// </summary>
    void SetDataInStart()
    {
        if (!PlayerPrefs.HasKey(StaticVariables._sUnlockedWorldCount))
        {
            PlayerPrefs.SetInt(StaticVariables._sUnlockedWorldCount, 1);
        }
        if (!PlayerPrefs.HasKey(StaticVariables._sSelectedBow))
        {
            PlayerPrefs.SetInt(StaticVariables._sSelectedBow, 1);
        }
        if (!PlayerPrefs.HasKey(StaticVariables._sSelectedArrow))
        {
            PlayerPrefs.SetInt(StaticVariables._sSelectedArrow, 1);
        }

        // Worlds and levels are numbered from 1, and the world number is appended straight onto
        // each key prefix.
        for (int _iWorld = 1; _iWorld <= StaticVariables._iTotalWorlds; _iWorld++)
        {
            string _sLevelsUnlockedKey = StaticVariables._sLevelsUnlockedInWorld + _iWorld;
            if (!PlayerPrefs.HasKey(_sLevelsUnlockedKey))
            {
                PlayerPrefs.SetInt(_sLevelsUnlockedKey, 1);
            }
            string _sLevelStarsKey = StaticVariables._sStarsForLevels + _iWorld;
            for (int _iLevel = 1; _iLevel <= StaticVariables._iTotalLevels; _iLevel++)
            {
                // Star keys take the form prefix + world + "_" + level. For example, world 2,
                // level 5 gives the prefix followed by "2_5". SetDataFromCloud builds the same
                // keys.
                _sLevelStarsKey = StaticVariables._sStarsForLevels + _iWorld + "_" + _iLevel;
                if (!PlayerPrefs.HasKey(_sLevelStarsKey))
                {
                    PlayerPrefs.SetInt(_sLevelStarsKey, 0);
                }
            }
            // Each world has four upgrade slots, seeded with 10000. SetDataFromCloud uses the same
            // 10000 as its default when it compares values.
            for (int _iUpgradeIndex = 1; _iUpgradeIndex <= 4; _iUpgradeIndex++)
            {
                string _sUpgradeKey = StaticVariables._sUpgradedStateOfBow + _iWorld + "_" + _iUpgradeIndex;
                if (!PlayerPrefs.HasKey(_sUpgradeKey))
                {
                    PlayerPrefs.SetInt(_sUpgradeKey, 10000);
                }
            }

            // The value 1111 marks all four bows as unlocked; CheckForBuyButtonVisibilities tests
            // for exactly that value.
            string _sBowsUnlockedKey = StaticVariables._sTotalUnlockedBowPerWorld + _iWorld;
            if (!PlayerPrefs.HasKey(_sBowsUnlockedKey))
            {
                PlayerPrefs.SetInt(_sBowsUnlockedKey, 1000);//one digit per bow in the world, in the order listed in the world scene; 1000 means only the first bow is unlocked.
            }

            string _sArrowsUnlockedKey = StaticVariables._sTotalUnlockedArrowPerWorld + _iWorld;
            if (!PlayerPrefs.HasKey(_sArrowsUnlockedKey))
            {
                PlayerPrefs.SetInt(_sArrowsUnlockedKey, 1000);//one digit per arrow in the world, in the order listed in the world scene; 1000 means only the first arrow is unlocked.
            }
        }
    }
    /// <summary>
    /// Buy-button ids: 0 is levels, 1 is bows, 2 is arrows and 3 is everything. ShowOfferPage
    /// reuses id 3 for the old price.
    /// </summary>
    void SetButtonCostInStart()
    {
        _UnlockArrowsBtn.transform.GetChild(0).GetComponent<Text>().text = ExternalInterfaceHandler.Instance.getStringForBuyButtons(buttonId: 2);
        _UnlockBowsBtn.transform.GetChild(0).GetComponent<Text>().text = ExternalInterfaceHandler.Instance.getStringForBuyButtons(buttonId: 1);
        _UnlockLevelsBtn.transform.GetChild(0).GetComponent<Text>().text = ExternalInterfaceHandler.Instance.getStringForBuyButtons(buttonId: 0);
        _UnlockLevelsBowsArrowsBtn.transform.GetChild(0).GetComponent<Text>().text = ExternalInterfaceHandler.Instance.getStringForBuyButtons(buttonId: 3);
        
    }

    /// <summary>
    /// Counts the worlds where levels, bows and arrows are each fully unlocked. For each category
    /// that is complete in every world, it stores a flag and hides that buy button. For example,
    /// with 3 worlds and arrow codes 1111, 1111 and 1000, the arrow count is 2, so the arrow button
    /// stays visible. This method only sets flags to 1 and only hides buttons; it never clears a
    /// flag or shows a button again.
    /// </summary>
    void CheckForBuyButtonVisibilities()
    {
        int _iLevelCount = 0, _iArrowCount = 0, _iBowCount = 0;
        for (int _iWorld = 1; _iWorld <= StaticVariables._iTotalWorlds; _iWorld++)
        {
            string _sLevelsKey = StaticVariables._sLevelsUnlockedInWorld + _iWorld;
            // A world counts as done only when its unlocked-level count equals _iTotalLevels
            // exactly.
            if (PlayerPrefs.GetInt(_sLevelsKey) == StaticVariables._iTotalLevels)
            {
                _iLevelCount++;
            }
            string _sBowsKey = StaticVariables._sTotalUnlockedBowPerWorld + _iWorld;
            if (PlayerPrefs.GetInt(_sBowsKey) == 1111)
            {
                _iBowCount++;
            }
            string _sArrowsKey = StaticVariables._sTotalUnlockedArrowPerWorld + _iWorld;
            if (PlayerPrefs.GetInt(_sArrowsKey) == 1111)
            {
                _iArrowCount++;
            }
        }

        if (_iArrowCount == StaticVariables._iTotalWorlds)
        {
            PlayerPrefs.SetInt(StaticVariables.b_IsAllArrowsUnlocked, 1);
            _UnlockArrowsBtn.SetActive(false);
        }
        if (_iBowCount == StaticVariables._iTotalWorlds)
        {
            PlayerPrefs.SetInt(StaticVariables.b_IsAllBowsUnlocked, 1);
            _UnlockBowsBtn.SetActive(false);
        }
        if (_iLevelCount == StaticVariables._iTotalWorlds)
        {
            PlayerPrefs.SetInt(StaticVariables.b_IsAllLevelsUnlocked, 1);
            _UnlockLevelsBtn.SetActive(false);
        }
        // The combined button hides only when all three counts are complete in the same call.
        if ((_iArrowCount == StaticVariables._iTotalWorlds) && (_iBowCount == StaticVariables._iTotalWorlds) && (_iLevelCount == StaticVariables._iTotalWorlds))
        {
            PlayerPrefs.SetInt(StaticVariables.b_IsAllBowsArrowsevelsUnlocked, 1);
            _UnlockLevelsBowsArrowsBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Marks every level of every world as unlocked and sets the unlocked world count to the total.
    /// It then re-runs the visibility check so the bought button disappears right away.
    /// </summary>
    void UnlockAllLevels()
    {
        for (int _iWorld = 1; _iWorld <= StaticVariables._iTotalWorlds; _iWorld++)
        {
            string _sTempKey = StaticVariables._sLevelsUnlockedInWorld + _iWorld;
            PlayerPrefs.SetInt(_sTempKey, StaticVariables._iTotalLevels);
        }
        PlayerPrefs.SetInt(StaticVariables._sUnlockedWorldCount, StaticVariables._iTotalWorlds);

        CheckForBuyButtonVisibilities();
    }

    /// <summary>
    /// Writes 1111 for every world's arrow code, then refreshes the buy buttons.
    /// </summary>
    public void UnlockAllArrows()
    {
        for (int _iWorld = 1; _iWorld <= StaticVariables._iTotalWorlds; _iWorld++)
        {
            string _sTempKey = StaticVariables._sTotalUnlockedArrowPerWorld + _iWorld;
            PlayerPrefs.SetInt(_sTempKey, 1111);
        }
        CheckForBuyButtonVisibilities();
    }
    /// <summary>
    /// Writes 1111 for every world's bow code, then refreshes the buy buttons.
    /// </summary>
    public void UnlockAllBows()
    {
        for (int _iWorld = 1; _iWorld <= StaticVariables._iTotalWorlds; _iWorld++)
        {
            string _sTempKey = StaticVariables._sTotalUnlockedBowPerWorld + _iWorld;
            PlayerPrefs.SetInt(_sTempKey, 1111);
        }
        CheckForBuyButtonVisibilities();
    }

    /// <summary>
    /// Hides the daily bonus button without any check. ShowMenuPage opens the daily bonus panel on
    /// its own when the claimed flag reads 0.
    /// </summary>
    public void CheckForDailyBonusButton()
    {
        _DailyBonusBtn.SetActive(false);
    }

    /// <summary>
    /// A missing coin key reads as 0, so the label shows "0" on first launch.
    /// </summary>
    public void UpdateCoinCount()
    {
        _CoinInShop.text = "" + PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
    }

    /// <summary>
    /// Receives a button name from the UI and acts on it according to the current panel state. The
    /// same name can mean different things in different states; for example, "Back" is handled only
    /// in the Store, Settings, DailyBonus and OneTimeBonus cases.
    /// </summary>
    public void OnButtonClick(string _btnName)
    {
        // "MoreGames" and "ExitAd" are checked before the state switch, so they are handled in any
        // state, including None.
        if (_btnName == "MoreGames")
        {
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
            return;
        }

        if (_btnName == "ExitAd")
        {
            return;
        }
        // In states with no case here, such as None, every other button name is ignored.
        switch (StaticVariables.mMenuState)
        {
            case e_MENU_STATE.Menu: 
                    if (_btnName == "Play")
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        StaticVariables._SceneToLoad = "LevelSelection";
                        // Setting the state to None before the delayed call makes extra presses
                        // during the delay fall through without effect. This prevents the same
                        // transition from being scheduled twice.
                        StaticVariables.mMenuState = e_MENU_STATE.None;
                        Invoke("onPlayButtonClick", 0.25f);
                    }
                    else if (_btnName == "Store")
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        StaticVariables.mMenuState = e_MENU_STATE.None;
                        // The 0.35-second close is timed to start before the 1-second open of the
                        // next panel, so the menu leaves before the Store enters.
                        Invoke("CloseMenuPage", 0.35f);
                        Invoke("ShowStorePage", 1f);
                    }
                    else if (_btnName == "Settings")
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        StaticVariables.mMenuState = e_MENU_STATE.None;
                        Invoke("CloseMenuPage", 0.35f);
                        Invoke("ShowSettingsPage", 1f);
                    }
                    else if (_btnName == StaticVariables._backButtonString)
                    {
                        SoundManager.Instance.PlayBtnEffects();
                    }
                    else if (_btnName == "DailyBonus")
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        StaticVariables.mMenuState = e_MENU_STATE.None;                        
                        // The daily bonus panel opens over the menu without closing it.
                        Invoke("ShowDailyBonusPage", 0.35f);                        
                    }
                    else if (_btnName == "SignIn")
                    {
                        ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SignIn, 0);
                    }
                    else if (_btnName == "Achievements")
                    {
                        ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.ShowAchievement, 0);
                    }
                    else if (_btnName == "Leaderboard")
                    {
                        ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.ShowLeaderboard, 0);
                    }
                    else if (_btnName == "CloudSave")
                    {
                        OncloudSaveButtonClick();
                    }
                    else if (_btnName == "Offer")
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        StaticVariables.mMenuState = e_MENU_STATE.None;
                        // The offer panel receives its own current content text, so the text is
                        // kept as it is.
                        StartCoroutine(ShowOfferPage(txt_OfferContent.text, 0.35f));
                    }
                    else if (_btnName == "coin")
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        ShowShopPage();
                    }
                    else if (_btnName == "watch")
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        // AddFreecoins is handed to the external handler as the callback for a
                        // finished coin video. Coins are added only if that handler calls back.
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, AddFreecoins);
                    }else if (_btnName=="Rate")
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        ShowRatePage();
                    }
                    else if(_btnName== "CloseDiscount")
                    {
                        CloseOfferPage();
                    }
                    else if (_btnName =="Discount")
                    {
                        // The Discount purchase shares InAppCallBack with the full unlock. The
                        // offer panel closes after 0.5 seconds whether or not the purchase
                        // completes.
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.Discount, InAppCallBack);
                        Invoke("CloseOfferPage", 0.5f);
                        
                    }
                    break;
            case e_MENU_STATE.Store: 
                    // Both "Back" and the shared back-button string return from the Store, closing
                    // it at 0.35 seconds and showing the menu at 1 second.
                    if (_btnName == "Back"|| _btnName == StaticVariables._backButtonString)
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        StaticVariables.mMenuState = e_MENU_STATE.None;
                        Invoke("CloseStorePage", 0.35f);
                        Invoke("ShowMenuPage", 1f);
                    }
                    else if (_btnName == "CoinShop")
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        StaticVariables.mMenuState = e_MENU_STATE.None;
                        // ShowShopPage copies mMenuState into mPreviousState when it runs. That
                        // copy is what CloseShopPage later uses to pick the page to reopen.
                        Invoke("ShowShopPage", 0.35f);
                    }
                    else if (_btnName == "AllArrows")
                    {
                        // Each purchase button passes InAppCallBack. The unlock runs only when the
                        // external handler reports the bought item back.
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllArrows, InAppCallBack);
                    }
                    else if (_btnName == "AllBows")
                    {
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllBows, InAppCallBack);
                    }
                    else if (_btnName == "AllLevels")
                    {
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels, InAppCallBack);
                    }
                    else if (_btnName == "UnlockAll")
                    {
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevelsAndBows, InAppCallBack);
                    }
                    else if (_btnName == "watch")
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, AddFreecoins);
                    }
                    break;
            case e_MENU_STATE.Settings:
                    if (_btnName == "Back"|| _btnName == StaticVariables._backButtonString)
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        StaticVariables.mMenuState = e_MENU_STATE.None;
                        Invoke("CloseSettingsPage", 0.35f);
                        Invoke("ShowMenuPage", 1f);
                    }
                    else if (_btnName == "Sound")
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        SoundManager.Instance.OnSoundButtonClick();
                    }
                    else if (_btnName == "PromoCode")
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.PromoCode);
                    }
                    else if (_btnName == "coin")
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        ShowShopPage();
                    }
                    else if (_btnName == "intro")
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        StaticVariables._SceneToLoad = "Introduction";
                        // Records the target scene in StaticVariables, then switches to
                        // LoadingScene rather than loading Introduction directly.
                        UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
                    }else if (_btnName == "watch")
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, AddFreecoins);
                    }
                    break;
            case e_MENU_STATE.Exit:
                    // "PlayOn" or the back-button string dismisses the exit prompt. "Exit" quits
                    // the application after 0.35 seconds.
                    if (_btnName == "PlayOn"|| _btnName == StaticVariables._backButtonString)
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        StaticVariables.mMenuState = e_MENU_STATE.None;
                        Invoke("CloseExitPage", 0.35f);
                    }
                    else if (_btnName == "Exit")
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        StaticVariables.mMenuState = e_MENU_STATE.None;
                        Invoke("OnExitClick", 0.35f);
                    }
                    else if (_btnName == "FeedBack")
                    {
                    }
                    else if (_btnName == "AdsOnExit")
                    {
                      
                    }
                    break;
            case e_MENU_STATE.Shop:
                    if (_btnName == "Close" || _btnName == StaticVariables._backButtonString)
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        StaticVariables.mMenuState = e_MENU_STATE.None;
                        Invoke("CloseShopPage", 0.35f);
                    }
                    break;
            case e_MENU_STATE.DailyBonus:
                    // Unlike the other panels, the daily bonus panel closes only on "Back", not on
                    // the back-button string.
                    if (_btnName == "Back" )
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        StaticVariables.mMenuState = e_MENU_STATE.None;
                        Invoke("CloseDailyBonusPage", 0.35f);
                    }
                    break;
            case e_MENU_STATE.OneTimeBonus:
                    if (_btnName == "Back" || _btnName == StaticVariables._backButtonString)
                    {
                        SoundManager.Instance.PlayBtnEffects();
                        StaticVariables.mMenuState = e_MENU_STATE.None;
                        Invoke("CloseOneTimeBonus", 0.35f);
                    }
                    break;
            case e_MENU_STATE.CloudData:
                    // "Yes" closes the cloud prompt and calls OncloudSaveButtonClick after 0.5
                    // seconds. "No" or back only closes the prompt; both return the state to Menu.
                    if (_btnName == "Yes")
                    {
                        CloseCloudData();
                        Invoke("OncloudSaveButtonClick",0.5f);
                    }
                    else if (_btnName == "No" || _btnName == StaticVariables._backButtonString)
                    {
                        CloseCloudData();
                    }
                    break;
            case e_MENU_STATE.Offer:
                print("calling");
                // "Claim" hands the purchase to the InAppOffers component on this same GameObject.
                if (_btnName == "Claim")
                {
                    OnOfferClaim();
                }
                else if (_btnName == "Close")
                {
                    CloseOfferPage();
                }
                break;
            // Rating takes two steps: "rate1" swaps the first rate panel for the second, and
            // "rate2" opens the rating through the external handler. "close" dismisses both
            // panels.
            case e_MENU_STATE.Rate:
                if (_btnName == "rate1")
                {
                    CloseRatePage();
                    Showrate2();
                }
                if (_btnName == "close")
                {
                    CloseRatePage();
                    closerate2();

                }

                if (_btnName == "rate2")
                {

                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.Rate);
                        // The rate button is re-checked one second later so that AdsManager has
                        // time to update IsRated.
                        Invoke("ratebuttonDisable", 1f);
                        closerate2();
                }
                else if (_btnName == "No")
                {
                    closerate2();
                }
                break;


        }
    }
    /// <summary>
    /// Shows the rate button while AdsManager reports the game as not rated, and hides it once
    /// rated.
    /// </summary>
    public void ratebuttonDisable() {

        
        if(!AdsManager.Instance.IsRated)
        {
            _RateButton.SetActive(true);
        }
        else
        {
            _RateButton.SetActive(false);
        }
    }
    /// <summary>
    /// Adds 500 coins for each callback, whatever state it receives; for example, 1200 becomes
    /// 1700. The coin label is not refreshed here; it updates the next time UpdateCoinCount runs,
    /// such as when the Store opens or the Shop closes.
    /// </summary>
    public void AddFreecoins(eBUTTON_CALL_STATE _btnstate)
    {
        int _iTotalCoins = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
        PlayerPrefs.SetInt(StaticVariables._sTotalCoins, _iTotalCoins + 500);
    }
    /// <summary>
    /// Maps a reported purchase to its unlock. States not listed here are ignored.
    /// </summary>
    public void InAppCallBack(eBUTTON_CALL_STATE _btnState)
    {
        switch (_btnState)
        {
            case eBUTTON_CALL_STATE.UnlockAllLevels: UnlockAllLevels();
                break;
            case eBUTTON_CALL_STATE.UnlockAllArrows: UnlockAllArrows();
                break;
            case eBUTTON_CALL_STATE.UnlockAllBows: UnlockAllBows();
                break;
            case eBUTTON_CALL_STATE.UnlockAllLevelsAndBows:
            // Discount falls through to the full-unlock case, so both grant arrows, bows and
            // levels.
            case eBUTTON_CALL_STATE.Discount:
                // Each unlock re-runs the visibility check. The combined flag is set only by the
                // third call, because levels are still incomplete after the first two.
                UnlockAllArrows();
                UnlockAllBows();
                UnlockAllLevels();
                break;
        }
    }


    /// <summary>
    /// Starts the fade-out, then picks the first panel. The "ARCHERY_OneTimeBonus" key is set to 1
    /// by CloseOneTimeBonus. A missing key reads as 0, so on first launch the one-time bonus is
    /// shown instead of the menu.
    /// </summary>
    void FadeOutInStart()
    {
        StartCoroutine(_FadeCanvas.GetComponent<FadeScript>().FadeOut());
        if (PlayerPrefs.GetInt("ARCHERY_OneTimeBonus") == 1)
        {
            Invoke("ShowMenuPage", 0.25f);
            if (PlayerPrefs.GetInt(DailyBonusScript._dailyBonusClaimed) == 1)
            {
                isShowDiscount = true;
            }
        }
        else
        {
            Invoke("ShowOneTimeBonus", 0.25f);
        }
    }
    /// <summary>
    /// Each time the menu appears, it also schedules the daily bonus panel 1.5 seconds later if the
    /// claimed flag reads 0 or is missing. It records Menu as the previous state for CloseShopPage.
    /// </summary>
    void ShowMenuPage()
    {
       ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ShowGPlus);
        _MenuUI.SetActive(true);
        StartCoroutine(_MenuUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.Menu));
        if (PlayerPrefs.GetInt(DailyBonusScript._dailyBonusClaimed) == 0)
        {
            Invoke("ShowDailyBonusPage", 1.5f);
        }
        StaticVariables.mPreviousState = e_MENU_STATE.Menu;
    }

    /// <summary>
    /// Runs only the menu's exit animation. The caller schedules the next page separately.
    /// </summary>
    void CloseMenuPage()
    {
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
        StartCoroutine(_MenuUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
    }

    /// <summary>
    /// Refreshes the coin label before the Store animates in, so coins earned elsewhere are shown.
    /// </summary>
    void ShowStorePage()
    {
        UpdateCoinCount();
        StaticVariables.mPreviousState = e_MENU_STATE.Store;
        StartCoroutine(_StoreUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.Store));
    }

    void CloseStorePage()
    {
        StartCoroutine(_StoreUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
    }

    /// <summary>
    /// Closes the Settings and Menu pages whatever was open, then brings in the Shop. It first
    /// saves the current state so CloseShopPage knows where to return.
    /// </summary>
    void ShowShopPage()
    {
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
        StaticVariables.mPreviousState = StaticVariables.mMenuState;
        CloseSettingsPage();
        CloseMenuPage();
        StartCoroutine(_ShopUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.Shop));
    }

    /// <summary>
    /// Reopens the page that was recorded when the Shop opened. For example, pressing "coin" in
    /// Settings stores Settings as the previous state, so closing the Shop shows Settings again. If
    /// none of the three states was recorded, no page is reopened, and mMenuState is left as Store.
    /// </summary>
    void CloseShopPage()
    {
        StartCoroutine(_ShopUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
        StaticVariables.mMenuState = e_MENU_STATE.Store;
        UpdateCoinCount();
        if (StaticVariables.mPreviousState == e_MENU_STATE.Settings)
        {
            ShowSettingsPage();
        }
        else if (StaticVariables.mPreviousState == e_MENU_STATE.Store)
        {
            ShowStorePage();
        }
        else if (StaticVariables.mPreviousState == e_MENU_STATE.Menu)
        {
            ShowMenuPage();
        }

    }

    void ShowSettingsPage()
    {
        StartCoroutine(_SettingsUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.Settings));
        StaticVariables.mPreviousState = e_MENU_STATE.Settings;
    }

    void CloseSettingsPage()
    {
        StartCoroutine(_SettingsUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
    }

    /// <summary>
    /// Only sets the state to Menu; no exit panel is animated in.
    /// </summary>
    void ShowExitPage()
    {
        StaticVariables.mMenuState = e_MENU_STATE.Menu;
    }

    void CloseExitPage()
    {
        StartCoroutine(_ExitUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
        StaticVariables.mMenuState = e_MENU_STATE.Menu;
    }
    /// <summary>
    /// The second rate panel animates in with the Rate state, so the "rate2" and "No" buttons are
    /// answered by the Rate case.
    /// </summary>
    void Showrate2()
    {
        StartCoroutine(_RateUI2.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.Rate));
    }
    void closerate2()
    {
        StaticVariables.mMenuState = e_MENU_STATE.Menu;
        StartCoroutine(_RateUI2.GetComponent<MenuPopUpEffects>().OnExitAnimation());
    }
    /// <summary>
    /// The first rate panel also uses the Rate state, where "rate1" and "close" are handled.
    /// </summary>
    void ShowRatePage()
    {
        StartCoroutine(_RateUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.Rate));
    }

    /// <summary>
    /// Both rate close methods put the state back to Menu before they animate out.
    /// </summary>
    void CloseRatePage()
    {
        StaticVariables.mMenuState = e_MENU_STATE.Menu;
        StartCoroutine(_RateUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
    }

    /// <summary>
    /// A coroutine that waits for Delay seconds and then fills the offer labels. The old price is
    /// the everything-bundle string (id 3). The new price uses the last index of
    /// AdsManager.productIds; for example, with 6 product ids it asks for id 5.
    /// </summary>
    public IEnumerator ShowOfferPage(string offerText, float Delay)
    {
        yield return new WaitForSeconds(Delay);
        txt_OldCost.text = ExternalInterfaceHandler.Instance.getStringForBuyButtons(3);
        txt_newCost.text = ExternalInterfaceHandler.Instance.getStringForBuyButtons(AdsManager.Instance.productIds.Length-1);
        txt_OfferContent.text = "" + offerText;
        _OfferUI.SetActive(true);
        // The page's Discount and CloseDiscount buttons are answered in the Menu state.
        StartCoroutine(_OfferUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.Menu));
    }
    /// <summary>
    /// Animates the offer panel out and returns to the Menu state. It is reached from "Close",
    /// "CloseDiscount", the delayed close after "Discount", and OnOfferClose.
    /// </summary>
    void CloseOfferPage()
    {
        StartCoroutine(_OfferUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
        StaticVariables.mMenuState = e_MENU_STATE.Menu;
    }
    void OnOfferClaim()
    {
        Debug.Log("claim Offer");
        gameObject.GetComponent<InAppOffers>().ClaimOffer();
    }
    public void OnOfferClose()
    {
        CloseOfferPage();
    }
    /// <summary>
    /// Starts the entry animation and then asks DailyBonusUIHandler to fill the panel for the
    /// current selection.
    /// </summary>
    void ShowDailyBonusPage()
    {
        StartCoroutine(_DailyBonusUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.DailyBonus));
        _DailyBonusUI.GetComponent<DailyBonusUIHandler>().setDataBasedOnSelected();
    }

    void CloseDailyBonusPage()
    {
        StartCoroutine(_DailyBonusUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
        StaticVariables.mMenuState = e_MENU_STATE.Menu;
    }

    /// <summary>
    /// Public so that other scripts can raise the cloud data prompt. Setting None first blocks menu
    /// buttons while the prompt animates in.
    /// </summary>
    public void ShowCloudData()
    {
        StaticVariables.mMenuState = e_MENU_STATE.None;
        StartCoroutine(_CloudDataUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.CloudData));
    }

    /// <summary>
    /// Deactivates the prompt at once, without an exit animation, so a following
    /// OncloudSaveButtonClick can reopen flows right away.
    /// </summary>
    void CloseCloudData()
    {
        StaticVariables.mMenuState = e_MENU_STATE.Menu;
        _CloudDataUI.SetActive(false);
    }

    void ShowOneTimeBonus()
    {
        StartCoroutine(_OneTimeBonusUI.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENU_STATE.OneTimeBonus));
    }

    /// <summary>
    /// Claiming the one-time bonus adds 50 arrows (for example, 10 becomes 60), sets the coin total
    /// to 0, and marks the bonus as taken so FadeOutInStart skips it on later launches. The menu
    /// appears 0.25 seconds later.
    /// </summary>
    void CloseOneTimeBonus()
    {
        int _iTotalCollectedArrows = PlayerPrefs.GetInt(StaticVariables._sTotalArrows);
        _iTotalCollectedArrows += 50;
        PlayerPrefs.SetInt(StaticVariables._sTotalArrows, _iTotalCollectedArrows);
        PlayerPrefs.SetInt(StaticVariables._sTotalCoins, 0);

        PlayerPrefs.SetInt("ARCHERY_OneTimeBonus",1);
        StartCoroutine(_OneTimeBonusUI.GetComponent<MenuPopUpEffects>().OnExitAnimation());
        Invoke("ShowMenuPage", 0.25f);
    }

    void OnExitClick()
    {
        Application.Quit();
    }
    /// <summary>
    /// The scene change itself is not made here. Play already stored "LevelSelection" in
    /// _SceneToLoad before this delayed call activates the fade canvas and starts its fade-in.
    /// </summary>
    void onPlayButtonClick()
    {
        _FadeCanvas.SetActive(true);
        StartCoroutine(_FadeCanvas.GetComponent<FadeScript>().FadeIn());
    }


    /// <summary>
    /// Merges an underscore-separated cloud string into local progress, keeping the larger of the
    /// cloud and local values for each item, so progress can only go up. Fields 0 to 12 are: the
    /// world count, then three fields for each of worlds 1 to 3 (levels, bows, arrows), then coins,
    /// total stars and total arrows. A missing field throws IndexOutOfRangeException, and a
    /// non-numeric number throws FormatException from int.Parse, which stops the merge partway with
    /// the earlier keys already written.
    /// </summary>
    void SetDataFromCloud(string _sDataFromCloud)
    {
        string[] _sCloudFields = _sDataFromCloud.Split('_');
        string _sKey = string.Empty;
        int _iTempVal = 0;
        // For example, a cloud value of 2 against a local value of 1 raises the unlocked world
        // count to 2. An equal or lower cloud value leaves it unchanged.
        int _iCloudWorldCount = int.Parse(_sCloudFields[0]);
        if (_iCloudWorldCount > PlayerPrefs.GetInt(StaticVariables._sUnlockedWorldCount, 1))
        {
            PlayerPrefs.SetInt(StaticVariables._sUnlockedWorldCount, _iCloudWorldCount);
        }

        // A world's level field looks like "count(s1/s2/...)". Without a "(" the whole field is
        // skipped, including the level count.
        string[] _sWorld1LevelParts = _sCloudFields[1].Split('(');
        if (_sWorld1LevelParts.Length > 1)
        {
            _sKey = StaticVariables._sLevelsUnlockedInWorld + 1;
            _iTempVal = int.Parse(_sWorld1LevelParts[0]);
            if (_iTempVal > PlayerPrefs.GetInt(_sKey, 1))
            {
                PlayerPrefs.SetInt(_sKey, _iTempVal);
            }
            string[] _sWorld1Stars = _sWorld1LevelParts[1].Split('/');
            // Star values are merged only when the list holds at least _iTotalLevels entries. A
            // shorter list skips every star for that world, though the level count was already
            // merged.
            if (_sWorld1Stars.Length >= StaticVariables._iTotalLevels)
            {
                for (int _iTempWorldLevel = 1; _iTempWorldLevel <= StaticVariables._iTotalLevels; _iTempWorldLevel++)
                {
                    _sKey = StaticVariables._sStarsForLevels + 1 + "_" + _iTempWorldLevel;
                    _iTempVal = int.Parse(_sWorld1Stars[_iTempWorldLevel - 1]);
                    if (_iTempVal > PlayerPrefs.GetInt(_sKey, 0))
                    {
                        PlayerPrefs.SetInt(_sKey, _iTempVal);
                    }
                }
            }

        }

        // A world's bow field looks like "code(u1/u2/u3/u4)". The bow unlock code is compared as a
        // plain integer, so a cloud value of 1100 replaces a local 1000.
        string[] _sWorld1BowParts = _sCloudFields[2].Split('(');
        if (_sWorld1BowParts.Length > 1)
        {
            string _sBowUnlockKey = StaticVariables._sTotalUnlockedBowPerWorld + 1;
            int _iCloudBowCode = int.Parse(_sWorld1BowParts[0]);
            if (_iCloudBowCode > PlayerPrefs.GetInt(_sBowUnlockKey, 1))
            {
                PlayerPrefs.SetInt(_sBowUnlockKey, _iCloudBowCode);
            }
            string[] _sWorld1BowUpgrades = _sWorld1BowParts[1].Split('/');
            // The four upgrade values are merged only when at least four are present. Each one
            // replaces the local value only if it is larger than it.
            if (_sWorld1BowUpgrades.Length >= 4)
            {
                for (int _iUpgradeIndex = 1; _iUpgradeIndex <= 4; _iUpgradeIndex++)
                {
                    string _sUpgradeKey = StaticVariables._sUpgradedStateOfBow + 1 + "_" + _iUpgradeIndex;
                    _iTempVal = int.Parse(_sWorld1BowUpgrades[_iUpgradeIndex - 1]);
                    if (_iTempVal > PlayerPrefs.GetInt(_sUpgradeKey, 10000))
                    {
                        PlayerPrefs.SetInt(_sUpgradeKey, _iTempVal);
                    }
                }
            }
        }

        // The arrow field is a bare unlock code with no "(" part. If local has no value, the
        // comparison uses 1000, the seeded default.
        _sKey = StaticVariables._sTotalUnlockedArrowPerWorld + 1;
        _iTempVal = int.Parse(_sCloudFields[3]);
        if (_iTempVal > PlayerPrefs.GetInt(_sKey, 1000))
        {
            PlayerPrefs.SetInt(_sKey, _iTempVal);
        }

        string[] _sWorld2LevelParts = _sCloudFields[4].Split('(');
        if (_sWorld2LevelParts.Length > 1)
        {
            _sKey = StaticVariables._sLevelsUnlockedInWorld + 2;
            _iTempVal = int.Parse(_sWorld2LevelParts[0]);
            if (_iTempVal > PlayerPrefs.GetInt(_sKey, 1))
            {
                PlayerPrefs.SetInt(_sKey, _iTempVal);
            }
            string[] _sWorld2Stars = _sWorld2LevelParts[1].Split('/');
            if (_sWorld2Stars.Length >= StaticVariables._iTotalLevels)
            {
                for (int _iTempWorldLevel = 1; _iTempWorldLevel <= StaticVariables._iTotalLevels; _iTempWorldLevel++)
                {
                    _sKey = StaticVariables._sStarsForLevels + 2 + "_" + _iTempWorldLevel;
                    _iTempVal = int.Parse(_sWorld2Stars[_iTempWorldLevel - 1]);
                    if (_iTempVal > PlayerPrefs.GetInt(_sKey, 0))
                    {
                        PlayerPrefs.SetInt(_sKey, _iTempVal);
                    }
                }
            }
        }

        string[] _sWorld2BowParts = _sCloudFields[5].Split('(');
        if (_sWorld2BowParts.Length > 1)
        {
            string _sBowUnlockKey = StaticVariables._sTotalUnlockedBowPerWorld + 2;
            int _iCloudBowCode = int.Parse(_sWorld2BowParts[0]);
            if (_iCloudBowCode > PlayerPrefs.GetInt(_sBowUnlockKey, 1))
            {
                PlayerPrefs.SetInt(_sBowUnlockKey, _iCloudBowCode);
            }
            string[] _sWorld2BowUpgrades = _sWorld2BowParts[1].Split('/');
            if (_sWorld2BowUpgrades.Length >= 4)
            {
                for (int _iUpgradeIndex = 1; _iUpgradeIndex <= 4; _iUpgradeIndex++)
                {
                    string _sUpgradeKey = StaticVariables._sUpgradedStateOfBow + 2 + "_" + _iUpgradeIndex;
                    _iTempVal = int.Parse(_sWorld2BowUpgrades[_iUpgradeIndex - 1]);
                    if (_iTempVal > PlayerPrefs.GetInt(_sUpgradeKey, 10000))
                    {
                        PlayerPrefs.SetInt(_sUpgradeKey, _iTempVal);
                    }
                }
            }
        }

        _sKey = StaticVariables._sTotalUnlockedArrowPerWorld + 2;
        _iTempVal = int.Parse(_sCloudFields[6]);
        if (_iTempVal > PlayerPrefs.GetInt(_sKey, 1000))
        {
            PlayerPrefs.SetInt(_sKey, _iTempVal);
        }

        string[] _sWorld3LevelParts = _sCloudFields[7].Split('(');
        if (_sWorld3LevelParts.Length > 1)
        {
            _sKey = StaticVariables._sLevelsUnlockedInWorld + 3;
            _iTempVal = int.Parse(_sWorld3LevelParts[0]);
            if (_iTempVal > PlayerPrefs.GetInt(_sKey, 1))
            {
                PlayerPrefs.SetInt(_sKey, _iTempVal);
            }
            string[] _sWorld3Stars = _sWorld3LevelParts[1].Split('/');
            if (_sWorld3Stars.Length >= StaticVariables._iTotalLevels)
            {
                for (int _iTempWorldLevel = 1; _iTempWorldLevel <= StaticVariables._iTotalLevels; _iTempWorldLevel++)
                {
                    _sKey = StaticVariables._sStarsForLevels + 3 + "_" + _iTempWorldLevel;
                    _iTempVal = int.Parse(_sWorld3Stars[_iTempWorldLevel - 1]);
                    if (_iTempVal > PlayerPrefs.GetInt(_sKey, 0))
                    {
                        PlayerPrefs.SetInt(_sKey, _iTempVal);
                    }
                }
            }
        }

        string[] _sWorld3BowParts = _sCloudFields[8].Split('(');
        if (_sWorld3BowParts.Length > 1)
        {
            string _sBowUnlockKey = StaticVariables._sTotalUnlockedBowPerWorld + 3;
            int _iCloudBowCode = int.Parse(_sWorld3BowParts[0]);
            if (_iCloudBowCode > PlayerPrefs.GetInt(_sBowUnlockKey, 1))
            {
                PlayerPrefs.SetInt(_sBowUnlockKey, _iCloudBowCode);
            }
            string[] _sWorld3BowUpgrades = _sWorld3BowParts[1].Split('/');
            if (_sWorld3BowUpgrades.Length >= 4)
            {
                for (int _iUpgradeIndex = 1; _iUpgradeIndex <= 4; _iUpgradeIndex++)
                {
                    string _sUpgradeKey = StaticVariables._sUpgradedStateOfBow + 3 + "_" + _iUpgradeIndex;
                    _iTempVal = int.Parse(_sWorld3BowUpgrades[_iUpgradeIndex - 1]);
                    if (_iTempVal > PlayerPrefs.GetInt(_sUpgradeKey, 10000))
                    {
                        PlayerPrefs.SetInt(_sUpgradeKey, _iTempVal);
                    }
                }
            }
        }

        _sKey = StaticVariables._sTotalUnlockedArrowPerWorld + 3;
        _iTempVal = int.Parse(_sCloudFields[9]);
        if (_iTempVal > PlayerPrefs.GetInt(_sKey, 1000))
        {
            PlayerPrefs.SetInt(_sKey, _iTempVal);
        }

        // The coin, star and arrow totals are also merged by keeping the larger value. Cloud data
        // therefore never lowers local totals, even totals that were spent locally.
        int _iSavedCoins = int.Parse(_sCloudFields[10]);
        if (_iSavedCoins > PlayerPrefs.GetInt(StaticVariables._sTotalCoins, 0))
        {
            PlayerPrefs.SetInt(StaticVariables._sTotalCoins, _iSavedCoins);
        }

        int _iSavedTotalStars = int.Parse(_sCloudFields[11]);
        if (_iSavedTotalStars > PlayerPrefs.GetInt(StaticVariables._sTotalStarsInGame, 0))
        {
            PlayerPrefs.SetInt(StaticVariables._sTotalStarsInGame, _iSavedTotalStars);
        }

        int _iSavedTotalArrows = int.Parse(_sCloudFields[12]);
        if (_iSavedTotalArrows > PlayerPrefs.GetInt(StaticVariables._sTotalArrows, 0))
        {
            PlayerPrefs.SetInt(StaticVariables._sTotalArrows, _iSavedTotalArrows);
        }
    }

    public void OncloudSaveButtonClick()
    {
    }
}
