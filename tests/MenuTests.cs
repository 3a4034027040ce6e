// The menu through the host's MenuScene (and LoadingScene, Introduction), then the rules it
// rests on: the daily streak, the rewards by day, the hourly cooldown and purchases that stay unpaid.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// These read the saved totals live from PlayerPrefs, so each check sees the value left by the
    /// last command.
    /// </summary>
    static int Coins { get { return PlayerPrefs.GetInt(StaticVariables._sTotalCoins); } }
    static int Arrows { get { return PlayerPrefs.GetInt(StaticVariables._sTotalArrows); } }

    /// <summary>A launch of the menu; with later, the one-time bonus is taken and today's daily bonus claimed.</summary>
    static Session Menu(bool later, Action seed = null)
    {
        // Shared statics are reset before the scene starts: the rated flag, and the billing answer
        // set to unpaid unless a test turns it on.
        AdsManager.Instance.IsRated = false;
        MyAdsManager.TestPurchaseSucceeds = false;
        Session s = TestKit.Start("MenuScene", () =>
        {
            // When later is set, the one-time bonus is marked taken and today's streak day 1 is
            // already claimed, so neither the welcome page nor the daily page covers the menu.
            if (later) { PlayerPrefs.SetInt("ARCHERY_OneTimeBonus", 1); Daily(0, 1, 1); }
            // seed runs after the defaults above, so it can overwrite their keys.
            seed?.Invoke();
        });
        s.Do("wait 3");
        return s;
    }

    static void Daily(int daysAgo, int count, int claimed)
    {
        // The last-launch date is stored as DateTime.ToString of midnight daysAgo days back. The
        // streak test compares it with today in the same form.
        PlayerPrefs.SetString(DailyBonusScript._dailyBonusStrin, DateTime.Today.AddDays(-daysAgo).ToString());
        PlayerPrefs.SetInt(DailyBonusScript._dailyBonusDaysCount, count);
        PlayerPrefs.SetInt(DailyBonusScript._dailyBonusClaimed, claimed);
    }

    /// <summary>
    /// This writes a four-hour window ending hoursToNext from now. Hourly(1) puts the last bonus 3
    /// hours ago and the next 1 hour ahead; a negative value makes the bonus already due.
    /// </summary>
    static void Hourly(double hoursToNext)
    {
        PlayerPrefs.SetString("LastBonusEnabledTime", DateTime.Now.AddHours(hoursToNext - 4).ToString());
        PlayerPrefs.SetString("NextBonusTime", DateTime.Now.AddHours(hoursToNext).ToString());
    }

    /// <summary>
    /// Returns the first active object of type T, or null if there is none.
    /// </summary>
    static T One<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
    /// <summary>
    /// "show" dumps the current page as text, and most page checks in this class are substring
    /// matches on that dump.
    /// </summary>
    static bool Shows(Session s, string text) { return s.Do("show").Contains(text); }

    [Fact]
    public void StartSeedsDefaultsAndFirstLaunchShowsOneTimeBonus()
    {
        // With no setup, this is a first launch on an empty save.
        Session s = TestKit.Start("MenuScene");
        Assert.Equal(1, PlayerPrefs.GetInt("TotalWorldsUnlocked"));
        // Defaults are checked for all three worlds: one level open, only the first bow owned
        // (1000), the fourth upgrade int at 10000, and a star key up to level 30.
        for (int w = 1; w <= 3; w++)
        {
            Assert.Equal(1, PlayerPrefs.GetInt("TotalUnlockedLevelsInWorld" + w));
            Assert.Equal(1000, PlayerPrefs.GetInt("UnlockedBowInWorld_" + w));
            Assert.Equal(10000, PlayerPrefs.GetInt(StaticVariables._sUpgradedStateOfBow + w + "_4"));
            Assert.True(PlayerPrefs.HasKey(StaticVariables._sStarsForLevels + w + "_30"));
        }
        Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables._sSelectedBow));
        Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables._sSoundStatus));
        Assert.Equal(3, PlayerPrefs.GetInt(StaticVariables._sZombieFreezePowerUp));
        Assert.NotNull(One<ExternalInterfaceHandler>());
        s.Do("wait 1.5");
        string page = s.Do("show");
        Assert.Contains("Welcome Bonus", page);
        // The welcome page covers the menu, so the Play label is missing from the dump until Back
        // closes the page.
        Assert.DoesNotContain("text Text: Play", page);
        s.Do("tap Back");
        s.Do("wait 3");
        // The welcome bonus gives 50 arrows and no coins, and sets the one-time flag.
        Assert.Equal(50, Arrows);
        Assert.Equal(1, PlayerPrefs.GetInt("ARCHERY_OneTimeBonus"));
        Assert.Contains("text CoinCount: 0", s.Do("show"));
        Assert.Empty(Engine.Errors);

        // A plain Session reuses the save, so the flag keeps the welcome page away and the 50
        // arrows remain.
        s = new Session("MenuScene");   // a later launch on the same save
        s.Do("wait 3");
        page = s.Do("show");
        Assert.DoesNotContain("Welcome Bonus", page);
        Assert.Contains("text Text: Play", page);
        Assert.Equal(50, Arrows);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PagesOpenAndCloseBackKeyGoesBackPlayLoadsLevelSelection()
    {
        Session s = Menu(true);
        // Each triple holds the button that opens a page, a text only that page shows, and the
        // command that closes it: Back, the Escape key, or the page's close button.
        foreach (string[] page in new[] { new[] { "Store", "Unlock all levels", "tap Back" }, new[] { "Settings", "Promo Code", "key Escape" }, new[] { "Rate", "Do you like the game?", "tap close" } })
        {
            s.Do("tap " + page[0]);
            s.Do("wait 2");
            Assert.Contains(page[1], s.Do("show"));
            s.Do(page[2]);
            s.Do("wait 2.5");
            string menu = s.Do("show");
            Assert.DoesNotContain(page[1], menu);
            Assert.Contains("text Text: Play", menu);
            Assert.Equal(e_MENU_STATE.Menu, StaticVariables.mMenuState);
        }
        Assert.Empty(Engine.Errors);
        s.Do("tap Play");
        s.Do("wait 1");
        // Play goes through LoadingScene, which carries a BackButtonScript, and reaches
        // LevelSelection 2.5 seconds later.
        Assert.Equal("LoadingScene", s.Scene);
        Assert.NotNull(One<BackButtonScript>());
        s.Do("wait 2.5");
        Assert.Equal("LevelSelection", s.Scene);
    }

    [Fact]
    public void SoundTogglesAndIntroPlaysTheIntroduction()
    {
        Session s = Menu(true);
        s.Do("tap Settings");
        s.Do("wait 2");
        // The icon is the Sound button's first child, and its sprite name follows the sound state.
        Image icon = Session.Find("Sound").transform.GetChild(0).GetComponent<Image>();
        Assert.Equal("sound_on", icon.sprite.name);
        // Turning sound off saves 0 and sets the listener volume to 0; turning it back on saves 1
        // and restores volume 1.
        s.Do("tap Sound");
        Assert.Equal(0, PlayerPrefs.GetInt(StaticVariables._sSoundStatus));
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("sound_off", icon.sprite.name);
        s.Do("tap Sound");
        Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables._sSoundStatus));
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal("sound_on", icon.sprite.name);

        // Intro loads Introduction through LoadingScene. The camera starts under Position1, is
        // under Position2 seven seconds later, and is switched off after 18 more.
        s.Do("tap intro");
        Assert.Equal("LoadingScene", s.Scene);
        s.Do("wait 2.2");
        Assert.Equal("Introduction", s.Scene);
        IntroCam intro = One<IntroCam>();
        Assert.Equal("Position1", intro.introCamera.transform.parent.name);
        s.Do("wait 7");
        Assert.Equal("Position2", intro.introCamera.transform.parent.name);
        s.Do("wait 18");
        Assert.False(intro.introCamera.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DailyBonusPageLightsTheDayClaimsOnceAndBackReturns()
    {
        // The last launch was yesterday, on claimed day 2, so the streak moves to day 3,
        // unclaimed, and the daily page opens at launch.
        Session s = Menu(false, () => { PlayerPrefs.SetInt("ARCHERY_OneTimeBonus", 1); Daily(1, 2, 1); });
        string page = s.Do("show");
        Assert.Contains("Daily Bonus", page);
        Assert.Matches(@"ClaimTimer:  / \d\d:\d\d:\d\d", page);
        DailyBonusUIHandler ui = One<DailyBonusUIHandler>();
        // Of the seven day markers, only the third is enabled, matching streak day 3.
        Assert.Equal(new[] { false, false, true, false, false, false, false }, ui._TodayButton.Select(i => i.enabled));
        s.Do("tap Back");
        s.Do("wait 1");
        Assert.Equal(e_MENU_STATE.Menu, StaticVariables.mMenuState);
        Assert.DoesNotContain("Daily Bonus", s.Do("show"));
        // Leaving with Back claims nothing, so coins stay 0.
        Assert.Equal(0, Coins);

        s.Do("tap Store");          // the menu page reopens the unclaimed page
        s.Do("wait 2");
        // Back from the store brings back the unclaimed daily page, where Claim pays day 3's 750
        // coins and 10 arrows.
        s.Do("tap Back");
        s.Do("wait 3.5");
        s.Do("tap Claim");
        s.Do("wait 1");
        Assert.Equal(750, Coins);
        Assert.Equal(10, Arrows);
        Assert.Equal(1, PlayerPrefs.GetInt(DailyBonusScript._dailyBonusClaimed));
        page = s.Do("show");
        Assert.DoesNotContain("Daily Bonus", page);
        Assert.Contains("text CoinCount: 750", page);
        // Once claimed, the page is gone, so a second tap finds no Claim button and pays nothing
        // more.
        Assert.Contains("no active object Claim", s.Do("tap Claim"));
        Assert.Equal(e_MENU_STATE.Menu, StaticVariables.mMenuState);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void HourlyBonusClaimsWhenDueAndRestartsTheFourHours()
    {
        // The window ended six minutes ago, so the bonus is due at launch.
        Session s = Menu(true, () => Hourly(-0.1));
        Button button = Session.Find("HourlyBonusButton").GetComponent<Button>();
        Assert.True(button.interactable);
        s.Do("tap HourlyBonusButton");
        // A claim pays 25 arrows and makes the button non-interactable.
        Assert.Equal(25, Arrows);
        Assert.False(button.interactable);
        // The next time moves four hours ahead, and the fader is nearly full, with four of four
        // hours left.
        Assert.InRange((DateTime.Parse(PlayerPrefs.GetString("NextBonusTime")) - DateTime.Now).TotalHours, 3.99, 4.0);
        s.Do("wait 1");
        Assert.Matches(@"Timer:  / 03:59:\d\d", s.Do("show"));
        Assert.InRange(One<HourlyBonus>()._Fader.fillAmount, 0.99f, 1f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void HourlyBonus_IsHeldForFourHoursOnFirstLaunchAndRefusedBeforeItIsDue()
    {
        Session s = Menu(true);
        // On a first run, the next time is written four hours ahead, so the bonus cannot be
        // claimed yet.
        Assert.InRange((DateTime.Parse(PlayerPrefs.GetString("NextBonusTime")) - DateTime.Now).TotalHours, 3.99, 4.0);
        Assert.False(Session.Find("HourlyBonusButton").GetComponent<Button>().interactable);

        // With one of four hours left, the timer reads 00:59, the fader is about 0.25, and the tap
        // is refused with arrows still at 0.
        s = Menu(true, () => Hourly(1));
        Assert.Matches(@"Timer:  / 00:59:\d\d", s.Do("show"));
        Assert.InRange(One<HourlyBonus>()._Fader.fillAmount, 0.24f, 0.26f);
        s.Do("tap HourlyBonusButton");
        Assert.Equal(0, Arrows);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CoinPacksStayUnpaidAndCoinVideosAdd500()
    {
        // 100 coins are seeded so that unpaid packs can be seen to change nothing.
        Session s = Menu(true, () => PlayerPrefs.SetInt(StaticVariables._sTotalCoins, 100));
        s.Do("tap coin");
        s.Do("wait 1");
        Assert.Equal("Buy", Session.Find("Buy2").GetComponentInChildren<Text>().text);
        // Packs 2 to 6 go to billing, which answers unpaid, so none of them grants coins.
        for (int pack = 2; pack <= 6; pack++)
            Assert.Contains("not paid, nothing granted", s.Do("tap Buy" + pack));
        s.Do("wait 1");
        Assert.Equal(100, Coins);
        s.Do("tap Buy1");           // the coin video: +500, then the shop closes to the menu
        s.Do("wait 3");
        Assert.Equal(600, Coins);
        Assert.DoesNotContain("Coin Shop", s.Do("show"));
        // watch is another video reward: 600 becomes 1100, and the header count shows the new
        // total.
        s.Do("tap watch");
        s.Do("wait 0.2");
        Assert.Equal(1100, Coins);
        Assert.Contains("text CoinCount: 1100", s.Do("show"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void StoreUnlocksAndTheOfferReachBillingUnpaid()
    {
        Session s = Menu(true);
        s.Do("tap Store");
        s.Do("wait 2");
        // The four store buttons' outputs are joined, and the unpaid message must appear exactly
        // four times, counted as the Split pieces minus one.
        string log = string.Concat(new[] { "AllArrows", "AllBows", "AllLevels", "UnlockAll" }.Select(b => s.Do("tap " + b)));
        Assert.Equal(4, log.Split("not paid, nothing granted").Length - 1);
        s.Do("wait 1");
        // Nothing was granted: world 1's arrows stay at the default 1000 and world 2 at one level.
        Assert.Equal(1000, PlayerPrefs.GetInt("UnlockedArrowInWorld_1"));
        Assert.Equal(1, PlayerPrefs.GetInt("TotalUnlockedLevelsInWorld2"));
        Assert.Contains("buttons: AllLevels, AllBows, AllArrows, UnlockAll", s.Do("show"));
        s.Do("tap Back");
        s.Do("wait 2.5");
        s.Do("tap Offer");
        s.Do("wait 1.5");
        Assert.Contains("Special Offer", s.Do("show"));
        // The discount offer also goes to billing and is refused. The page closes back to the
        // menu, and world 3's bows stay at 1000.
        Assert.Contains("discount_offer: not paid", s.Do("tap Discount"));
        s.Do("wait 1.5");
        Assert.DoesNotContain("Special Offer", s.Do("show"));
        Assert.Equal(e_MENU_STATE.Menu, StaticVariables.mMenuState);
        Assert.Equal(1000, PlayerPrefs.GetInt("UnlockedBowInWorld_3"));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(4, false)]
    public void OfferBanner_ShowsOnStreakDays1To3(int day, bool shown)
    {
        // On a claimed streak, the offer banner is found on day 1 and absent on day 4.
        Menu(true, () => Daily(0, day, 1));
        Assert.Equal(shown, Session.Find("Offer") != null);
    }

    [Fact]
    public void Purchases_GrantOnlyWhenBillingAnswersPaid()
    {
        Session s = Menu(true);
        // The billing flag is static, so finally restores it even when an assert fails, keeping
        // later tests unpaid.
        try
        {
            MyAdsManager.TestPurchaseSucceeds = true;
            s.Do("tap Offer");
            s.Do("wait 1.5");
            s.Do("tap Discount");
            s.Do("wait 1.5");
            // A paid discount offer opens every arrow (1111) and all 30 levels in each of the
            // three worlds, and sets the all-unlocked flag.
            for (int w = 1; w <= 3; w++)
            {
                Assert.Equal(1111, PlayerPrefs.GetInt("UnlockedArrowInWorld_" + w));
                Assert.Equal(30, PlayerPrefs.GetInt("TotalUnlockedLevelsInWorld" + w));
            }
            Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.b_IsAllBowsArrowsevelsUnlocked));
            s.Do("tap coin");
            s.Do("wait 1");
            s.Do("tap Buy3");
            s.Do("wait 0.2");
            // Coins started at 0, so a paid pack 3 leaves exactly StaticVariables._iShop3 coins.
            Assert.Equal(StaticVariables._iShop3, Coins);
        }
        finally { MyAdsManager.TestPurchaseSucceeds = false; }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ServicesReachTheStandInsAndAchievementsSubmitWhenMet()
    {
        Session s = Menu(true);
        // Without sign-in, each service reports "not signed in", and the button keeps its Sign In
        // label.
        Assert.Contains("text Text: Sign In", s.Do("show"));
        Assert.Contains("sign-in: not signed in", s.Do("tap SignIn"));
        Assert.Contains("achievements: not signed in", s.Do("tap Achievements"));
        Assert.Contains("leaderboard: not signed in", s.Do("tap Leaderboard"));
        Assert.Contains("more games", s.Do("tap MoreGames"));
        Assert.Contains("text Text: Sign In", s.Do("show"));
        // rate1 then rate2 performs the rate-game action, after which the Rate button no longer
        // appears on the menu.
        s.Do("tap Rate");
        s.Do("wait 1");
        s.Do("tap rate1");
        s.Do("wait 1");
        Assert.Contains("rate game", s.Do("tap rate2"));
        s.Do("wait 1.5");
        Assert.Null(Session.Find("Rate"));
        s.Do("tap Settings");
        s.Do("wait 2");
        Assert.Contains("promo:", s.Do("tap PromoCode"));

        Assert.Empty(Engine.Errors);

        // Unlocking world 2 with coins in level selection submits its achievement.
        PlayerPrefs.SetInt(StaticVariables._sTotalCoins, 10000);
        // Escape leaves Settings, and Play reaches LevelSelection after five seconds, where 10000
        // coins pay exactly for world 2.
        s.Do("key Escape");
        s.Do("wait 3");
        s.Do("tap MainButtons/Play");
        s.Do("wait 5");
        s.Do("tap World2");
        s.Do("tap WorldCard2");
        s.Do("wait 2");
        // The tap's output and the wait's output are joined, so the achievement line counts
        // whether it appears at the tap or during the wait.
        Assert.Contains("achievement " + (int)eACHIEVEMENTS_STATE.UnlockWorld2 + " not submitted", s.Do("tap UnlockUsingCoins") + s.Do("wait 1"));
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// The columns are days since the last launch, the claimed flag, the saved streak day, the
    /// expected day after launch, and whether the bonus is open.
    /// </summary>
    [Theory]
    [InlineData(0, 1, 4, 4, false)]   // same day, claimed: nothing more today
    [InlineData(0, 0, 4, 4, true)]    // same day, unclaimed: still open
    [InlineData(1, 1, 4, 5, true)]    // next day after a claim: the streak grows
    [InlineData(1, 0, 4, 1, true)]    // next day without a claim: back to day 1
    [InlineData(3, 1, 4, 1, true)]    // a gap: back to day 1
    public void DailyStreak_FromTheLastLaunch(int daysAgo, int claimed, int count, int newCount, bool open)
    {
        Session s = Menu(false, () => { PlayerPrefs.SetInt("ARCHERY_OneTimeBonus", 1); Daily(daysAgo, count, claimed); });
        // Every row ends with today's date written back.
        Assert.Equal(newCount, PlayerPrefs.GetInt(DailyBonusScript._dailyBonusDaysCount));
        Assert.Equal(open, DailyBonusScript.isDailyBonusAvaliable);
        Assert.Equal(DateTime.Today.ToString(), PlayerPrefs.GetString(DailyBonusScript._dailyBonusStrin));
        Assert.Equal(open, Shows(s, "Daily Bonus"));
    }

    /// <summary>
    /// Each row gives a streak day and the coins and arrows one claim pays from an empty save.
    /// </summary>
    [Theory]
    [InlineData(1, 250, 0)]
    [InlineData(2, 500, 0)]
    [InlineData(4, 1000, 15)]
    [InlineData(5, 2000, 25)]
    [InlineData(6, 3000, 50)]
    [InlineData(7, 5000, 100)]
    [InlineData(9, 5000, 100)]        // past day 7 the reward stays day 7's
    public void DailyClaim_RewardsByDay(int day, int coins, int arrows)
    {
        // The date is today and unclaimed, so the saved day is kept and the page is open to claim.
        Session s = Menu(false, () => { PlayerPrefs.SetInt("ARCHERY_OneTimeBonus", 1); Daily(0, day, 0); });
        s.Do("tap Claim");
        Assert.Equal(coins, Coins);
        Assert.Equal(arrows, Arrows);
    }
}
