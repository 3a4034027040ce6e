// The host's LevelSelection scene, built in code: world cards and the unlock pop-up, level tiles and the
// level swipe, the bow/arrow panel with its 3D models, the arrow packs, the coin shop, the free-coin
// page and the no-arrows pop-up, wired as LevelSelection expects. Designer numbers (bow and arrow
// prices, upgrade costs, stats) are set here.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
    /// <summary>
    /// The scene entry only hands over to LevelSelectionScene.Build, which builds the whole scene.
    /// </summary>
    static void LevelSelection() { LevelSelectionScene.Build(); }
}

/// <summary>
/// Build makes the sound manager, the LevelSelection component and a canvas, then four builders
/// fill that component's fields through the shared ls field before the fade canvas is added last.
/// Most buttons go through SelectionButton, so a button's name is the message
/// LevelSelection.OnButtonClick receives; renaming one changes what it sends.
/// </summary>
public static class LevelSelectionScene
{
    /// <summary>
    /// The LevelSelection component that every builder writes into; Build sets it before calling
    /// them, so a builder or SelectionButton used before that would find it unset.
    /// </summary>
    static LevelSelection ls;

    /// <summary>A button that sends its scene name (or another) to LevelSelection.OnButtonClick.</summary>
    static Button SelectionButton(string name, Transform parent, string click = null, string caption = null, bool active = true)
    {
        // With no click name the button's own name is the message: "Back" sends "Back", while
        // WorldCard2, given click "2", sends "2".
        string message = click ?? name;
        // Copied into a local so the lambda keeps this scene's manager even if a later Build
        // replaces ls.
        LevelSelection target = ls;
        return Btn(name, parent, () => target.OnButtonClick(message), caption, active);
    }

    /// <summary>Panels slide in and out; pop-ups (with a title) scale their title and body, which is returned.</summary>
    static Transform Effects(GameObject panel, string title = null)
    {
        MenuPopUpEffects fx = panel.AddComponent<MenuPopUpEffects>();
        // A title is what marks a pop-up: isMenuAnimation is true only then, and a plain panel
        // gets back its own transform.
        bool popUp = title != null;
        fx.isMenuAnimation = popUp;
        // Both lists start empty; only a pop-up gets one entry, its body.
        fx.MoveObjects = new GameObject[0];
        fx.PopUpObjects = new GameObject[0];
        if (!popUp) return panel.transform;
        fx.m_Title = Label("Title", panel.transform, title).gameObject;
        // Pop-up content goes under Body, the single PopUpObjects entry, so callers must add their
        // buttons and labels to the returned transform, not to the panel.
        GameObject body = Ui("Body", panel.transform);
        fx.PopUpObjects = new[] { body };
        return body.transform;
    }

    public static void Build()
    {
        // Without an EventSystem in the scene, uGUI buttons receive no clicks.
        Go("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
        SoundManager sound = Go("SoundManager").AddComponent<SoundManager>();
        sound._BtnSource = sound.gameObject.AddComponent<AudioSource>();
        sound._BGClip = Clip("LevelSelectionMusic");
        sound._BtnEffects = Clip("Button");
        sound._TitleEffect = Clip("Title");
        sound._AnimationSliderEffect = Clip("Slide");
        // The back key object lives on from the first scene (DontDestroyOnLoad); started here, the scene brings it.
        if (Object.FindObjectOfType<BackButtonScript>() == null) Go("BackButton").AddComponent<BackButtonScript>();

        // Must run before the Build* calls below, which all read ls.
        ls = Go("LevelSelectionManager").AddComponent<LevelSelection>();
        Transform canvas = Ui("Canvas").transform;
        canvas.gameObject.AddComponent<Canvas>();

        // The call order sets sibling order under the canvas; uGUI draws later siblings on top, so
        // the fade canvas, made last, covers every panel.
        BuildWorlds(canvas);
        BuildLevels(canvas);
        BuildBowArrow(canvas);
        BuildPopUps(canvas);

        GameObject fade = Ui("FadeCanvas", canvas);
        FadeScript fs = fade.AddComponent<FadeScript>();
        fs._LoadingImg = fade.AddComponent<Image>();
        // The fade image is black; FadeScript gets the Image on the fade object itself.
        fs._LoadingImg.color = Color.black;
        ls._FadeCanvas = fade;
    }

    static void BuildWorlds(Transform canvas)
    {
        GameObject panel = Ui("WorldPanel", canvas, false);
        Effects(panel);
        ls._WorldSelectionUI = panel;
        // Only the first world card has a caption; the other four get an empty one. Card i sends
        // "i" (1 to 5), while the World1..World5 buttons send their own names.
        string[] titles = { "Targets", "", "", "", "" };
        ls._WorldBGs = new Image[5];
        ls._WorldSelectBtns = new Image[5];
        for (int i = 1; i <= 5; i++)
        {
            ls._WorldBGs[i - 1] = SelectionButton("WorldCard" + i, panel.transform, "" + i, titles[i - 1]).GetComponent<Image>();
            ls._WorldSelectBtns[i - 1] = SelectionButton("World" + i, panel.transform).GetComponent<Image>();
        }
        ls._WorldSelectBtnsSPR = Sprites("WorldTab", 2);
        ls._CoinCountWorld = Label("Coins", panel.transform);
        ls._StarCount = Label("Stars", panel.transform);
        // These four send their names; the same names appear on other panels, so OnButtonClick
        // gets the same message from each of them.
        foreach (string b in new[] { "Back", "coin", "watch", "More" }) SelectionButton(b, panel.transform);
    }

    static void BuildLevels(Transform canvas)
    {
        GameObject panel = Ui("LevelPanel", canvas, false);
        Effects(panel);
        ls._LevelSelectionUI = panel;
        // Ten level sprites per world, one array per world field.
        ls.World1_LevelSelectionImgs = Sprites("World1Level", 10);
        ls.World2_LevelSelectionImgs = Sprites("World2Level", 10);
        ls.World3_LevelSelectionImgs = Sprites("World3Level", 10);
        ls.World4_LevelSelectionImgs = Sprites("World4Level", 10);
        ls.World5_LevelSelectionImgs = Sprites("World5Level", 10);

        // Level tiles "Level1".."Level30" in a scroll view: picture first, number, star base.
        GameObject view = Ui("LevelScroll", panel.transform);
        ScrollRect scroll = view.AddComponent<ScrollRect>();
        RectTransform content = (RectTransform)Ui("Content", view.transform).transform;
        scroll.content = content;
        // One tile per level, StaticVariables._iTotalLevels of them, numbered from 1.
        GameObject[] tiles = new GameObject[StaticVariables._iTotalLevels];
        for (int n = 1; n <= tiles.Length; n++)
        {
            // Copied per pass so each lambda keeps its own number: tile n calls LevelOpener(n),
            // not the loop's final value.
            int level = n;
            LevelSelection target = ls;
            Button tile = Btn("Level" + n, content, () => target.LevelOpener(level));
            // Tiles sit 170 units apart on x: Level1 at 0, Level3 at 340.
            tile.transform.localPosition = new Vector3(170f * (n - 1), 0f, 0f);
            Img("Picture", tile.transform);
            Label("Number", tile.transform);
            GameObject stars = Go("Stars", tile.transform);
            for (int s = 1; s <= 3; s++) Img("Star" + s, stars.transform);
            // GetStars gets the Stars holder whose children are Star1..Star3.
            tile.gameObject.AddComponent<GetStars>().StarBase = stars;
            tiles[n - 1] = tile.gameObject;
        }
        // The handler gets the same scroll rect, content and tile array built above.
        ScrollContentHandler sch = view.AddComponent<ScrollContentHandler>();
        sch._scrRect = scroll;
        sch._contentRect = content;
        sch.mg_Levelobj = tiles;
        Pageanim anim = panel.AddComponent<Pageanim>();
        anim.Allobjs = new GameObject[0];

        // The swipe: level pages "Level_1".."Level_30" and the control whose 0-based index Play takes.
        GameObject swipe = Ui("LevelSwipe", panel.transform, false);
        ls._LevelSelectionSwipe = swipe;
        ls._LevelSwipeController = Go("SwipeController", swipe.transform);
        // maxValue is the level count minus one because the index is 0-based: with 30 levels the
        // swipe runs 0 to 29.
        ls._LevelSwipeController.AddComponent<SwipeControl>().maxValue = StaticVariables._iTotalLevels - 1;
        GameObject strip = Ui("SwipeContent", swipe.transform);
        for (int n = 1; n <= StaticVariables._iTotalLevels; n++)
        {
            // Pages stand 12 units apart on x; each has a Picture child with its own
            // SpriteRenderer, separate from the page's SpriteRenderer that becomes _BtnBase.
            GameObject page = Go("Level_" + n, strip.transform, new Vector3(12f * (n - 1), 0f, 0f));
            Go("Picture", page.transform).AddComponent<SpriteRenderer>();
            LevelContentUIScript lc = page.AddComponent<LevelContentUIScript>();
            lc._BtnBase = page.AddComponent<SpriteRenderer>();
            lc._stars = Children(page.transform, "Star", 3);
            lc._text = Go("Number", page.transform);
        }
        // ScrollViewpositioning gets the strip itself as its content.
        strip.AddComponent<ScrollViewpositioning>().MyContent = strip;

        // Play and UnlockAllLevels send their names to OnButtonClick like the other buttons.
        ls._LvlPlayButton = SelectionButton("Play", panel.transform);
        ls._goUnlockButton = SelectionButton("UnlockAllLevels", panel.transform).gameObject;
        foreach (string b in new[] { "Back", "coin", "watch", "MoreGames" }) SelectionButton(b, panel.transform);
    }

    static void BuildBowArrow(Transform canvas)
    {
        GameObject panel = Ui("BowArrowPanel", canvas, false);
        Effects(panel);
        Transform p = panel.transform;
        ls._BowArrowSelectionUI = panel;
        ls._BGForSelectionPage = Img("Background", p);
        ls._BGImages = Sprites("SelectionBG", 2);
        // The three tab buttons' Images are stored along with two tab sprites.
        ls._BowSelect = SelectionButton("Bow", p).GetComponent<Image>();
        ls._ArrowSelect = SelectionButton("Arrow", p).GetComponent<Image>();
        ls._ArrowPackSelect = SelectionButton("ArrowPack", p).GetComponent<Image>();
        ls._BowArrowSelectImages = Sprites("Tab", 2);
        ls._coinCount = Label("Coins", p);
        ls._ArrowCount = Label("Arrows", p);
        ls._BowArrowSelectionIndicator = Label("Indicator", p);
        ls._BowArrowPlayButton = SelectionButton("Play", p).GetComponent<Image>();
        // Each of these five sends its own name.
        foreach (string b in new[] { "Back", "CoinBuy", "Freecoin", "watch", "DiamondBuy" }) SelectionButton(b, p);

        // Bow section: bows 1-4, buy / video / equip, four upgrade buttons (child 0 bought, 1 cost, 2 lock), stat bars.
        LevelSelection target = ls;
        Transform bow = Ui("BowSection", p, false).transform;
        ls._BowSection = bow.gameObject;
        // Prev and Next skip OnButtonClick and call BowNextPrevClick with their names directly.
        ls._PrevBowBtn = Btn("BowPrev", bow, () => target.BowNextPrevClick("BowPrev")).gameObject;
        ls._NextBowBtn = Btn("BowNext", bow, () => target.BowNextPrevClick("BowNext")).gameObject;
        for (int i = 1; i <= 4; i++) SelectionButton("Bow" + i, bow);
        // The empty caption gives the button a Text child; _BowUpgradeButtonCostText and
        // _BowBuyCost both refer to that one Text, so writing either changes the same label.
        Button buyBow = SelectionButton("PurchaseBow", bow, caption: "");
        ls._BowBuyButton = buyBow.gameObject;
        ls._BowUpgradeButtonCostText = ls._BowBuyCost = buyBow.GetComponentInChildren<Text>(true);
        ls._BowEquipButton = SelectionButton("Equip", bow).gameObject;
        ls._WatchVideo = SelectionButton("WatchVideo", bow).gameObject;
        // The ad count label is a child of the watch-video button.
        ls.mTAdCount = Label("AdCount", ls._WatchVideo.transform);
        ls._FbConnect = SelectionButton("FbConnect", bow).gameObject;
        Image[] upgrades = new Image[4];
        ls._bowUpgradeCostText = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            Button up = SelectionButton("BowUpgrade" + (i + 1), bow);
            // The order of these three calls gives the child indices 0, 1, 2; only Bought starts
            // hidden.
            Img("Bought", up.transform, false);
            ls._bowUpgradeCostText[i] = Label("Cost", up.transform);
            Img("Lock", up.transform);
            upgrades[i] = up.GetComponent<Image>();
        }
        // The same four Images also go into the four separate fields.
        ls._BowUpgrade1 = upgrades[0]; ls._BowUpgrade2 = upgrades[1]; ls._BowUpgrade3 = upgrades[2]; ls._BowUpgrade4 = upgrades[3];
        ls.ZoomProgressBar = Img("Zoom", bow);
        ls.SpeedProgressBar = Img("Speed", bow);
        ls.StabilityProgressBar = Img("Stability", bow);
        ls.AccuracyProgressBar = Img("Accuracy", bow);
        // Per bow (index bow - 1): upgrade sprites per world, start stats, bonuses, price and the four upgrade costs.
        ls._BowUpgradeForWorlds = new BowUpgrade[4];
        // Bow prices by index; bow 1 costs nothing.
        int[] bowCost = { 0, 5000, 10000, 20000 };
        for (int b = 0; b < 4; b++)
        {
            BowUpgradeImages[] perWorld = new BowUpgradeImages[StaticVariables._iTotalWorlds];
            // For each world, four sprites named after the bow and world, e.g.
            // "Bow2World3Upgrade".
            for (int w = 0; w < perWorld.Length; w++) perWorld[w] = new BowUpgradeImages { _upgrades = Sprites("Bow" + (b + 1) + "World" + (w + 1) + "Upgrade", 4) };
            // Start stats rise with the bow: bow 1 starts at 0.3, bow 4 at 0.6, all four stats
            // equal.
            float start = 0.3f + 0.1f * b;
            // Upgrade costs scale with k and fall from upgrade 1 to 4: for bow 2 (k = 2) they are
            // 800, 600, 400, 200.
            int k = b + 1;
            ls._BowUpgradeForWorlds[b] = new BowUpgrade
            {
                _upgradesForBow = perWorld,
                ini_Zoom = start, ini_Speed = start, ini_Stability = start, ini_Accuracy = start,
                Zoom = 0.1f, Speed = 0.1f, Stability = 0.1f, Accuracy = 0.1f,
                iCostOfBow = bowCost[b],
                icostofUpdate1 = 400 * k, icostofUpdate2 = 300 * k, icostofUpdate3 = 200 * k, icostofUpdate4 = 100 * k
            };
        }

        // Arrow section: arrows 1-4, buy / video / equip, the four arrow stat bars.
        Transform arrow = Ui("ArrowSection", p, false).transform;
        ls._ArrowSection = arrow.gameObject;
        // Arrow Prev and Next likewise call ArrowNextPrevClick directly with their names.
        ls._PrevArrowBtn = Btn("ArrowPrev", arrow, () => target.ArrowNextPrevClick("ArrowPrev")).gameObject;
        ls._NextArrowBtn = Btn("ArrowNext", arrow, () => target.ArrowNextPrevClick("ArrowNext")).gameObject;
        for (int i = 1; i <= 4; i++) SelectionButton("Arrow" + i, arrow);
        Button buyArrow = SelectionButton("PurchaseArrow", arrow, caption: "");
        ls._ArrowBuyButton = buyArrow.gameObject;
        // As with the bow, both fields refer to the one Text under the purchase button.
        ls._ArrowUpdateBtnCostText = ls._ArrowBuyCost = buyArrow.GetComponentInChildren<Text>(true);
        ls._ArrowEquipButton = SelectionButton("Equip", arrow).gameObject;
        ls._WatchVideoBtn = SelectionButton("PurchaseArrowVideo", arrow).gameObject;
        ls.AdCount_Arrow = Label("AdCount", ls._WatchVideoBtn.transform);
        ls.Normal = Img("Normal", arrow);
        ls.Fire = Img("Fire", arrow);
        // The "Laser" image goes into the field Lasor.
        ls.Lasor = Img("Laser", arrow);
        ls.Fantasy = Img("Fantasy", arrow);
        // Entries 0 to 3 follow Arrow1..Arrow4; the first costs nothing and the prices double
        // after it: 3000, 6000, 12000.
        ls._ArrowUpgrades = new[]
        {
            new ArrowUpgrade { Normal = 0.4f, Fire = 0.1f, Lazer = 0.1f, Fantasy = 0.1f, CostOfArrow = 0 },
            new ArrowUpgrade { Normal = 0.5f, Fire = 0.6f, Lazer = 0.2f, Fantasy = 0.2f, CostOfArrow = 3000 },
            new ArrowUpgrade { Normal = 0.6f, Fire = 0.3f, Lazer = 0.7f, Fantasy = 0.3f, CostOfArrow = 6000 },
            new ArrowUpgrade { Normal = 0.7f, Fire = 0.4f, Lazer = 0.4f, Fantasy = 0.8f, CostOfArrow = 12000 },
        };

        // Arrow packs: tags 1-7 arrows, 8 and 9 the 1 h and 24 h free-arrow passes, with the pass countdown.
        Transform packs = Ui("ArrowPackSection", p, false).transform;
        ls._ArrowPackSection = packs.gameObject;
        ArrowPurchaseHandler aph = packs.gameObject.AddComponent<ArrowPurchaseHandler>();
        aph._CoinValForArrows = new Text[9];
        for (int t = 1; t <= 9; t++)
        {
            // Copied per pass so pack t calls OnArrowPurchase(t); its Text is stored at index t -
            // 1.
            int tag = t;
            aph._CoinValForArrows[t - 1] = Btn("Pack" + t, packs, () => aph.OnArrowPurchase(tag), "").GetComponentInChildren<Text>(true);
        }
        // The timer starts hidden; the same object is both the FreeArrowTimer's display and the
        // handler's TimerForFreeArrows.
        GameObject timer = Ui("FreeArrowTimer", packs, false);
        FreeArrowTimer fat = timer.AddComponent<FreeArrowTimer>();
        fat.TimerDisplay = timer;
        fat._Timer = Label("Time", timer.transform);
        // The panel's own labels show coins and arrows here; the handler's count labels and Play are the game scene's.
        aph.TimerForFreeArrows = timer;

        // The 3D stage: one model per world and item (index item + (world - 1) * 4); bows carry
        // their upgrade attachments as children 2 (zoom) to 5 (accuracy).
        Transform stage = Go("BowArrowStage").transform;
        // The camera and the selection particle start inactive.
        GameObject cam = Go("BowArrowCamera", stage, false);
        cam.AddComponent<Camera>();
        ls._BowArrowCamera = cam;
        ls._SelectionParticle = Go("SelectionParticle", stage, false);
        // Four models per world; the bow and arrow arrays share the same index.
        int models = StaticVariables._iTotalWorlds * 4;
        ls._Bow3DModels = new GameObject[models];
        ls._Arrow3DModels = new GameObject[models];
        string[] parts = { "Body", "String", "Scope", "Limbs", "Stabilizer", "Sight" };
        for (int i = 0; i < models; i++)
        {
            GameObject model = Go("BowModel" + (i + 1), stage, false);
            // Only Body and String (c < 2) start active; Scope, Limbs, Stabilizer and Sight are
            // children 2 to 5 and start hidden.
            for (int c = 0; c < parts.Length; c++) Go(parts[c], model.transform, c < 2);
            ls._Bow3DModels[i] = model;
            ls._Arrow3DModels[i] = Go("ArrowModel" + (i + 1), stage, false);
        }
    }

    static void BuildPopUps(Transform canvas)
    {
        // World unlock pop-up: stars or coins.
        GameObject unlock = Ui("UnlockWorldPopUp", canvas, false);
        // With a title, Effects returns the body, and every button and label below goes there.
        Transform unlockBody = Effects(unlock, "Unlock World");
        UnlockWorldScript uws = unlock.AddComponent<UnlockWorldScript>();
        uws._UnlockUsingStarsButton = SelectionButton("UnlockUsingStars", unlockBody).GetComponent<Image>();
        uws._UnlcokUsingCoinsButton = SelectionButton("UnlockUsingCoins", unlockBody).GetComponent<Image>();
        uws._StarsReqCount = Label("StarsNeeded", unlockBody);
        uws._StarsAvaCount = Label("StarsHave", unlockBody);
        uws._CoinsReqCount = Label("CoinsNeeded", unlockBody);
        uws._CoinsAvaCount = Label("CoinsHave", unlockBody);
        uws._CoinCountCommon = Label("Coins", unlockBody);
        uws._StarsCountCommon = Label("Stars", unlockBody);
        // Close and coin send their names like the unlock buttons.
        SelectionButton("Close", unlockBody);
        SelectionButton("coin", unlockBody);
        ls._UnlockWorldPopUp = unlock;

        // No-arrows pop-up.
        GameObject noArrows = Ui("NoArrowsPopUp", canvas, false);
        Transform noArrowsBody = Effects(noArrows, "No Arrows");
        // The message is fixed text set here.
        Label("Message", noArrowsBody, "You have no arrows left. Buy an arrow pack or a free-arrow pass.");
        SelectionButton("Ok", noArrowsBody);
        ls._NoArrowsPopUP = noArrows;

        // Coin shop: tag 1 the coin video, tags 2-6 the coin packs (billing).
        GameObject shop = Ui("CoinShop", canvas, false);
        Effects(shop);
        ShopPageHandler sph = shop.AddComponent<ShopPageHandler>();
        // Rewards by tag: tag 1 is a fixed 500, tags 2 to 6 come from StaticVariables; index t - 1
        // matches tag t.
        int[] rewards = { 500, StaticVariables._iShop2, StaticVariables._iShop3, StaticVariables._iShop4, StaticVariables._iShop5, StaticVariables._iShop6 };
        sph._BuyCost = new Text[6];
        sph._rewardsText = new Text[6];
        for (int t = 1; t <= 6; t++)
        {
            int tag = t;
            // Tag copied per pass; tag 1 is captioned "Watch", the others get an empty caption
            // whose Text becomes their cost label.
            Button b = Btn("Shop" + t, shop.transform, () => sph.OnBuyClick(tag), t == 1 ? "Watch" : "");
            sph._BuyCost[t - 1] = b.GetComponentInChildren<Text>(true);
            sph._rewardsText[t - 1] = Label("Reward", b.transform, "" + rewards[t - 1]);
        }
        // One label is both updated by UpdateCoinCount and the only entry in the handler's coin
        // labels.
        Text shopCoins = Label("ShopCoins", shop.transform);
        shop.AddComponent<UpdateCoinCount>()._CoinText = shopCoins;
        sph._CoinsText = new[] { shopCoins };
        sph._Title = Label("ShopTitle", shop.transform, "Coin Shop");
        sph._RemoveAds = Label("RemoveAds", shop.transform);
        // The shop closes through OnButtonClick with "Close".
        SelectionButton("Close", shop.transform);
        ls._CoinShop = shop;

        // Free-coin page: social rewards and the coin video.
        GameObject free = Ui("FreeCoinPage", canvas, false);
        Effects(free);
        Transform f = free.transform;
        // The social buttons send their lowercase names.
        ls._btnYouTube = SelectionButton("youtube", f).gameObject;
        ls._btnFacebook = SelectionButton("facebook", f).gameObject;
        ls._btnTwitter = SelectionButton("twitter", f).gameObject;
        ls._btnInstagram = SelectionButton("instagram", f).gameObject;
        ls._btnDownload = SelectionButton("download", f).gameObject;
        SelectionButton("watchad", f);
        SelectionButton("Close", f);
        // The page's coin label is driven by its own UpdateCoinCount.
        free.AddComponent<UpdateCoinCount>()._CoinText = Label("FreeCoins", f);
        ls.FreeCoinPage = free;
    }
}
