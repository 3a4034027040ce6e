// The host's MenuScene, built in code: MenuHandler with its pages (each a MenuPopUpEffects panel parked
// off-screen at x -1500 until it slides in), the fade canvas, sound, the daily and hourly bonuses, the
// offer banner and page, the coin shop and the menu tweens.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
    /// <summary>
    /// The menu is built in one pass: components are added as each object is made, and
    /// MenuHandler's and InAppOffers' fields are filled only at the end, once every page, label and
    /// button they point at exists.
    /// </summary>
    static void MenuScene()
    {
        GameObject cam = Go("Main Camera", null, new Vector3(0f, 1f, -10f));
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioListener>();
        GameObject bg = Go("MenuBackground", null, new Vector3(0f, 1f, 0f));
        bg.AddComponent<SpriteRenderer>().sprite = Sprite("menu_bg");
        bg.AddComponent<BackGround>();
        Add<EventSystem>("EventSystem");
        // Kept across scenes (DontDestroyOnLoad): made once, on the first load of the menu.
        if (Object.FindObjectOfType<BackButtonScript>() == null) Add<BackButtonScript>("BackButtonHandler");

        // MenuHandler, InAppOffers and DailyBonusScript share this one object, so GetComponent on
        // it reaches any of the three.
        GameObject handler = Go("MenuHandler");
        MenuHandler mh = handler.AddComponent<MenuHandler>();
        InAppOffers offers = handler.AddComponent<InAppOffers>();
        handler.AddComponent<DailyBonusScript>();
        Transform canvas = Ui("Canvas").transform;
        canvas.gameObject.AddComponent<Canvas>();
        // MenuButton sends every click to mh.OnButtonClick with the object's name, so the name is
        // the dispatch key. Buttons that share a name, such as "watch", "coin" or "Back", run the
        // same branch on whichever page they sit, and renaming a button changes what it does.
        Button MenuButton(string name, Transform parent, string caption = null)
        {
            // The lambda captures the local function's own parameter, so each button keeps its own
            // name rather than the last one built.
            Button b = Btn(name, parent, () => mh.OnButtonClick(name), caption);
            b.gameObject.AddComponent<ButtonClickEffect>();
            return b;
        }
        // Each page that shows coins gets its own label, with its own UpdateCoinCount pointed back
        // at that label.
        Text Coins(Transform parent)
        {
            Text t = Label("CoinCount", parent);
            t.gameObject.AddComponent<UpdateCoinCount>()._CoinText = t;
            return t;
        }

        // ---- the menu page: shown by ShowMenuPage, its groups popped by MenuPopUpEffects ----
        GameObject menu = Ui("MenuUI", canvas, false);
        Image title = Img("Title", menu.transform);
        title.transform.localPosition = new Vector3(0f, 500f, 0f);
        Label("Text", title.transform, "Archery");
        Transform main = Ui("MainButtons", menu.transform).transform;
        Button play = MenuButton("Play", main, "Play"), store = MenuButton("Store", main, "Store"), settings = MenuButton("Settings", main, "Settings");
        Button ach = MenuButton("Achievements", main, "Achievements"), lb = MenuButton("Leaderboard", main, "Leaderboard");
        Button sign = MenuButton("SignIn", main, "Sign In"), more = MenuButton("MoreGames", main, "More Games"), daily = MenuButton("DailyBonus", main, "Daily Bonus");
        // The eight main buttons start at zero scale, so they stay invisible until a script scales
        // them up.
        foreach (Button b in new[] { play, store, settings, ach, lb, sign, more, daily }) b.transform.localScale = Vector3.zero;
        // The glow is a child of Play, so it scales in and out with that button.
        Img("Glow", play.transform).gameObject.AddComponent<ButtonGlowAnimation>();
        Transform top = Ui("TopBar", menu.transform).transform;
        Coins(top);
        MenuButton("coin", top, "+");
        MenuButton("watch", top, "Free Coins");
        Transform side = Ui("SideBar", menu.transform).transform;
        Button rate = MenuButton("Rate", side, "Rate Us");
        Button offer = MenuButton("Offer", side, "Offer");
        offer.gameObject.AddComponent<ButtonPingpong>();
        MenuHourlyBonus(side);
        // isMenuAnimation is set only on the menu's own MenuPopUpEffects; the copies that MenuPage
        // adds keep the default. Its PopUpObjects are the three button groups, not single buttons.
        MenuPopUpEffects menuFx = menu.AddComponent<MenuPopUpEffects>();
        menuFx.isMenuAnimation = true;
        menuFx.m_Title = title.gameObject;
        menuFx.PopUpObjects = new[] { main.gameObject, top.gameObject, side.gameObject };
        // Menu_UI is given the same title and eight button objects that the tweens above use, so
        // both act on one set.
        Menu_UI menuUi = menu.AddComponent<Menu_UI>();
        menuUi.Ttl = title.gameObject; menuUi.Btn_Play = play.gameObject; menuUi.Btn_Set = settings.gameObject;
        menuUi.Btn_Store = store.gameObject; menuUi.Btn_Ach = ach.gameObject; menuUi.Btn_Lb = lb.gameObject;
        menuUi.Btn_Sign = sign.gameObject; menuUi.Btn_Mg = more.gameObject; menuUi.Btn_DailyReward = daily.gameObject;
        MenuTitleEffects titleFx = menu.AddComponent<MenuTitleEffects>();
        titleFx._Title = title;
        // Play is the only button handed to MenuTitleEffects' pop-up list.
        titleFx._PopUpAnimation = new[] { play.gameObject };

        // ---- store: the unlock packs (price on the first child) and the way to the coin shop ----
        GameObject storeUi = MenuPage("StoreUI", canvas);
        Label("Title", storeUi.transform, "Store");
        Text coinInShop = Coins(storeUi.transform);
        // The empty caption still gives the button its caption text as the first child. The
        // "Title" label is added after it, so the blank caption stays at index 0 for the price.
        Button StoreUnlockButton(string name, string what)
        {
            Button b = MenuButton(name, storeUi.transform, "");
            Label("Title", b.transform, what);
            return b;
        }
        // These four buttons are handed to MenuHandler's unlock fields near the end of the method.
        Button allLevels = StoreUnlockButton("AllLevels", "Unlock all levels"), allBows = StoreUnlockButton("AllBows", "Unlock all bows");
        Button allArrows = StoreUnlockButton("AllArrows", "Unlock all arrows"), unlockAll = StoreUnlockButton("UnlockAll", "Unlock everything");
        MenuButton("CoinShop", storeUi.transform, "Coin Shop");
        MenuButton("watch", storeUi.transform, "Free Coins");
        MenuButton("Back", storeUi.transform, "Back");

        // ---- settings ----
        GameObject settingsUi = MenuPage("SettingsUI", canvas);
        // The title and panel are kept in locals so they can be handed to Setting_UI below.
        Text settingsTitle = Label("Title", settingsUi.transform, "Settings");
        Image settingsPanel = Img("Panel", settingsUi.transform);
        Coins(settingsUi.transform);
        // Sound is built with Btn rather than MenuButton so it can have no caption and carry an
        // icon. Its click still goes through OnButtonClick("Sound"), and its own Image becomes
        // SoundManager's _SoundBtn.
        Button sound = Btn("Sound", settingsUi.transform, () => mh.OnButtonClick("Sound"));
        Img("Icon", sound.transform);
        sound.gameObject.AddComponent<ButtonClickEffect>();
        Button promo = MenuButton("PromoCode", settingsUi.transform, "Promo Code");
        MenuButton("intro", settingsUi.transform, "Intro");
        MenuButton("coin", settingsUi.transform, "+");
        MenuButton("watch", settingsUi.transform, "Free Coins");
        Button settingsMore = MenuButton("MoreGames", settingsUi.transform, "More Games");
        Button settingsBack = MenuButton("Back", settingsUi.transform, "Back");
        Setting_UI setUi = settingsUi.AddComponent<Setting_UI>();
        setUi.Ttl_Bar = settingsTitle.gameObject; setUi.Panel_Set = settingsPanel.gameObject;
        setUi.Btn_Home = settingsBack.gameObject; setUi.Btn_Sound = sound.gameObject; setUi.Btn_Mg = settingsMore.gameObject;

        // ---- coin shop: pack n calls ShopPageHandler.OnBuyClick(n); 1 is the coin video ----
        GameObject shopUi = MenuPage("ShopUI", canvas);
        ShopPageHandler shop = shopUi.AddComponent<ShopPageHandler>();
        shop._Title = Label("Title", shopUi.transform, "Coin Shop");
        // This one-element array holds only the shop's own coin label; the other pages' coin
        // labels are not in it.
        shop._CoinsText = new[] { Coins(shopUi.transform) };
        shop._RemoveAds = Label("RemoveAds", shopUi.transform);
        // The labels take their text from these values once, here. Pack 1 is a fixed 500, and
        // packs 2 to 6 read StaticVariables when the scene is built.
        int[] packCoins = { 500, StaticVariables._iShop2, StaticVariables._iShop3, StaticVariables._iShop4, StaticVariables._iShop5, StaticVariables._iShop6 };
        shop._rewardsText = new Text[6];
        shop._BuyCost = new Text[6];
        // For i from 0 to 5 the button tag runs 1 to 6. For example, i = 0 gives "Buy1" with the
        // caption "Watch", which calls OnBuyClick(1).
        for (int i = 0; i < 6; i++)
        {
            // The loop variable is copied first because a C# for-loop shares one i across all
            // iterations: capturing i would make every button call OnBuyClick(7).
            int tag = i + 1;
            Button b = Btn("Buy" + tag, shopUi.transform, () => shop.OnBuyClick(tag), i == 0 ? "Watch" : "Buy");
            b.gameObject.AddComponent<ButtonClickEffect>();
            // GetChild(0) relies on Btn placing the caption text first, before the "Coins" label
            // added on the next line. Swapping the order would give _BuyCost the coin labels.
            shop._BuyCost[i] = b.transform.GetChild(0).GetComponent<Text>();
            shop._rewardsText[i] = Label("Coins", b.transform, packCoins[i] + " coins");
        }
        MenuButton("Close", shopUi.transform, "Close");

        // ---- daily bonus: seven day slots, the countdown, Claim and Back ----
        GameObject dailyUi = MenuPage("DailyBonusUI", canvas);
        DailyBonusUIHandler dailyUiH = dailyUi.AddComponent<DailyBonusUIHandler>();
        Label("Title", dailyUi.transform, "Daily Bonus");
        // These strings are display text only. Entry i labels the slot for day i + 1, and there
        // are exactly seven entries for the seven slots.
        string[] dayRewards = { "250 coins", "500 coins", "750 coins + 10 arrows", "1000 coins + 15 arrows",
            "2000 coins + 25 arrows", "3000 coins + 50 arrows", "5000 coins + 100 arrows" };
        dailyUiH._TodayButton = new Image[7];
        dailyUiH._days = new Text[7];
        for (int i = 0; i < 7; i++)
        {
            Transform slot = Ui("Day" + (i + 1), dailyUi.transform).transform;
            // _TodayButton[i] and _days[i] always point into the same day slot.
            dailyUiH._TodayButton[i] = Img("Today", slot);
            dailyUiH._days[i] = Label("Day", slot);
            Label("Reward", slot, dayRewards[i]);
        }
        dailyUiH._ClaimBonusTimer = Label("ClaimTimer", dailyUi.transform);
        // Claim calls the handler directly and does not go through MenuHandler.OnButtonClick.
        Button claim = Btn("Claim", dailyUi.transform, dailyUiH.OnClaimClick, "Claim");
        claim.gameObject.AddComponent<ButtonClickEffect>();
        // The pulse starts whenever the Claim button is enabled, with a scale amount of 0.1.
        ButtonScalingAnimationScript claimPulse = claim.gameObject.AddComponent<ButtonScalingAnimationScript>();
        claimPulse.StartOnEnable = true;
        claimPulse.scaleVal = 0.1f;
        MenuButton("Back", dailyUi.transform, "Back");

        // ---- one-time bonus (first launch): Back takes the 50 arrows ----
        GameObject oneTimeUi = MenuPage("OneTimeBonusUI", canvas);
        Label("Title", oneTimeUi.transform, "Welcome Bonus");
        Label("Reward", oneTimeUi.transform, "50 arrows");
        // The object is named "Back" even though its caption reads "Collect", so it takes the same
        // OnButtonClick branch as every other Back button.
        MenuButton("Back", oneTimeUi.transform, "Collect");

        // ---- rate: the first page asks, the second sends to the store page ----
        GameObject rateUi = MenuPage("RateUI", canvas);
        Label("Text", rateUi.transform, "Do you like the game?");
        MenuButton("rate1", rateUi.transform, "Yes");
        // "close" is a separate key from the shop's "Close" and the offer page's "CloseDiscount",
        // because the names are compared as case-sensitive strings.
        MenuButton("close", rateUi.transform, "Close");
        GameObject rateUi2 = MenuPage("RateUI2", canvas);
        Label("Text", rateUi2.transform, "Please rate us 5 stars");
        MenuButton("rate2", rateUi2.transform, "Rate");
        // "No" is also the name of the cloud page's button, so both pages' "No" buttons run one
        // branch.
        MenuButton("No", rateUi2.transform, "Later");
        MenuButton("close", rateUi2.transform, "Close");

        // ---- the offer (discount) page, opened by the Offer button; hidden until then ----
        GameObject offerUi = MenuPage("OfferUI", canvas, false);
        Label("Title", offerUi.transform, "Special Offer");
        // newCost also becomes InAppOffers._BuyCost1 at the end, so MenuHandler and InAppOffers
        // write to the same label.
        Text oldCost = Label("OldCost", offerUi.transform), newCost = Label("NewCost", offerUi.transform);
        Text offerContent = Label("OfferContent", offerUi.transform, "All levels, bows and arrows");
        MenuButton("Discount", offerUi.transform, "Buy");
        MenuButton("CloseDiscount", offerUi.transform, "Close");

        // ---- exit and cloud-save pages (no button of the menu opens them) ----
        GameObject exitUi = MenuPage("ExitUI", canvas);
        Label("Text", exitUi.transform, "Exit the game?");
        MenuButton("PlayOn", exitUi.transform, "Play On");
        MenuButton("Exit", exitUi.transform, "Exit");
        GameObject cloudUi = MenuPage("CloudDataUI", canvas);
        Label("Text", cloudUi.transform, "Load your saved progress?");
        MenuButton("Yes", cloudUi.transform, "Yes");
        MenuButton("No", cloudUi.transform, "No");

        // ---- the fade canvas: fades out at start, in before LoadingScene ----
        GameObject fade = Ui("FadeCanvas");
        fade.AddComponent<Canvas>();
        FadeScript fadeScript = fade.AddComponent<FadeScript>();
        // The Image sits on the canvas object itself and starts opaque black.
        fadeScript._LoadingImg = fade.AddComponent<Image>();
        fadeScript._LoadingImg.color = Color.black;

        // ---- sound: SoundManager with blank clips; the Sound button's first child shows on/off ----
        GameObject soundGo = Go("SoundManager");
        SoundManager sm = soundGo.AddComponent<SoundManager>();
        sm._BtnSource = soundGo.AddComponent<AudioSource>();
        sm._SoundBtn = sound.GetComponent<Image>();
        // Index 0 is the "on" sprite and index 1 is the "off" sprite.
        sm._OnOff = new[] { Sprite("sound_on"), Sprite("sound_off") };
        sm._BGClip = Clip("menu_music", 60f);
        sm._BtnEffects = Clip("button"); sm._TitleEffect = Clip("title"); sm._AnimationSliderEffect = Clip("slide");
        sm._StarEffects = Clip("star"); sm._LF = Clip("level_failed"); sm._LC = Clip("level_complete");
        sm._LeftLegClip = Clip("left_leg"); sm._RightLegClip = Clip("right_leg"); sm._CollectBowClip = Clip("collect_bow");
        sm._ArrowHitClip = Clip("arrow_hit"); sm._ArrowRelaseClip = Clip("arrow_release");
        // The seven animal fields share one zero-length array instance. Assigning a new array to
        // one field leaves the others pointing at the empty one.
        sm._WolfClips = sm._GoatClips = sm._ElephantClips = sm._LionClips = sm._BearClips = sm._ZebraClips = sm._ZombieClip = new AudioClip[0];

        // ---- MenuHandler's and InAppOffers' links ----
        mh.txt_OldCost = oldCost; mh.txt_newCost = newCost; mh.txt_OfferContent = offerContent;
        mh._SignInBtn = sign.gameObject;
        // Index 0 is sign_in and index 1 is sign_out, in the same order as SoundManager's on/off
        // pair.
        mh._SignInSpr = new[] { Sprite("sign_in"), Sprite("sign_out") };
        mh._DailyBonusBtn = daily.gameObject;
        mh._PromoCodeButton = promo.gameObject;
        mh._UnlockLevelsBtn = allLevels.gameObject; mh._UnlockBowsBtn = allBows.gameObject;
        mh._UnlockArrowsBtn = allArrows.gameObject; mh._UnlockLevelsBowsArrowsBtn = unlockAll.gameObject;
        mh._CoinInShop = coinInShop;
        // Every page made above is handed to MenuHandler, and OfferUI is also handed to
        // InAppOffers.
        mh._MenuUI = menu; mh._StoreUI = storeUi; mh._SettingsUI = settingsUi; mh._ShopUI = shopUi; mh._ExitUI = exitUi;
        mh._RateUI = rateUi; mh._RateUI2 = rateUi2; mh._FadeCanvas = fade; mh._DailyBonusUI = dailyUi;
        mh._OneTimeBonusUI = oneTimeUi; mh._CloudDataUI = cloudUi; mh._OfferUI = offerUi; mh._RateButton = rate.gameObject;
        offers._OfferBtn = offer.gameObject;
        offers._InAppOffersPopUp = offerUi;
        // InAppOffers receives three sprites from the offer_day set.
        offers._Offers = Sprites("offer_day", 3);
        offers._BuyCost1 = newCost;
    }

    /// <summary>A menu page: a panel with MenuPopUpEffects, parked off-screen until it slides in.</summary>
    static GameObject MenuPage(string name, Transform canvas, bool active = true)
    {
        // The third argument decides whether the page starts active; the offer page passes false.
        GameObject page = Ui(name, canvas, active);
        page.AddComponent<Image>();
        page.AddComponent<MenuPopUpEffects>();
        // Only x is moved. The page keeps its y and z and lies 1500 units left of the canvas
        // centre until something moves it back.
        page.transform.localPosition = new Vector3(-1500f, 0f, 0f);
        return page;
    }

    /// <summary>The hourly bonus button: greyed with a fill and countdown while it waits.</summary>
    static void MenuHourlyBonus(Transform parent)
    {
        GameObject group = Ui("HourlyBonus", parent);
        HourlyBonus hb = group.AddComponent<HourlyBonus>();
        // The click calls hb.ClaimHourlyBonus directly instead of going through MenuHandler.
        Button b = Btn("HourlyBonusButton", group.transform, hb.ClaimHourlyBonus);
        b.gameObject.AddComponent<ButtonClickEffect>();
        hb._HourlyBonusButton = b.GetComponent<Image>();
        hb._HourlyBonusIcon = Img("Icon", b.transform).gameObject;
        hb._HourlyBonusIcon.AddComponent<ButtonHighlightAnimation>();
        hb._Fader = Img("Fader", b.transform);
        hb._ClaimAfterTextTimer = Label("ClaimAfter", b.transform, "Free arrows in");
        hb._ClaimAfterText = Label("Timer", b.transform);
        // The claim effect is created inactive, and its "+25 arrows" text is a child, so the text
        // stays hidden until the effect object is switched on.
        hb._HourlyBonusEffect = Img("ClaimEffect", group.transform, false).gameObject;
        hb._HourlyBonusEffectText = Label("Text", hb._HourlyBonusEffect.transform, "+25 arrows").gameObject;
    }
}
