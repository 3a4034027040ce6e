// Level selection through the host's LevelSelection scene, and the rules it rests on.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds its own session through Open or TestKit.Start. Statics such as
/// StaticVariables.mMenuState and MyAdsManager.TestPurchaseSucceeds are shared by all tests, so
/// Open resets the ones these tests read.
/// </summary>
public class LevelSelectionTests
{
    /// <summary>A fresh save with these ints, the statics a new launch has, LevelSelection started at
    /// its world cards; then the commands.</summary>
    static Session Open(string keys, params string[] commands)
    {
        // The setup callback writes the statics a new launch has, so the scene opens on its world
        // cards with world 1 and level 1 selected, whatever an earlier test left in them.
        Session s = TestKit.Start("LevelSelection", () =>
        {
            StaticVariables.b_IsShowWorldSelectionInStart = true;
            StaticVariables._iSelectedWorld = 1;
            StaticVariables._iCurrentLevelNo = 1;
            StaticVariables._SceneToLoad = "LevelSelection";
            // Billing is made to answer unpaid, so in these tests only coin, star and video paths
            // grant anything.
            MyAdsManager.TestPurchaseSucceeds = false;
            // Each space-separated entry must be key=value with an integer value. An entry without
            // '=' throws IndexOutOfRangeException and a non-integer throws FormatException. An
            // empty string seeds nothing, and a repeated key keeps its last value.
            foreach (string kv in keys.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                PlayerPrefs.SetInt(kv.Split('=')[0], int.Parse(kv.Split('=')[1]));
        });
        Do(s, "wait 1");
        Do(s, commands);
        return s;
    }

    static void Do(Session s, params string[] commands)
    {
        // A tap on an absent or inactive object reports "no active object", and this turns that
        // report into a failure, so a command sequence cannot silently miss a button.
        foreach (string c in commands) Assert.DoesNotContain("no active object", s.Do(c));
    }

    /// <summary>The bow/arrow panel for level 1 of world 1.</summary>
    static readonly string[] ToBowPanel = { "tap WorldCard1", "wait 1.5", "tap Level1", "wait 2" };

    static int Int(string key) { return PlayerPrefs.GetInt(key); }
    /// <summary>
    /// Asserting the object exists first makes a missing name fail as an assertion instead of a
    /// NullReferenceException on GetComponent.
    /// </summary>
    static T Get<T>(string name) { GameObject g = Session.Find(name); Assert.NotNull(g); return g.GetComponent<T>(); }
    /// <summary>
    /// A null from Session.Find counts as not shown; the free-coin test uses this to see reward
    /// buttons disappear.
    /// </summary>
    static bool Shown(string name) { return Session.Find(name) != null; }
    static int Coins { get { return Int(StaticVariables._sTotalCoins); } }
    static void NoErrors() { Assert.Empty(Engine.Errors); }

    [Fact]
    public void LockedWorldShowsItsPriceAndUnlocksWithCoins()
    {
        // World 2 costs 10000 coins, so the seeded 15000 leaves 5000 after the coin unlock below.
        Session s = Open("TotalCoinsAvaliable=15000", "tap World2");
        // The locked card states both prices: 40 stars or 10000 coins. Once world 2 is unlocked,
        // the same text is empty.
        Assert.Equal("Get 40 Stars to Unlock\nor\nUnlock with 10000 Coins", Get<Text>("WorldCard2/Text").text);
        Do(s, "tap WorldCard2", "wait 2");
        Assert.Equal(e_MENU_STATE.UnlockWorldPopUp, StaticVariables.mMenuState);
        Assert.Equal("10000", Get<Text>("CoinsNeeded").text);
        Do(s, "tap UnlockUsingCoins", "wait 2.5");
        // The unlocked-world count goes from 1 to 2, and the coins go from 15000 to 5000.
        Assert.Equal(2, Int(StaticVariables._sUnlockedWorldCount));
        Assert.Equal(5000, Coins);
        Do(s, "tap World2");
        Assert.Equal("", Get<Text>("WorldCard2/Text").text);
        // An unlocked card goes straight to its levels instead of the popup and makes world 2 the
        // selected world.
        Do(s, "tap WorldCard2", "wait 1.5");
        Assert.Equal(e_MENU_STATE.LevelSelection, StaticVariables.mMenuState);
        Assert.Equal(2, StaticVariables._iSelectedWorld);
        NoErrors();
    }

    [Fact]
    public void LevelTilesShowLockAndStarsAndATileSetsTheLevelScene()
    {
        // World 1 has two levels open; level 1 saved 3 stars and level 2 saved 1. Ten arrows are
        // seeded so the loading page lets the level start.
        Session s = Open("TotalArrowsAvaliable=10 TotalUnlockedLevelsInWorld1=2 StarsCollectedInEachLevel1_1=3 StarsCollectedInEachLevel1_2=1",
            "tap WorldCard1", "wait 1.5");
        // This counts active star objects on the first three tiles: 3 and 1 from the seeds, and 0
        // for level 3, which was never played.
        Assert.Equal(new[] { 3, 1, 0 }, new[] { 1, 2, 3 }.Select(n => Get<GetStars>("Level" + n)._stars.Count(g => g.activeSelf)));
        // Only tiles up to the unlocked count of 2 are interactable. Level 3 is locked but still
        // shows its number.
        Assert.Equal(new[] { true, true, false }, new[] { 1, 2, 3 }.Select(n => Get<Button>("Level" + n).interactable));
        Assert.Equal("3", Get<Text>("Level3/Number").text);
        Do(s, "tap Level2", "wait 2");
        Assert.Equal(e_MENU_STATE.BowArrowSelection, StaticVariables.mMenuState);
        Assert.Equal(2, StaticVariables._iCurrentLevelNo);
        // Level 2 is even, so its scene is world 1's Theme2; the swipe test shows an odd level
        // getting Theme1.
        Assert.Equal("World1_Theme2", StaticVariables._SceneToLoad);
        Do(s, "tap Play", "wait 1.5");
        Assert.Equal("LoadingScene", s.Scene);
        NoErrors();
    }

    [Fact]
    public void BowBoughtUpgradedArrowBoughtAndEquipped()
    {
        // From 20000 coins, bow 2 costs 5000, its zoom upgrade 800 and arrow 2 3000, leaving
        // 15000, 14200 and 11200 in turn.
        Session s = Open("TotalCoinsAvaliable=20000 TotalArrowsAvaliable=10", ToBowPanel);
        Do(s, "tap BowNext", "tap PurchaseBow");
        Assert.Equal(15000, Coins);
        // The ownership int keeps a leading 1 and one digit per slot from 2 on, so owning bow 2
        // turns 1000 into 1100.
        Assert.Equal(1100, Int("UnlockedBowInWorld_1"));
        Assert.True(Shown("BowSection/Equip"));
        Do(s, "tap BowUpgrade1");
        Assert.Equal(14200, Coins);
        // Bow 2's upgrade int also has a leading 1 and one digit per upgrade. Zoom is the
        // thousands digit, so 10000 becomes 11000, and the zoom bar fills to 0.5.
        Assert.Equal(11000, Int("UpgradedStateOfBowSelectd1_2"));
        Assert.Equal(0.5f, Get<Image>("Zoom").fillAmount, 3);
        Do(s, "tap Arrow", "tap ArrowNext", "tap PurchaseArrow");
        Assert.Equal(11200, Coins);
        Assert.Equal(1100, Int("UnlockedArrowInWorld_1"));
        // Equipping the arrow starts the level and saves bow 2 and arrow 2 as the selection.
        Do(s, "tap ArrowSection/Equip", "wait 1.5");
        Assert.Equal("LoadingScene", s.Scene);
        Assert.Equal(2, Int(StaticVariables._sSelectedBow));
        Assert.Equal(2, Int(StaticVariables._sSelectedArrow));
        NoErrors();
    }

    [Fact]
    public void ArrowPackAddsArrowsAndStartsTheLevel()
    {
        // Pack 1 costs 300 coins for 10 arrows: 1000 coins become 700, and the arrows go from 0 to
        // 10.
        Session s = Open("TotalCoinsAvaliable=1000", ToBowPanel);
        Do(s, "tap ArrowPack", "tap Pack1");
        Assert.Equal(700, Coins);
        Assert.Equal(10, Int(StaticVariables._sTotalArrows));
        // Now that arrows are in stock, the flow passes through LoadingScene to level 1's scene,
        // World1_Theme1.
        Do(s, "wait 1.5");
        Assert.Equal("LoadingScene", s.Scene);
        NoErrors();
        Do(s, "wait 2.5");
        Assert.Equal("World1_Theme1", s.Scene);
    }

    [Fact]
    public void FreeCoinPagePaysEachRewardOnceAndHidesUsedButtons()
    {
        // No coins are seeded, so the 1500 checked below is the sum of the three rewards.
        Session s = Open("TotalArrowsAvaliable=10", ToBowPanel);
        Do(s, "tap Freecoin", "wait 1", "tap youtube", "tap facebook", "tap watchad", "wait 0.2");
        Assert.Equal(1500, Coins);
        Assert.False(Shown("youtube") || Shown("facebook"));
        Do(s, "tap FreeCoinPage/Close", "wait 1");
        Assert.Equal(e_MENU_STATE.BowArrowSelection, StaticVariables.mMenuState);
        // After closing, the bow panel's own counter shows the same 1500.
        Assert.Equal("1500", Get<Text>("BowArrowPanel/Coins").text);
        // Reopening the page keeps the youtube and facebook buttons hidden while twitter and
        // instagram, which were never tapped, are still there.
        Do(s, "tap Freecoin", "wait 1");
        Assert.False(Shown("youtube") || Shown("facebook"));
        Assert.True(Shown("twitter") && Shown("instagram"));
        NoErrors();
    }

    [Fact]
    public void StarsUnlockOnlyWithEnoughStarsAndTooFewCoinsOpenTheShop()
    {
        // 14 levels with 3 stars: 42, enough for world 2 (40) but not world 3 (125).
        string stars = string.Join(" ", Enumerable.Range(1, 14).Select(n => "StarsCollectedInEachLevel1_" + n + "=3"));
        // No coins are seeded, so paying coins for world 3 cannot succeed.
        Session s = Open(stars, "tap World3", "tap WorldCard3", "wait 2");
        // 42 stars fall short of world 3's 125, so the stars button's enabled flag is off.
        Assert.False(Get<Button>("UnlockUsingStars").enabled);
        Do(s, "tap UnlockUsingCoins", "wait 1.5");
        Assert.Equal(e_MENU_STATE.Store, StaticVariables.mMenuState);
        Assert.Equal(1, Int(StaticVariables._sUnlockedWorldCount));
        Do(s, "tap CoinShop/Close", "wait 1");
        // Closing the shop returns to the unlock popup it was opened from, with the world count
        // still 1.
        Assert.Equal(e_MENU_STATE.UnlockWorldPopUp, StaticVariables.mMenuState);
        Do(s, "tap UnlockWorldPopUp/Body/Close", "wait 2", "tap World2", "tap WorldCard2", "wait 2");
        Button starsButton = Get<Button>("UnlockUsingStars");
        // For world 2, the 42 stars clear the 40 needed, so the button is both enabled and
        // interactable.
        Assert.True(starsButton.enabled && starsButton.interactable);
        Do(s, "tap UnlockUsingStars", "wait 1");
        Assert.Equal(2, Int(StaticVariables._sUnlockedWorldCount));
        // Paying with stars leaves the coins at their starting 0.
        Assert.Equal(0, Coins);
        NoErrors();
    }

    [Fact]
    public void PackPricesShopForTooFewCoinsAndPassRefusedWhileMoreThanAnHourLeft()
    {
        Session s = Open("TotalCoinsAvaliable=200", ToBowPanel);
        Do(s, "tap ArrowPack");
        // These are the prices of the nine arrow packs in order. Pack 8 at 15000 and pack 9 at
        // 65000 are the timed free-arrow passes tested below.
        Assert.Equal(new[] { "300", "700", "1300", "1850", "2250", "2750", "3300", "15000", "65000" },
            Enumerable.Range(1, 9).Select(t => Get<Text>("Pack" + t + "/Text").text));
        // With 200 coins, pack 1 at 300 cannot be paid, so the coin shop opens and neither coins
        // nor arrows change.
        Do(s, "tap Pack1", "wait 1");
        Assert.True(Shown("CoinShop/Shop2"));
        Assert.Equal(200, Coins);
        Assert.Equal(0, Int(StaticVariables._sTotalArrows));

        // This is a new session: 80000 coins buy pack 8 for 15000, leaving 65000, and turn on a
        // pass whose timer starts just under one hour.
        s = Open("TotalCoinsAvaliable=80000", ToBowPanel);
        Do(s, "tap ArrowPack", "tap Pack8");
        Assert.Equal(65000, Coins);
        Assert.Equal(1, Int(StaticVariables._ArrowFreeTimeAva));
        Assert.StartsWith("00:59:", Get<Text>("FreeArrowTimer/Time").text);
        Do(s, "tap Pack9");   // an hour or less left: the 24 h pass is sold
        Assert.Equal(0, Coins);
        // Coins are refilled so that refusing pack 8 shows up as an unchanged 15000, not as a lack
        // of coins.
        PlayerPrefs.SetInt(StaticVariables._sTotalCoins, 15000);
        Do(s, "tap Pack8");   // more than an hour left: refused
        Assert.Equal(15000, Coins);
        // The saved end time comes from pack 9, about 24 hours ahead; pack 8's refusal left it as
        // it was.
        Assert.InRange((DateTime.Parse(PlayerPrefs.GetString(StaticVariables._ArrowFreeTime)) - DateTime.Now).TotalHours, 23.9, 24);
        NoErrors();
    }

    [Fact]
    public void OwnershipDigitsPerWorldAndPlayKeepsTheLastOwnedBow()
    {
        Session s = Open("TotalCoinsAvaliable=100000 TotalArrowsAvaliable=10", ToBowPanel);
        Do(s, "tap Bow3", "tap PurchaseBow");
        // Bow 3 is the tens digit, so 1000 becomes 1010; bow 4 then sets the ones digit, giving
        // 1011.
        Assert.Equal(1010, Int("UnlockedBowInWorld_1"));
        Do(s, "tap Bow4", "tap PurchaseBow");
        Assert.Equal(1011, Int("UnlockedBowInWorld_1"));
        Do(s, "tap Arrow", "tap Arrow4", "tap PurchaseArrow");
        // Arrows keep their own int, where arrow 4 alone gives 1001. World 2's bow int stays at
        // its default 1000, so ownership is kept per world.
        Assert.Equal(1001, Int("UnlockedArrowInWorld_1"));
        Assert.Equal(1000, Int("UnlockedBowInWorld_2"));
        // Bow 2 by videos: three views, the count on the button going down.
        Do(s, "tap Bow", "tap Bow2", "tap WatchVideo", "wait 0.3", "tap WatchVideo", "wait 0.3");
        // After two of three views, the button's count reads 1. The third view gives bow 2,
        // setting its hundreds digit for 1111.
        Assert.Equal("1", Get<Text>("WatchVideo/AdCount").text);
        Do(s, "tap WatchVideo", "wait 0.3");
        Assert.Equal(1111, Int("UnlockedBowInWorld_1"));
        // An unowned arrow previewed is not taken into play: the last owned one is saved.
        Do(s, "tap Arrow", "tap Arrow3", "tap BowArrowPanel/Play");
        // Arrow 3 was never bought, so Play saves arrow 4, the last one owned, together with bow
        // 2.
        Assert.Equal(4, Int(StaticVariables._sSelectedArrow));
        Assert.Equal(2, Int(StaticVariables._sSelectedBow));
        NoErrors();
    }

    // Views for a bow count apart from those for the arrow of the same slot, and apart in each world.
    [Fact]
    public void AdViewsCountPerSlotKindAndWorld()
    {
        // Two worlds are unlocked so that world 2's first level can be reached later in this test.
        Session s = Open("TotalArrowsAvaliable=10 TotalWorldsUnlocked=2", ToBowPanel);
        Do(s, "tap Bow2", "tap WatchVideo", "wait 0.3", "tap WatchVideo", "wait 0.3");
        Assert.Equal("1", Get<Text>("WatchVideo/AdCount").text);
        Do(s, "tap Arrow", "tap Arrow2");
        // Bow 2's two views did not lower arrow 2's count, which still reads 3.
        Assert.Equal("3", Get<Text>("PurchaseArrowVideo/AdCount").text);
        // After leaving the panel and going back to the world cards, world 2's level 1 panel shows
        // bow 2 still needing all 3 views.
        Do(s, "tap BowArrowPanel/Back", "wait 1.5", "key Escape", "wait 1.5", "tap World2", "tap WorldCard2", "wait 1.5", "tap Level1", "wait 2", "tap Bow2");
        Assert.Equal("3", Get<Text>("WatchVideo/AdCount").text);
        NoErrors();
    }

    [Fact]
    public void UpgradeCostsItsSlotSetsItsDigitOnceAndTooFewCoinsOpenTheShop()
    {
        // 250 coins cover bow 1's accuracy upgrade at 100, leaving 150, which is short of zoom's
        // 400.
        Session s = Open("TotalCoinsAvaliable=250 TotalArrowsAvaliable=10", ToBowPanel);
        Do(s, "tap BowUpgrade4");   // accuracy: the ones digit, 100 coins for bow 1
        // Bow 1's upgrade int starts at 10000 and accuracy is its ones digit, giving 10001, with
        // the accuracy bar at 0.4.
        Assert.Equal(10001, Int("UpgradedStateOfBowSelectd1_1"));
        Assert.Equal(150, Coins);
        Assert.Equal(0.4f, Get<Image>("Accuracy").fillAmount, 3);
        // The bought upgrade's button stops being interactable, and bow 1's sight object is
        // switched on.
        Assert.False(Get<Button>("BowUpgrade4").interactable);
        Assert.True(Session.Find("BowModel1/Sight").activeSelf);
        Do(s, "tap BowUpgrade1", "wait 1");   // zoom costs 400
        // Too few coins opens the store, and neither the upgrade int nor the coins change.
        Assert.Equal(e_MENU_STATE.Store, StaticVariables.mMenuState);
        Assert.Equal(10001, Int("UpgradedStateOfBowSelectd1_1"));
        Assert.Equal(150, Coins);
        Do(s, "tap CoinShop/Close", "wait 1", "tap BowNext");
        // BowNext moves to bow 2, which is not owned, so its upgrade button is off and shows a
        // lock.
        Assert.False(Get<Button>("BowUpgrade2").interactable);   // bow 2 not owned
        Assert.True(Session.Find("BowUpgrade2/Lock").activeSelf);
        NoErrors();
    }

    [Fact]
    public void SwipeStartsAtTheLastUnlockedLevel_EvenLevelsTheme2_OddTheme1()
    {
        // World 2 has four levels unlocked, and the strip's Play is pressed without any swipe.
        Session s = Open("TotalWorldsUnlocked=2 TotalUnlockedLevelsInWorld2=4 TotalArrowsAvaliable=10",
            "tap World2", "tap WorldCard2", "wait 1.5", "tap LevelPanel/Play", "wait 2");
        Assert.Equal(4, StaticVariables._iCurrentLevelNo);   // the strip's level, with no swipe
        Assert.Equal("World2_Theme2", StaticVariables._SceneToLoad);
        // A left drag of 200 moves the strip one level on, to level 5, which is locked, so Play is
        // off.
        Do(s, "tap BowArrowPanel/Back", "wait 1.5", "drag -200 0", "wait 0.1");
        Assert.False(Get<Button>("LevelPanel/Play").interactable);   // level 5 is locked
        // Two right drags go from 5 back to 3. Level 3 is odd, so World2_Theme1 is loaded.
        Do(s, "drag 200 0", "drag 200 0", "tap LevelPanel/Play", "wait 2");
        Assert.Equal(3, StaticVariables._iCurrentLevelNo);
        Assert.Equal("World2_Theme1", StaticVariables._SceneToLoad);
        NoErrors();
    }

    /// <summary>
    /// Each row gives arrows, pass flag and expected scene. With neither, the loading page sends
    /// the theme scene back to LevelSelection; a pass alone or 5 arrows alone let World1_Theme1
    /// load.
    /// </summary>
    [Theory]
    [InlineData(0, 0, "LevelSelection")]
    [InlineData(0, 1, "World1_Theme1")]
    [InlineData(5, 0, "World1_Theme1")]
    public void LoadingPageSendsAThemeSceneBackWithoutArrowsOrPass(int arrows, int pass, string expected)
    {
        Session s = TestKit.Start("LoadingScene", () =>
        {
            StaticVariables._SceneToLoad = "World1_Theme1";
            StaticVariables.b_IsShowWorldSelectionInStart = false;
            PlayerPrefs.SetInt(StaticVariables._sTotalArrows, arrows);
            PlayerPrefs.SetInt(StaticVariables._ArrowFreeTimeAva, pass);
        });
        s.Do("wait 3");
        Assert.Equal(expected, s.Scene);
    }
}
