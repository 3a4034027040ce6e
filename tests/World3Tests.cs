// World 3 zombies through the host's World3_Theme1/2 scenes, and the rules they rest on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class World3Tests
{
    /// <summary>Starts the level with the freeze charges the menu would have seeded, and closes the zombie help.</summary>
    static Session Play(int level, int coins = 1000, int charges = 3)
    {
        Session s = GameSteps.Start(3, level, coins: coins, seed: () =>
        {
            PlayerPrefs.SetInt(StaticVariables._sZombieFreezePowerUp, charges);
            Random.InitState(3);
        });
        s.Do("wait 1");
        if (GameSteps.Shown("AnimalIndicator/Close")) { s.Do("tap AnimalIndicator/Close"); s.Do("wait 1"); }
        return s;
    }

    static List<ZombieController> Alive()
    {
        return Object.FindObjectsOfType<ZombieController>().Where(z => z.mZombieState != ZombieState.Dead).ToList();
    }

    static List<ZombieController> WaitForZombies(Session s, int count)
    {
        for (int i = 0; i < 100 && Alive().Count < count; i++) s.Do("wait 0.1");
        return Alive();
    }

    /// <summary>Aims at the zombie's body (1 m up) where it will be once the aim has come round (the aim closes its gap as
    /// e^-t), and shoots when the arrow (0.3 s to leave, then 18 m/s) will meet it there, else aims again; up to three arrows.</summary>
    static void Kill(Session s, ZombieController z)
    {
        BulletCamera cam = Object.FindObjectOfType<BulletCamera>();
        Vector3 Body() { return new Vector3(z.transform.position.x, 1f, z.transform.position.z); }
        for (int shots = 0, aims = 0; shots < 3 && aims < 8 && z.mZombieState != ZombieState.Dead; aims++)
        {
            Vector3 last = Body();
            s.Do("wait 0.2");
            Vector3 v = (Body() - last) * 5f;
            float settle = System.MathF.Log(Mathf.Max(Vector3.Angle(cam.transform.forward, Body() - cam.transform.position), 0.3f) / 0.3f);
            Vector3 at = Body() + v * (settle + 0.8f + (Body() - cam.transform.position).magnitude / 18f), d = at - cam.transform.position;
            float yaw = Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, pitch = Mathf.Atan2(d.y, new Vector2(d.x, d.z).magnitude) * Mathf.Rad2Deg;
            s.Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "drag {0} {1}",
                Mathf.DeltaAngle(cam.rotationX, yaw) * Screen.width / 180f, (pitch - cam.rotationY) * Screen.height / 90f));
            // How long before the zombie and the arrow would meet at the aimed point.
            float early = 1f;
            for (int f = 0; f < 200 && early > 0f; f++)
            {
                last = Body();
                s.Do("wait 0.0333");
                v = (Body() - last) * 30f;
                early = v.sqrMagnitude < 0.01f ? 0f : Vector3.Dot(at - Body(), v) / v.sqrMagnitude - 0.3f - d.magnitude / 18f;
                if (Vector3.Angle(cam.transform.forward, d) > 0.4f) early = Mathf.Max(early, 0.01f);
            }
            if (early < -0.15f || z.mZombieState == ZombieState.Dead) continue;
            shots++;
            s.Do("down Slider");
            s.Do("slide Slider 0.9");
            s.Do("up Slider");
            s.Do("wait 1");
            for (int f = 0; f < 60 && StaticVariables._bIsCameraEffects; f++) s.Do("wait 0.1");
            s.Do("wait 0.1");
        }
        Assert.Equal(ZombieState.Dead, z.mZombieState);
    }

    /// <summary>Kills the open set's zombies one by one, nearest first, as they rise, then waits for the set's end.</summary>
    static void ClearSet(Session s)
    {
        for (int n = StaticVariables._iCurrentSetOfTargets; n > 0; n--)
            Kill(s, WaitForZombies(s, 1).OrderBy(z => (z.transform.position - Session.Find("Player").transform.position).magnitude).First());
        s.Do("wait 2.5");
    }

    static int Blips() { return Session.Find("ZombieMap/Blips").transform.Cast<Transform>().Count(b => b.gameObject.activeSelf); }

    [Fact]
    public void ZombiesRiseOnAimComeAndDieAndAllKilledCompletesTheLevel()
    {
        Session s = Play(5);   // entry 3: a crawl-eat and a walker, then two runners
        Assert.Equal("0/4", GameSteps.Text("TargetCount"));
        s.Do("wait 3");
        Assert.Empty(Object.FindObjectsOfType<ZombieController>());
        GameSteps.WalkToShootPosition(s);
        List<ZombieController> zombies = WaitForZombies(s, 2);
        s.Do("wait 0.1");
        Assert.Equal(2, Blips());
        s.Do("wait 2.5");
        Assert.Contains(zombies, z => z.mZombieState == ZombieState.Walk);
        Assert.Contains(zombies, z => z.mZombieState == ZombieState.CrawlWalk);
        Transform player = Session.Find("Player").transform;
        ZombieController first = zombies.OrderBy(z => (z.transform.position - player.position).magnitude).First();
        float far = (first.transform.position - player.position).magnitude;
        Kill(s, first);
        Assert.True((first.transform.position - player.position).magnitude < far - 1f, "the zombie came toward the player");
        Assert.Equal("1/4", GameSteps.Text("TargetCount"));
        Assert.Equal(1, Blips());
        Assert.True(first.GetComponent<Animator>().GetBool("DeathTrigger"));
        s.Do("wait 2");
        Assert.True(first == null, "DestroyAfterDelay removed the body");
        ClearSet(s);
        Assert.Equal("Set2", InGameLevelsManager.Instance._ArrowRefPosition.name);
        GameSteps.WalkToShootPosition(s);
        ZombieController runner = WaitForZombies(s, 1)[0];
        s.Do("wait 2.5");
        Assert.Equal(ZombieState.Run, runner.mZombieState);
        ClearSet(s);
        s.Do("wait 1");
        Assert.True(GameSteps.Shown("LevelComplete"));
        Assert.Equal(4, StaticVariables._iTotalTargetsHitInLevel);
        Assert.Equal(6, PlayerPrefs.GetInt("TotalUnlockedLevelsInWorld3"));
        Assert.Empty(Engine.Errors);
    }

    // Each moving type goes through its states to the player (the path types by their path points first); crawl types
    // start in the crawl idle pose; crawl idle stays where it rose. The set's other spawn points are left out.
    [Theory]
    [InlineData(1, ZombieFunctioningType.Walk, "None Walk Attack")]
    [InlineData(3, ZombieFunctioningType.Run, "None Run Attack")]
    [InlineData(8, ZombieFunctioningType.Walk_Run, "None Walk Run Attack")]
    [InlineData(5, ZombieFunctioningType.CrawlEat_CrawlWalk, "None CrawlWalk Attack")]
    [InlineData(11, ZombieFunctioningType.CrawlWalk_StandUp_Walk, "None CrawlWalk CrawlToStand Walk Attack")]
    [InlineData(14, ZombieFunctioningType.CrawlWalk_StandUp_Run, "None CrawlWalk CrawlToStand Run Attack")]
    [InlineData(15, ZombieFunctioningType.Walk_FollowPath, "None Walk Attack")]
    [InlineData(25, ZombieFunctioningType.Run_FollowPath, "None Run Attack")]
    [InlineData(17, ZombieFunctioningType.Walk_Run_FollowPath, "None Walk Run Attack")]
    [InlineData(19, ZombieFunctioningType.CrawlIdle, "None")]
    public void StatesPerFunctioningType(int level, ZombieFunctioningType type, string states)
    {
        Session s = Play(level);
        ZombieGenerationPointController point = null;
        foreach (ZombieGenerationPointController p in InGameLevelsManager.Instance._ArrowRefPosition.GetComponentsInChildren<ZombieGenerationPointController>())
            if (point == null && p.mZombieCharacteristics.mZombieFunctioningType == type) { point = p; p.i_TotalZombiesToCreate = 1; }
            else p.gameObject.SetActive(false);
        GameSteps.WalkToShootPosition(s);
        ZombieController z = WaitForZombies(s, 1).Single();
        Assert.Equal(type.ToString().StartsWith("Crawl"), z.GetComponent<Animator>().GetInteger("IdleValue") == 4);
        List<string> seen = new List<string> { z.mZombieState.ToString() };
        GameObject[] path = point.mZombieCharacteristics.mPathFollowArray;
        float[] nearest = path.Select(p => float.MaxValue).ToArray();
        Vector3 risen = point.transform.position;
        for (int i = 0; i < 1500 && z.mZombieState != ZombieState.Attack; i++)
        {
            s.Do("wait 0.0333");
            if (seen.Last() != z.mZombieState.ToString()) seen.Add(z.mZombieState.ToString());
            for (int p = 0; p < path.Length; p++) nearest[p] = Mathf.Min(nearest[p], (z.transform.position - path[p].transform.position).magnitude);
        }
        s.Do("wait 1");
        Assert.Equal(states, string.Join(" ", seen));
        Assert.Equal(type.ToString().EndsWith("FollowPath") ? 2 : 0, path.Length);
        Assert.All(nearest, d => Assert.True(d < 1f, "passed the path point"));
        if (type == ZombieFunctioningType.CrawlIdle) Assert.Equal(risen, z.transform.position);
        else Assert.True(GameSteps.Shown("LevelFailed"));
        Assert.Empty(Engine.Errors);
    }

    // A second arrow into the body before it is removed counts no second kill: the set stays open.
    [Fact]
    public void AKillCountsOnce()
    {
        Session s = Play(1);
        GameSteps.WalkToShootPosition(s);
        ZombieController z = WaitForZombies(s, 1)[0];
        Kill(s, z);
        Assert.Equal(1, StaticVariables._iArrowUsedInLevel);
        s.Do("down Slider");
        s.Do("slide Slider 0.9");
        s.Do("up Slider");
        s.Do("wait 1");
        Assert.True(z != null, "the body was still there");
        Assert.Equal(2, StaticVariables._iArrowUsedInLevel);
        s.Do("wait 2.5");
        Assert.Equal(1, StaticVariables._iTotalTargetsHitInLevel);
        Assert.Equal("1/2", GameSteps.Text("TargetCount"));
        Assert.Equal(1, StaticVariables._iCurrentSetOfTargets);
        Assert.True(StaticVariables._bISCharacterInFPS);
        Assert.Empty(Engine.Errors);
    }

    // From level 3 the freeze button shows in the aim view: a charge first, then 75 coins, then too few coins opens the shop.
    [Fact]
    public void FreezeSpendsAChargeThenCoinsThenOpensTheShop()
    {
        Session s = Play(3, coins: 100, charges: 1);
        Assert.False(GameSteps.Shown("Mission"));
        GameSteps.WalkToShootPosition(s);
        Assert.Equal("1", GameSteps.Text("Mission/Count/Text"));
        Assert.False(GameSteps.Shown("Mission/CoinCount"));
        s.Do("tap Mission");
        Assert.True(StaticVariables._isFreezePowerUp);
        Assert.Equal(0, PlayerPrefs.GetInt(StaticVariables._sZombieFreezePowerUp));
        Assert.Equal(100, PlayerPrefs.GetInt(StaticVariables._sTotalCoins));
        Assert.Equal("75", GameSteps.Text("Mission/CoinCount/Text"));
        s.Do("wait 10.1");
        Assert.False(StaticVariables._isFreezePowerUp);
        Assert.False(GameSteps.Shown("FreezeTint"));
        s.Do("tap Mission");
        Assert.True(StaticVariables._isFreezePowerUp);
        Assert.Equal(25, PlayerPrefs.GetInt(StaticVariables._sTotalCoins));
        s.Do("wait 10.1");
        s.Do("tap Mission");
        s.Do("wait 1");
        Assert.False(StaticVariables._isFreezePowerUp);
        Assert.True(GameSteps.Shown("Shop/Close"));
        Assert.Equal(25, PlayerPrefs.GetInt(StaticVariables._sTotalCoins));
        Assert.Empty(Engine.Errors);
    }

    // While frozen zombies stand still and their idle time waits, the level clock stops, the fill and the tint run down;
    // a freeze started after the last kill holds the level's end until it is over.
    [Fact]
    public void FrozenZombiesStandStillAndTheLevelEndsAfterTheFreeze()
    {
        Session s = Play(3);
        GameSteps.WalkToShootPosition(s);
        List<ZombieController> zombies = WaitForZombies(s, 2);
        s.Do("wait 1.2");
        s.Do("tap Mission");
        Vector3[] at = zombies.Select(z => z.transform.position).ToArray();
        string states = string.Join(" ", zombies.Select(z => z.mZombieState));
        int clock = StaticVariables._iTotalTimeForLevelsinsec;
        Color tint = Session.Find("FreezeTint").GetComponent<Image>().color;
        s.Do("wait 3");
        Assert.Equal(at, zombies.Select(z => z.transform.position));
        Assert.Equal(states, string.Join(" ", zombies.Select(z => z.mZombieState)));
        Assert.Equal(clock, StaticVariables._iTotalTimeForLevelsinsec);
        Assert.InRange(Session.Find("Mission/TimerFade").GetComponent<Image>().fillAmount, 0.65f, 0.75f);
        Assert.True(Session.Find("FreezeTint").GetComponent<Image>().color.a < tint.a);
        zombies = zombies.OrderBy(z => z._zombieCharacteristics.mZombieFunctioningType != ZombieFunctioningType.Run).ToList();
        Kill(s, zombies[0]);
        for (int i = 0; i < 100 && StaticVariables._isFreezePowerUp; i++) s.Do("wait 0.1");
        Kill(s, zombies[1]);
        s.Do("tap Mission");
        Assert.True(StaticVariables._isFreezePowerUp);
        s.Do("wait 3");
        Assert.False(GameSteps.Shown("LevelComplete"));
        for (int i = 0; i < 100 && StaticVariables._isFreezePowerUp; i++) s.Do("wait 0.1");
        s.Do("wait 1");
        Assert.True(GameSteps.Shown("LevelComplete"));
        Assert.Empty(Engine.Errors);
    }

    // A zombie that reaches the player attacks once: the red overlay comes up, play stops (the other zombie stands), the
    // level fails with nothing counted.
    [Fact]
    public void TheAttackFailsTheLevel()
    {
        Session s = Play(2);
        GameSteps.WalkToShootPosition(s);
        for (int i = 0; i < 600 && !Alive().Any(z => z.mZombieState == ZombieState.Attack); i++) s.Do("wait 0.1");
        Assert.NotEqual(e_GAME_UI_STATE.GamePlay, StaticVariables.mGameState);
        ZombieController other = Alive().First(z => z.mZombieState != ZombieState.Attack);
        Vector3 stood = other.transform.position;
        s.Do("wait 1.5");
        Assert.Equal(stood, other.transform.position);
        Assert.True(GameSteps.Shown("LevelFailed/Retry"));
        Assert.Equal("Target Not Completed.", GameSteps.Text("LFText"));
        Assert.InRange(Session.Find("Health").GetComponent<Image>().color.a, 0.7f, 0.76f);
        Assert.Equal(0, StaticVariables._iTotalTargetsHitInLevel);
        Assert.Empty(Engine.Errors);
    }
}
