// The older world, level and upgrade screens in the host's OldScreens scene.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OldScreensTests
{
    /// <summary>
    /// There is no null check, so a path that does not resolve throws NullReferenceException rather
    /// than failing an assertion.
    /// </summary>
    static T At<T>(string path) where T : Component { return Session.Find(path).GetComponent<T>(); }
    static string Txt(string path) { return At<Text>(path).text; }

    [Fact]
    public void WorldsLevelsUpgradesAndThemeLoadThroughLoadingScene()
    {
        StaticVariables._SceneToLoad = "";
        Session s = TestKit.Start("OldScreens", () =>
        {
            // Only the first world key is set to true, and the lock checks below show it belongs
            // to world 2.
            PlayerPrefs.SetString(MyGamePrefs.UnLckd_Worlds[0], "true");
            PlayerPrefs.SetInt(StaticVariables._sTotalArrows, 5);  // the loading page asks for arrows
        });
        s.Do("tap Play");
        s.Do("wait 1.5");
        // After 1.5 seconds, the world screen's title has scaled fully in.
        Assert.Equal(1f, Session.Find("Screen_SelectWorld/Ttl").transform.localScale.y, 2);
        // Worlds lock from their keys: "true" opens world 2, the seeded "false" keeps the others shut.
        Assert.Null(Session.Find("Lock_World2"));
        Assert.True(At<Button>("World2").enabled);
        Assert.NotNull(Session.Find("Lock_World3"));
        Assert.False(At<Button>("World3").enabled);
        Assert.Equal("false", PlayerPrefs.GetString(MyGamePrefs.UnLckd_Worlds[3]));

        s.Do("tap TestPrefs");  // the seeder runs through every world key and on to the totals
        // TestPrefs writes 10 open levels for world 1, 5000 coins and 50 arrows.
        Assert.Equal(10, PlayerPrefs.GetInt(MyGamePrefs.UnLckd_WL1Levels));
        Assert.Equal(5000, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins));
        Assert.Equal(50, PlayerPrefs.GetInt(MyGamePrefs.TotalArrow));

        s.Do("tap Lock_World4");
        // World 4's lock message quotes its name and offers a purchase.
        Assert.Equal("You Don't have enough Stars to Unlock ''Sports Champion''\nWould you like to Purchase?", Txt("Text_WorldLock"));
        s.Do("tap Btn_WorldClose");

        s.Do("tap World1");
        s.Do("tap Theme2");
        s.Do("wait 1.5");
        // World 1 now has 10 levels open, so tile 10 shows its number and tile 11 is blank.
        Assert.Equal("10", Txt("Level10/Text_LevelNo"));
        Assert.Equal("", Txt("Level11/Text_LevelNo"));

        s.Do("tap Level3");
        s.Do("wait 1");
        // Choosing level 3 saves it and opens the upgrade page on the bows tab.
        Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel));
        Assert.NotNull(Session.Find("Page_Bows"));
        Assert.NotNull(Session.Find("BowModel1"));
        s.Do("tap Tab_Arrows");
        Assert.Null(Session.Find("Page_Bows"));
        Assert.NotNull(Session.Find("ArrowModel1"));
        // The inactive tab is drawn at half alpha.
        Assert.Equal(0.5f, At<Image>("Tab_Bows").color.a);
        s.Do("tap Tab_Bows");
        s.Do("tap Bow2");
        s.Do("tap Upgrade3");
        s.Do("wait 1.2");
        Upgrade_Bow bow = At<Upgrade_Bow>("BowDetails2");
        // BowsUpgradedValue[1] is bow 2's colon-separated string. Upgrade3 sets its third field,
        // moves the stability bar to its upgraded value and shows Check3.
        Assert.Equal("0:0:1:0", PlayerPrefs.GetString(MyGamePrefs.BowsUpgradedValue[1]));
        Assert.Equal(bow.Value_Stability2, bow.Image_Stability.fillAmount, 3);
        Assert.NotNull(Session.Find("BowDetails2/Check3"));
        s.Do("tap Tab_Arrows");
        s.Do("tap Arrow4");
        // Tapping arrow 4 saves the pair bow 2 and arrow 4.
        Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.SelectedBow));
        Assert.Equal(4, PlayerPrefs.GetInt(MyGamePrefs.SelectedArrow));
        Assert.Empty(Engine.Errors);

        s.Do("tap Btn_Next");
        Assert.Equal("LoadingScene", s.Scene);
        // The loading page logs level 3, then loads World1_Theme2 with world 1 selected.
        Assert.Contains("log: LevelMgr Selected Level No:3", s.Do("wait 3"));
        Assert.Equal("World1_Theme2", s.Scene);
        Assert.Equal(1, StaticVariables._iSelectedWorld);
    }

    [Fact]
    public void SeededWorldKeys_UnlockTheWorldsOnTheNextStart()
    {
        // TestPrefs runs in one session, and a new Session on the same save shows the seeded world
        // keys taking effect at start.
        TestKit.Start("OldScreens").Do("tap TestPrefs");
        Session s = new Session("OldScreens");
        s.Do("tap Play");
        s.Do("wait 1.5");
        Assert.Null(Session.Find("Lock_World5"));
        Assert.True(At<Button>("World5").enabled);
    }

    [Fact]
    public void LevelButtons_LockAboveSavedCount_OpenBonusBagsBelowIt_ShowSavedStars()
    {
        Session s = TestKit.Start("OldScreens", () =>
        {
            // Stars are keyed at n - 1: level 1 gets 3, level 2 gets 2, level 4 gets 7, and level
            // 3 gets none.
            PlayerPrefs.SetInt(MyGamePrefs.UnLckd_WL1Levels, 10);
            PlayerPrefs.SetInt(MyGamePrefs.LevelStars[0], 3);  // level n reads the key at n - 1
            PlayerPrefs.SetInt(MyGamePrefs.LevelStars[1], 2);
            PlayerPrefs.SetInt(MyGamePrefs.LevelStars[3], 7);
        });
        s.Do("tap Play");
        s.Do("wait 1.5");
        s.Do("tap World1");
        s.Do("tap Theme1");
        s.Do("wait 1.5");
        Assert.Equal("10", Txt("Level10/Text_LevelNo"));
        // Tiles up to the saved count of 10 are enabled; tile 11 is disabled, with the Lock sprite
        // and no number.
        Assert.True(At<Button>("Level10").enabled);
        Assert.Equal("", Txt("Level11/Text_LevelNo"));
        Assert.False(At<Button>("Level11").enabled);
        Assert.Equal("Lock", At<Image>("Level11").sprite.name);
        // Level 5, below the count, shows an open bonus bag, while level 10's bag has no sprite.
        Assert.Equal("BonusBagOpen", At<Image>("Level5/BonusBag").sprite.name);
        Assert.Null(At<Image>("Level10/BonusBag").sprite);
        Assert.NotNull(Session.Find("Level2/Star2"));
        Assert.Null(Session.Find("Level2/Star3"));
        // A saved 7 still shows Star3, and level 3, with nothing saved, shows no star.
        Assert.NotNull(Session.Find("Level4/Star3"));
        Assert.NotNull(Session.Find("Level1/Star3"));
        Assert.Null(Session.Find("Level3/Star1"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BowUpgrade_SetsOneFieldOfTheSavedString_AndMovesThatBar()
    {
        // Bow 1 starts with fields one and four set, so zoom shows its upgraded bar, speed its
        // base bar, and there is no Check2.
        Session s = TestKit.Start("OldScreens", () => PlayerPrefs.SetString(MyGamePrefs.BowsUpgradedValue[0], "1:0:0:1"));
        Upgrade_UI.myScript.UpgradePage_In();
        s.Do("wait 2");
        Upgrade_Bow bow = At<Upgrade_Bow>("BowDetails1");
        Assert.Equal(bow.Value_Zoom2, bow.Image_Zoom.fillAmount, 3);
        Assert.Equal(bow.Value_Speed, bow.Image_Speed.fillAmount, 3);
        Assert.Null(Session.Find("BowDetails1/Check2"));

        // After Upgrade2 and the direct call with 5, only field two has changed on bow 1's string,
        // and bow 2's string stays 0:0:0:0.
        s.Do("tap Upgrade2");
        bow.Set_BowsUpgradedValue(5);
        s.Do("wait 1.2");
        Assert.Equal("1:1:0:1", PlayerPrefs.GetString(MyGamePrefs.BowsUpgradedValue[0]));
        Assert.Equal("0:0:0:0", PlayerPrefs.GetString(MyGamePrefs.BowsUpgradedValue[1]));
        Assert.Equal(bow.Value_Speed2, bow.Image_Speed.fillAmount, 3);
        Assert.NotNull(Session.Find("BowDetails1/Check2"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LoadGame_ThemeWithNoScene_Stays()
    {
        StaticVariables._SceneToLoad = "";
        Session s = TestKit.Start("OldScreens");
        // With theme 0 and an empty scene name, LoadGame leaves the name empty and the scene
        // unchanged.
        MenuManager.myScript.Set_Theme(0);
        MenuManager.myScript.LoadGame();
        s.Do("wait 0.1");
        Assert.Equal("", StaticVariables._SceneToLoad);
        Assert.Equal("OldScreens", s.Scene);
        Assert.Empty(Engine.Errors);
    }
}
