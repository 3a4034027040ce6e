// The host's OldScreens scene, built in code: the older world, level, store and upgrade screens
// (MenuManager and its *_UI screens), their pop-ups and the test-prefs seeder. The screens bounce in
// and out by their y scale, so a screen that is out sits at y scale 0.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
    /// <summary>
    /// x and z stay at 1, so only the y scale has to grow for a hidden screen part to appear.
    /// </summary>
    static readonly Vector3 OldScreensOut = new Vector3(1f, 0f, 1f);

    static void OldScreens()
    {
        Transform canvas = Ui("Canvas").transform;
        canvas.gameObject.AddComponent<Canvas>();

        // The seeder is a test object: ticked with the designer's test values, switched on when asked.
        SetPrefs_Test seeder = Add<SetPrefs_Test>("SetPrefs_Test", null, false);
        seeder.IsNeedPrefs = true;
        seeder.UnlockBows = 1; seeder.UnlockArrows = 4; seeder.UnlockWorlds = 1;
        seeder.UnlockW1Levels = 10; seeder.UnlockW2Levels = 5; seeder.UnlockW3Levels = 5;
        seeder.UnlockW4Levels = 1; seeder.UnlockW5Levels = 1;
        seeder.Coins = 5000; seeder.Gems = 100; seeder.Arrows = 50;

        MenuManager menu = Add<MenuManager>("MenuManager");
        // MenuManager receives two scene names.
        menu.SceneNamesT = new[] { "World1_Theme1", "World1_Theme2" };
        // This array has length 4, the same as Worlds and Btn_WorldLock below.
        menu.Is_UnlckWorlds = new string[4];
        MenuPopUpManager popUps = Add<MenuPopUpManager>("MenuPopUpManager");

        // Main page: the way into the screens below.
        Transform main = Ui("Page_Main", canvas).transform;
        // These lambdas read the myScript statics when clicked, not when built, so they can be
        // wired before those screens exist.
        Btn("Play", main, () => SelectWorld_UI.myScript.SelectWorld_In());
        Btn("Store", main, () => Store_UI.myScript.Store_In());
        Btn("Rate", main, () => popUps.PopUP_Rate_In());
        Btn("TestPrefs", main, () => seeder.gameObject.SetActive(true));

        // World select: world 1 is always open; Worlds[i] is world i+2 with its lock on top.
        SelectWorld_UI world = Add<SelectWorld_UI>("Screen_SelectWorld", canvas);
        Transform ws = world.transform;
        // Each screen part goes through OldScreensHide, so the whole screen starts collapsed to y
        // scale 0.
        world.Ttl = OldScreensHide(Label("Ttl", ws, "Select World").gameObject);
        world.Btn_Back = OldScreensHide(Btn("Btn_Back", ws, () => SelectWorld_UI.myScript.SelectWorld_Out()).gameObject);
        world.Btn_Mg = OldScreensHide(Btn("Btn_Mg", ws, () => Store_UI.myScript.Store_In()).gameObject);
        // The field Panel_Store holds the object named "Panel_Worlds", and every world button is
        // made its child.
        world.Panel_Store = OldScreensHide(Ui("Panel_Worlds", ws));
        world.Label_Gems = OldScreensHide(Label("Label_Gems", ws).gameObject);
        world.Label_Coins = OldScreensHide(Label("Label_Coins", ws).gameObject);
        // The theme panel starts inactive and is switched on only by the World 1 button.
        Transform themes = Ui("Panel_Themes", canvas, false).transform;
        // World 1 has no lock. Clicking it selects the world, closes the world screen and shows
        // the theme panel, in that order.
        Btn("World1", world.Panel_Store.transform, () =>
        {
            menu.Set_SelectWorld(1);
            SelectWorld_UI.myScript.SelectWorld_Out();
            themes.gameObject.SetActive(true);
        }, "World 1");
        menu.Worlds = new GameObject[4];
        menu.Btn_WorldLock = new GameObject[4];
        // For i from 0 to 3, w runs 2 to 5. For example, i = 0 builds "World2", which calls
        // Set_SelectWorld(2), and its lock calls PopUP_WorldPurchase_In(1). w is copied so each
        // lambda keeps its own value.
        for (int i = 0; i < 4; i++)
        {
            int w = i + 2;
            menu.Worlds[i] = Btn("World" + w, world.Panel_Store.transform, () => menu.Set_SelectWorld(w), "World " + w).gameObject;
            // The lock is a child of its world button, so it sits on top of it.
            menu.Btn_WorldLock[i] = Btn("Lock_World" + w, menu.Worlds[i].transform, () => popUps.PopUP_WorldPurchase_In(w - 1)).gameObject;
        }

        // World 1 levels, reached through its theme.
        World1Level_UI levels = Add<World1Level_UI>("Screen_World1Levels", canvas, false);
        Transform ls = levels.transform;
        for (int t = 1; t <= 2; t++)
        {
            int theme = t;
            // The level screen is created inactive, so it is switched on before World1Level_In
            // runs.
            Btn("Theme" + t, themes, () =>
            {
                menu.Set_Theme(theme);
                themes.gameObject.SetActive(false);
                levels.gameObject.SetActive(true);
                World1Level_UI.myScript.World1Level_In();
            }, "Theme " + t);
        }
        levels.Ttl = OldScreensHide(Label("Ttl", ls, "World 1").gameObject);
        levels.Btn_Back = OldScreensHide(Btn("Btn_Back", ls, () =>
        {
            World1Level_UI.myScript.World1Level_Out();
            SelectWorld_UI.myScript.SelectWorld_In();
        }).gameObject);
        levels.Btn_Mg = OldScreensHide(Btn("Btn_Mg", ls, () => Store_UI.myScript.Store_In()).gameObject);
        levels.Panel_W1Lvl = OldScreensHide(Ui("Panel_W1Lvl", ls));
        // LevelManager sits on the level panel, and its MyLevelsObj is the grid that holds the 15
        // level buttons.
        LevelManager levelManager = levels.Panel_W1Lvl.AddComponent<LevelManager>();
        levelManager.MyLevelsObj = Ui("Grid", levels.Panel_W1Lvl.transform);
        Sprite lockTex = Sprite("Lock"), bagOpen = Sprite("BonusBagOpen");
        // n only decides the bonus slots: levels 5, 10 and 15 get a bonus bag with the open-bag
        // sprite.
        for (int n = 1; n <= 15; n++)
        {
            Button b = Btn("LevelBtn", levelManager.MyLevelsObj.transform);
            LevelDetails d = b.gameObject.AddComponent<LevelDetails>();
            d.WorldNo = 1;
            d.LockTex = lockTex;
            d.Text_LevelNo = Label("Text_LevelNo", b.transform).gameObject;
            d.CountStars = new GameObject[3];
            for (int k = 0; k < 3; k++) d.CountStars[k] = Label("Star" + (k + 1), b.transform, "*").gameObject;
            if (n % 5 == 0)
            {
                d.Is_BonusLevel = true;
                d.BonusBag = Img("BonusBag", b.transform);
                d.BonusBagOpen = bagOpen;
            }
            // The level number comes from d.LevelNo at click time. This code never sets LevelNo,
            // so n plays no part in the selection.
            b.onClick.AddListener(() =>
            {
                MenuManager.myScript.Set_SelectLevel(d.LevelNo);
                Upgrade_UI.myScript.UpgradePage_In();
            });
        }

        // Store screen.
        Store_UI store = Add<Store_UI>("Screen_Store", canvas);
        Transform ss = store.transform;
        store.Ttl = OldScreensHide(Label("Ttl", ss, "Store").gameObject);
        store.Btn_Back = OldScreensHide(Btn("Btn_Back", ss, () => Store_UI.myScript.Store_Out()).gameObject);
        // This store button gets no click action.
        store.Btn_Mg = OldScreensHide(Btn("Btn_Mg", ss).gameObject);
        store.Panel_Store = OldScreensHide(Ui("Panel_Store", ss));
        Btn("Btn_Arrows", store.Panel_Store.transform, () => popUps.PopUP_ArrowLimit_In());

        // The upgrade screen is built last among the screens, after the store that its Btn_Mg
        // opens.
        OldScreensUpgrade(canvas, menu);

        // Pop-ups: each grows from scale 0 over its dark page.
        popUps.PopUp_Rate = OldScreensPopUp("PopUp_Rate", canvas, "Btn_RateLater");
        popUps.PopUp_ArrowLimit = OldScreensPopUp("PopUp_ArrowLimit", canvas, "Btn_ArrowLimitOk");
        popUps.PopUp_WorldPurchase = OldScreensPopUp("PopUp_WorldPurchase", canvas, "Btn_WorldClose");
        // The PopUpManager is fetched back from the returned object so the buy button can close
        // its pop-up.
        PopUpManager purchase = popUps.PopUp_WorldPurchase.GetComponent<PopUpManager>();
        popUps.Text_WorldLock = Label("Text_WorldLock", purchase.PopUP.transform);
        // Buying closes the pop-up first and then opens the store.
        Btn("Btn_BuyWorld", purchase.PopUP.transform, () =>
        {
            purchase.PopUp_Out();
            Store_UI.myScript.Store_In();
        });
    }

    static GameObject OldScreensHide(GameObject g)
    {
        g.transform.localScale = OldScreensOut;
        return g;
    }

    /// <summary>
    /// The dark page starts fully transparent and both parts start at scale zero, so nothing shows
    /// until the pop-up is opened. The close button calls this pop-up's own PopUp_Out.
    /// </summary>
    static GameObject OldScreensPopUp(string name, Transform parent, string close)
    {
        PopUpManager p = Add<PopUpManager>(name, parent);
        p.AlphaPage = Img("AlphaPage", p.transform);
        p.AlphaPage.color = new Color(0f, 0f, 0f, 0f);
        p.AlphaPage.transform.localScale = Vector3.zero;
        p.PopUP = Ui("PopUP", p.transform);
        p.PopUP.transform.localScale = Vector3.zero;
        Btn(close, p.PopUP.transform, () => p.PopUp_Out());
        return p.gameObject;
    }

    /// <summary>The upgrade screen: UpgradePage sits on the panel that is up from the start, so its
    /// Start has set UpgradePage.myScript long before Upgrade_UI opens the first tab.</summary>
    static void OldScreensUpgrade(Transform canvas, MenuManager menu)
    {
        Upgrade_UI ui = Add<Upgrade_UI>("Screen_Upgrade", canvas);
        Transform us = ui.transform;
        ui.TtlBar = OldScreensHide(Label("TtlBar", us, "Upgrade").gameObject);
        ui.PanelUpgrade = OldScreensHide(Ui("PanelUpgrade", us));
        // Back closes the upgrade screen and returns to the World 1 level screen.
        ui.Btn_Back = OldScreensHide(Btn("Btn_Back", us, () =>
        {
            Upgrade_UI.myScript.UpgradePage_Out();
            World1Level_UI.myScript.World1Level_In();
        }).gameObject);
        ui.Btn_Next = OldScreensHide(Btn("Btn_Next", us, () => MenuManager.myScript.LoadGame()).gameObject);
        ui.Btn_Mg = OldScreensHide(Btn("Btn_Mg", us, () => Store_UI.myScript.Store_In()).gameObject);

        Transform panel = ui.PanelUpgrade.transform;
        UpgradePage page = ui.PanelUpgrade.AddComponent<UpgradePage>();
        // The tab numbers run 1 to 3 in the same order as the pages in TabCanvas, which run 0 to
        // 2.
        page.Tab_Bows = Btn("Tab_Bows", panel, () => UpgradePage.myScript.TabSwitching(1)).GetComponent<Image>();
        page.Tab_Arrows = Btn("Tab_Arrows", panel, () => UpgradePage.myScript.TabSwitching(2)).GetComponent<Image>();
        page.Tab_ArrowsPacks = Btn("Tab_ArrowsPacks", panel, () => UpgradePage.myScript.TabSwitching(3)).GetComponent<Image>();
        // page.TabCanvas and ui.UpgradePages hold one shared array instance, and all three tab
        // pages start inactive.
        page.TabCanvas = ui.UpgradePages = new[]
        {
            Ui("Page_Bows", panel, false), Ui("Page_Arrows", panel, false), Ui("Page_ArrowPacks", panel, false)
        };
        // Each model holder is created outside the canvas, and the same object is given to both
        // UpgradePage and Upgrade_UI.
        page.BowsObj = ui.BowsObj = Go("BowsObj", null, false);
        page.ArrowsObj = ui.ArrowsObj = Go("ArrowsObj", null, false);
        page.Bows = new GameObject[20]; page.BowDetails = new GameObject[20];
        page.Arrows = new GameObject[20]; page.ArrowDetails = new GameObject[20];
        Transform bowList = Ui("BowList", page.TabCanvas[0].transform).transform;
        Transform arrowList = Ui("ArrowList", page.TabCanvas[1].transform).transform;
        // For i from 0 to 19, n runs 1 to 20 and fills all 20 slots of all four arrays. For
        // example, i = 0 builds BowModel1, a Bow1 button that calls Set_SelectedBow(1), and
        // BowDetails1 in BowDetails[0].
        for (int i = 0; i < 20; i++)
        {
            int n = i + 1;
            page.Bows[i] = Go("BowModel" + n, page.BowsObj.transform);
            page.Arrows[i] = Go("ArrowModel" + n, page.ArrowsObj.transform);
            Btn("Bow" + n, bowList, () => UpgradePage.myScript.Set_SelectedBow(n));
            Btn("Arrow" + n, arrowList, () => UpgradePage.myScript.Set_SelectedArrow(n));
            page.ArrowDetails[i] = Label("ArrowDetails" + n, page.TabCanvas[1].transform, "Arrow " + n).gameObject;
            page.BowDetails[i] = OldScreensBowDetails(page.TabCanvas[0].transform, n);
        }
    }

    /// <summary>
    /// Each stat is a base value plus 0.02 per bow, and each second value adds 0.15 on top. Bow 1
    /// gets 0.22, 0.32, 0.27 and 0.37, with seconds of 0.37, 0.47, 0.42 and 0.52. Bow 20 gets 0.6,
    /// 0.7, 0.65 and 0.75, with seconds of 0.75, 0.85, 0.8 and 0.9, so every value stays below 1.
    /// </summary>
    static GameObject OldScreensBowDetails(Transform parent, int n)
    {
        Upgrade_Bow b = Add<Upgrade_Bow>("BowDetails" + n, parent);
        b.CountBow = n;
        b.Value_Zoom = 0.2f + 0.02f * n; b.Value_Speed = 0.3f + 0.02f * n;
        b.Value_Stability = 0.25f + 0.02f * n; b.Value_Accuracy = 0.35f + 0.02f * n;
        b.Value_Zoom2 = b.Value_Zoom + 0.15f; b.Value_Speed2 = b.Value_Speed + 0.15f;
        b.Value_Stability2 = b.Value_Stability + 0.15f; b.Value_Accuracy2 = b.Value_Accuracy + 0.15f;
        b.Image_Zoom = Img("Bar_Zoom", b.transform);
        b.Image_Speed = Img("Bar_Speed", b.transform);
        b.Image_Stability = Img("Bar_Stability", b.transform);
        b.Image_Accuracy = Img("Bar_Accuracy", b.transform);
        b.UpgradeCheckBox = new Image[4];
        b.UpgradeObj = new GameObject[4];
        // Upgrade levels run 1 to 4. no is copied so each button passes its own level to this
        // bow's own Upgrade_Bow.
        for (int k = 0; k < 4; k++)
        {
            int no = k + 1;
            b.UpgradeCheckBox[k] = Img("Check" + no, b.transform);
            b.UpgradeObj[k] = Label("Upgraded" + no, b.transform, "Upgraded " + no).gameObject;
            Btn("Upgrade" + no, b.transform, () => b.Set_BowsUpgradedValue(no));
        }
        return b.gameObject;
    }
}
