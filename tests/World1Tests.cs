// World 1 and the level screens through the host's World1_Theme1/2 scenes; GameSteps holds the steps
// the world 2/3 tests may reuse.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Steps of a game scene's test: start a level, walk to the shoot position, aim, shoot.</summary>
public static class GameSteps
{
    /// <summary>Starts the level's scene directly, as LevelSelection leaves it: world and level chosen, arrows and coins saved.</summary>
    public static Session Start(int world, int level, int arrows = 20, int coins = 1000, bool tutorial = false, Action seed = null)
    {
        return TestKit.Start("World" + world + "_Theme" + (level % 2 == 0 ? 2 : 1), () =>
        {
            StaticVariables._iSelectedWorld = world;
            StaticVariables._iCurrentLevelNo = level;
            StaticVariables.mGameState = e_GAME_UI_STATE.GamePlay;
            StaticVariables._isFreezePowerUp = StaticVariables._bIsCameraEffects = StaticVariables._isInstructionAvalaible = false;
            AdsManager.Instance.IsRated = AdsManager.Instance.IsShared = false;
            PlayerPrefs.SetInt(StaticVariables._sTotalArrows, arrows);
            PlayerPrefs.SetInt(StaticVariables._sTotalCoins, coins);
            if (!tutorial) PlayerPrefs.SetInt("ShowInstructions_1", 1);
            seed?.Invoke();
        });
    }

    /// <summary>Holds the stick forward until the player meets the shoot position and the aim view is up.</summary>
    public static void WalkToShootPosition(Session s)
    {
        s.Do("stick 0 1");
        for (int i = 0; i < 300 && !StaticVariables._bISCharacterInFPS; i++) s.Do("wait 0.1");
        s.Do("stick 0 0");
        Assert.True(StaticVariables._bISCharacterInFPS, "the player reached the shoot position");
    }

    /// <summary>Drags so the aim (the main camera's forward) points at the point, and waits for the aim to settle.</summary>
    public static void AimAt(Session s, Vector3 point)
    {
        BulletCamera cam = UnityEngine.Object.FindObjectOfType<BulletCamera>();
        Vector3 d = point - cam.transform.position;
        float yaw = Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, pitch = Mathf.Atan2(d.y, new Vector2(d.x, d.z).magnitude) * Mathf.Rad2Deg;
        float dx = Mathf.DeltaAngle(cam.rotationX, yaw) * Screen.width / 180f, dy = (pitch - cam.rotationY) * Screen.height / 90f;
        s.Do(string.Format(CultureInfo.InvariantCulture, "drag {0:0.###} {1:0.###}", dx, dy));
        for (int i = 0; i < 100 && (Mathf.Abs(cam.FinalRotWithLerp.x - cam.rotationX) > 0.15f || Mathf.Abs(cam.FinalRotWithLerp.y - cam.rotationY) > 0.15f); i++)
            s.Do("wait 0.1");
    }

    /// <summary>Presses the bow slider, draws it to the pull and releases, then waits for the arrow to land.</summary>
    public static void Shoot(Session s, float pull = 0.9f)
    {
        s.Do("down Slider");
        s.Do(string.Format(CultureInfo.InvariantCulture, "slide Slider {0}", pull));
        s.Do("up Slider");
        s.Do("wait 2.2");
    }

    public static void ShootAt(Session s, Transform target) { AimAt(s, target.position); Shoot(s); }

    /// <summary>The "Target"-tagged objects of the target set open now.</summary>
    public static List<Transform> SetTargets()
    {
        return InGameLevelsManager.Instance._ArrowRefPosition.GetComponentsInChildren<Transform>().Where(t => t.tag == "Target").ToList();
    }

    /// <summary>Shoots every target of the open set (a wheel door or reveal board first), then waits for the set's end.</summary>
    public static void ClearSet(Session s)
    {
        Transform set = InGameLevelsManager.Instance._ArrowRefPosition;
        foreach (OpenWheelDoor door in set.GetComponentsInChildren<OpenWheelDoor>()) ShootAt(s, door.transform);
        foreach (Transform t in SetTargets())
        {
            if (t.parent.name == "RevealBox") ShootAt(s, set.GetComponentInChildren<RevealTargetShot>().transform);
            ShootAt(s, t);
        }
        s.Do("wait 2.5");
    }

    /// <summary>Plays every set of the level from where the player stands.</summary>
    public static void PlayLevel(Session s)
    {
        int level = StaticVariables._iCurrentLevelNo;
        int sets = InGameLevelsManager.Instance._levelDatas[(level + 1) / 2 - 1]._TargetPositions.Length;
        for (int i = 0; i < sets; i++)
        {
            WalkToShootPosition(s);
            ClearSet(s);
        }
    }

    /// <summary>Saves a free-arrow pass that runs for the hours given.</summary>
    public static void SeedPass(int hours)
    {
        PlayerPrefs.SetInt(StaticVariables._ArrowFreeTimeAva, 1);
        PlayerPrefs.SetString(StaticVariables._ArrowFreeTime, DateTime.Now.AddHours(hours).ToString());
    }

    public static bool Shown(string name) { return Session.Find(name) != null; }
    public static string Text(string name) { return Session.Find(name).GetComponent<Text>().text; }
}

public class World1Tests
{
    [Fact]
    public void WalkAimShootHitAndNextSet()
    {
        Session s = GameSteps.Start(1, 1, tutorial: true);
        Assert.Equal("Touch and drag to move the player.", GameSteps.Text("InstructionText"));
        Assert.Equal("0/3", GameSteps.Text("TargetCount"));
        GameSteps.WalkToShootPosition(s);
        Assert.Equal("Drag down the Slider to Aim your Target.", GameSteps.Text("InstructionText"));
        Assert.Equal(2, Session.Find("Player/AncientMap/Blips").transform.childCount);
        List<Transform> targets = GameSteps.SetTargets();
        GameSteps.ShootAt(s, targets[0]);
        Assert.Equal("1/3", GameSteps.Text("TargetCount"));
        Assert.Equal("10", GameSteps.Text("ScoreText"));
        Assert.Equal("19", GameSteps.Text("ArrowText"));
        Assert.Equal(19, PlayerPrefs.GetInt(StaticVariables._sTotalArrows));
        Assert.Equal(1, Session.Find("Player/AncientMap/Blips").transform.childCount);
        Assert.Equal("", GameSteps.Text("InstructionText"));
        GameSteps.ShootAt(s, targets[1]);
        s.Do("wait 2.5");
        Assert.Equal("Set2", InGameLevelsManager.Instance._ArrowRefPosition.name);
        Assert.False(StaticVariables._bISCharacterInFPS);
        GameSteps.WalkToShootPosition(s);
        GameSteps.ShootAt(s, GameSteps.SetTargets()[0]);
        Assert.Equal("3/3", GameSteps.Text("TargetCount"));
        Assert.Empty(Engine.Errors);
    }

    // The Aim button works where the player stands: from the start the first set is in reach, and the second set's
    // target, twice as far, counts though its arrow flies longer than 1.5 s.
    [Fact]
    public void AimButtonFromTheStart()
    {
        Session s = GameSteps.Start(1, 1);
        s.Do("tap Aim");
        s.Do("wait 1");
        foreach (Transform t in GameSteps.SetTargets()) GameSteps.ShootAt(s, t);
        s.Do("wait 2.5");
        Assert.Equal("Set2", InGameLevelsManager.Instance._ArrowRefPosition.name);
        s.Do("tap Aim");
        s.Do("wait 1");
        GameSteps.AimAt(s, GameSteps.SetTargets()[0].position);
        GameSteps.Shoot(s, 0.82f);
        s.Do("wait 3");
        Assert.Equal(3, StaticVariables._iTotalTargetsHitInLevel);
        Assert.True(GameSteps.Shown("LevelComplete"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LevelCompletePaysUnlocksAndRetries()
    {
        Session s = GameSteps.Start(1, 1);
        GameSteps.PlayLevel(s);
        Assert.True(GameSteps.Shown("LevelComplete"));
        int reward = 3 * 25 + StaticVariables._iTotalTimeForLevelsinsec * 2;
        Assert.Equal(1000 + reward, PlayerPrefs.GetInt(StaticVariables._sTotalCoins));
        Assert.Equal(20 - 3 + 3, PlayerPrefs.GetInt(StaticVariables._sTotalArrows));
        Assert.Equal(3, PlayerPrefs.GetInt("StarsCollectedInEachLevel1_1"));
        Assert.Equal(3, PlayerPrefs.GetInt(StaticVariables._sTotalStarsInGame));
        Assert.Equal(2, PlayerPrefs.GetInt("TotalUnlockedLevelsInWorld1"));
        s.Do("wait 3");
        Assert.Equal("" + reward, GameSteps.Text("TotalBonus"));
        Assert.All(Session.Find("LevelComplete/Panel_LC").GetComponentsInChildren<Image>().Where(i => i.name.StartsWith("Star")), i => Assert.True(i.enabled));
        s.Do("tap multiplier");
        s.Do("wait 0.2");
        Assert.Equal(1000 + 2 * reward, PlayerPrefs.GetInt(StaticVariables._sTotalCoins));
        Assert.False(GameSteps.Shown("multiplier"));
        Assert.Contains("share", s.Do("tap LevelComplete/Share") + s.Do("wait 0.5"));
        Assert.Empty(Engine.Errors);
        s.Do("tap LevelComplete/Retry");
        s.Do("wait 0.5");
        Assert.Equal("LoadingScene", s.Scene);
        s.Do("wait 2.5");
        Assert.Equal("World1_Theme1", s.Scene);
        Assert.Equal("0/3", GameSteps.Text("TargetCount"));
    }

    [Fact]
    public void BackKeyPauseResumeQuitAndHome()
    {
        Session s = GameSteps.Start(1, 3);
        s.Do("key Escape");
        s.Do("wait 0.6");
        Assert.True(GameSteps.Shown("ExitLevel/Yes"));
        s.Do("key Escape");
        s.Do("wait 1.5");
        Assert.Equal(e_GAME_UI_STATE.GamePlay, StaticVariables.mGameState);
        GameSteps.WalkToShootPosition(s);
        s.Do("tap Pause");
        s.Do("wait 0.6");
        int time = StaticVariables._iTotalTimeForLevelsinsec;
        Assert.Equal(e_GAME_UI_STATE.Pause, StaticVariables.mGameState);
        Assert.NotEqual("", GameSteps.Text("FactText"));
        s.Do("tap PausePanel/Sound");
        Assert.Equal(0, PlayerPrefs.GetInt(StaticVariables._sSoundStatus));
        s.Do("wait 3");
        Assert.Equal(time, StaticVariables._iTotalTimeForLevelsinsec);
        s.Do("tap Resume");
        s.Do("wait 1.5");
        Assert.False(GameSteps.Shown("PausePanel"));
        Assert.True(GameSteps.Shown("Pause"));
        s.Do("wait 2");
        Assert.True(StaticVariables._iTotalTimeForLevelsinsec < time);
        Assert.Equal("the joystick is hidden\n", s.Do("stick 0 1"));
        GameSteps.ClearSet(s);
        GameSteps.WalkToShootPosition(s);
        s.Do("key Escape");
        s.Do("wait 0.6");
        s.Do("tap ExitLevel/Yes");
        s.Do("wait 1");
        Assert.Equal("Target Not Completed.", GameSteps.Text("LFText"));
        s.Do("tap LevelFailed/watch");
        s.Do("wait 0.2");
        Assert.Equal(1500, PlayerPrefs.GetInt(StaticVariables._sTotalCoins));
        Assert.Empty(Engine.Errors);
        s.Do("tap LevelFailed/Home");
        s.Do("wait 0.5");
        Assert.Equal("LoadingScene", s.Scene);
        Assert.Equal("MenuScene", StaticVariables._SceneToLoad);
    }

    [Theory]
    [InlineData(1, 1)]
    [InlineData(2, 1)]
    [InlineData(3, 2)]
    [InlineData(30, 15)]
    [InlineData(31, 1)]
    public void LevelDataEntryByLevelNumber(int level, int entry)
    {
        Session s = GameSteps.Start(1, level);
        Assert.Equal(level > 30 ? 1 : level, StaticVariables._iCurrentLevelNo);
        Assert.Equal(new[] { "Level" + entry }, Session.Find("Levels").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
        Assert.Equal("Set1", InGameLevelsManager.Instance._ArrowRefPosition.name);
        Assert.Equal(Vector3.zero, Session.Find("Player").transform.position);
        Assert.Empty(Engine.Errors);
    }

    // Level 11: reveal door, swinging statue, pot on a stand, swing pot; level 13: wheel door, pendulum, kite; level 21
    // opens with the swinging statue. Two shots at a target still shut away (behind the closed door, on the wheel before
    // its door opens) count nothing, and at the statue count once: a fallen statue takes no second hit.
    [Theory]
    [InlineData(11, 0)]
    [InlineData(13, 0)]
    [InlineData(21, 1)]
    public void TargetSetProgression(int level, int counted)
    {
        Session s = GameSteps.Start(1, level, arrows: 30);
        LevelDatas data = InGameLevelsManager.Instance._levelDatas[(level + 1) / 2 - 1];
        GameSteps.WalkToShootPosition(s);
        GameSteps.ShootAt(s, GameSteps.SetTargets()[0]);
        GameSteps.ShootAt(s, GameSteps.SetTargets()[0]);
        Assert.Equal(counted, StaticVariables._iTotalTargetsHitInLevel);
        for (int i = 0; i < data._TargetPositions.Length; i++)
        {
            Assert.Same(data._TargetPositions[i], InGameLevelsManager.Instance._ArrowRefPosition);
            Assert.Same(data._TargetPositions[i], UpArrowLocator.target);
            Assert.Equal(data._iTargetInEachProbs.Take(i + 1).Sum() - StaticVariables._iTotalTargetsHitInLevel, StaticVariables._iCurrentSetOfTargets);
            Assert.True(data._allProps[i].activeSelf);
            if (i > 0) { Assert.False(data._allProps[i - 1].activeSelf); GameSteps.WalkToShootPosition(s); }
            GameSteps.ClearSet(s);
            Assert.Equal(data._iTargetInEachProbs.Take(i + 1).Sum(), StaticVariables._iTotalTargetsHitInLevel);
        }
        Assert.True(GameSteps.Shown("LevelComplete"));
        Assert.Empty(Engine.Errors);
    }

    // Three stars for one arrow per target, two up to 1.5 per target, else one; a worse replay keeps the saved
    // stars; arrows come back one per target unless a free-arrow pass runs; Next shows the rate prompt at
    // level 3 and the share prompt at level 17 before it moves on.
    [Theory]
    [InlineData(1, 5, false, 3, 3, null)]
    [InlineData(3, 4, true, 0, 2, "rateyes")]
    [InlineData(17, 10, false, 0, 1, "shareyes")]
    public void RewardAndStarRules(int level, int used, bool pass, int savedStars, int stars, string prompt)
    {
        string key = "StarsCollectedInEachLevel1_" + level;
        Session s = GameSteps.Start(1, level, seed: () =>
        {
            PlayerPrefs.SetInt(key, savedStars);
            if (pass) GameSteps.SeedPass(1);
        });
        int targets = StaticVariables._iTotalTargetsInLevel;
        StaticVariables._iTotalTimeForLevelsinsec = 40;
        StaticVariables._iArrowUsedInLevel = used;
        UIHandler.Instance.OnshowLevelCompleteUI();
        s.Do("wait 3");
        Assert.Equal(1000 + targets * 25 + 80, PlayerPrefs.GetInt(StaticVariables._sTotalCoins));
        Assert.Equal(pass ? 20 : 20 + targets, PlayerPrefs.GetInt(StaticVariables._sTotalArrows));
        Assert.Equal(stars, PlayerPrefs.GetInt(key));
        Assert.Equal(level + 1, PlayerPrefs.GetInt("TotalUnlockedLevelsInWorld1"));
        Assert.Equal(stars, Session.Find("LevelComplete/Panel_LC").GetComponentsInChildren<Image>().Count(i => i.name.StartsWith("Star") && i.enabled));
        s.Do("tap Next");
        s.Do("wait 1");
        if (prompt != null) { s.Do("tap " + prompt); s.Do("wait 0.5"); }
        Assert.Equal("LoadingScene", s.Scene);
        Assert.Equal("LevelSelection", StaticVariables._SceneToLoad);
        Assert.Equal(level + 1, StaticVariables._iCurrentLevelNo);
        Assert.Empty(Engine.Errors);
    }

    // Next after a world's last level unlocks the next world and opens it at level 1 in the world choice.
    [Fact]
    public void LastLevelOfAWorldUnlocksTheNextWorld()
    {
        Session s = GameSteps.Start(1, 30);
        UIHandler.Instance.OnshowLevelCompleteUI();
        s.Do("wait 3");
        s.Do("tap Next");
        s.Do("wait 1");
        Assert.Equal(2, PlayerPrefs.GetInt(StaticVariables._sUnlockedWorldCount));
        Assert.Equal(2, StaticVariables._iSelectedWorld);
        Assert.Equal(1, StaticVariables._iCurrentLevelNo);
        s.Do("wait 3");
        Assert.Equal("LevelSelection", s.Scene);
        Assert.Equal("", GameSteps.Text("WorldCard2/Text"));
        Assert.Empty(Engine.Errors);
    }

    // At zero the offer opens and the clock stops there; the video gives 30 s and play goes on, a refusal fails
    // the level as a time-out.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TimeOut(bool watch)
    {
        Session s = GameSteps.Start(1, 3);
        StaticVariables._iTotalTimeForLevelsinsec = 2;
        s.Do("wait 3");
        Assert.True(GameSteps.Shown("WatchVideoForTime"));
        Assert.Equal("00 : 00", GameSteps.Text("TimerText"));
        s.Do("wait 2");
        Assert.Equal(0, StaticVariables._iTotalTimeForLevelsinsec);
        Assert.NotEqual(e_GAME_UI_STATE.GamePlay, StaticVariables.mGameState);
        string said = s.Do(watch ? "tap Watch" : "tap Skip") + s.Do("wait 1.5");
        Assert.False(GameSteps.Shown("WatchVideoForTime"));
        if (watch)
        {
            Assert.Contains("rewarded video watched: WatchToResume", said);
            Assert.Equal(e_GAME_UI_STATE.GamePlay, StaticVariables.mGameState);
            s.Do("wait 2");
            Assert.InRange(StaticVariables._iTotalTimeForLevelsinsec, 27, 29);
        }
        else Assert.Equal("Time Out.", GameSteps.Text("LFText"));
        Assert.Empty(Engine.Errors);
    }

    // One arrow a shot from the level and the saved count, none while a free-arrow pass runs; with none left the
    // bow does not fire and the out-of-arrows pop-up offers 5 arrows for a video.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ArrowCountPerShot(bool pass)
    {
        Session s = GameSteps.Start(1, 3, arrows: 1, seed: () => { if (pass) GameSteps.SeedPass(1); });
        Assert.Equal(pass, GameSteps.Shown("InGameUI/FreeArrowTimer"));
        GameSteps.WalkToShootPosition(s);
        GameSteps.ShootAt(s, GameSteps.SetTargets()[0]);
        Assert.Equal(1, StaticVariables._iTotalTargetsHitInLevel);
        Assert.Equal(1, StaticVariables._iArrowUsedInLevel);
        Assert.Equal(pass ? 1 : 0, StaticVariables._iTotalArrowsInLevel);
        Assert.Equal(pass ? 1 : 0, PlayerPrefs.GetInt(StaticVariables._sTotalArrows));
        if (!pass)
        {
            GameSteps.Shoot(s);
            Assert.Equal(1, StaticVariables._iArrowUsedInLevel);
            Assert.True(GameSteps.Shown("NoArrows/WatchArrow"));
            Assert.Contains("rewarded video watched: WatchToResume", s.Do("tap WatchArrow") + s.Do("wait 1"));
            Assert.Equal(5, StaticVariables._iTotalArrowsInLevel);
            Assert.Equal(5, PlayerPrefs.GetInt(StaticVariables._sTotalArrows));
            Assert.Equal(e_GAME_UI_STATE.GamePlay, StaticVariables.mGameState);
        }
        else Assert.False(GameSteps.Shown("NoArrows"));
        Assert.Empty(Engine.Errors);
    }

    // The last arrow hits, leaving targets: with the pause pop-up up the out-of-arrows checks are skipped.
    [Fact]
    public void OutOfArrowsCheckSkippedWhilePopUp()
    {
        Session s = GameSteps.Start(1, 3, arrows: 1);
        GameSteps.WalkToShootPosition(s);
        GameSteps.AimAt(s, GameSteps.SetTargets()[0].position);
        s.Do("down Slider");
        s.Do("slide Slider 0.9");
        s.Do("up Slider");
        s.Do("wait 2.2");
        s.Do("tap Pause");
        s.Do("wait 3");
        Assert.Equal(1, StaticVariables._iTotalTargetsHitInLevel);
        Assert.True(GameSteps.Shown("PausePanel"));
        Assert.False(GameSteps.Shown("NoArrows"));
        Assert.Empty(Engine.Errors);
    }
}
