// World 2, the forest, through the host's World2_Theme1/2 scenes; the steps come from GameSteps.
using System.Linq;
using UnityEngine;
using Xunit;

public class World2Tests
{
    /// <summary>Starts the level and closes the mission pop-up it opens with.</summary>
    static Session Start(int level)
    {
        Session s = GameSteps.Start(2, level);
        s.Do("wait 1");
        s.Do("tap Missions/Close");
        s.Do("wait 1");
        return s;
    }

    static Transform Part(string animal, string part) { return Session.Find(animal + "/" + animal.TrimEnd("0123456789".ToCharArray()) + "/" + part).transform; }
    static EnemyAI Animal(string animal) { return Session.Find(animal).GetComponentInChildren<EnemyAI>(); }
    static int Blips() { return Session.Find("EnemyMap/Blips").transform.Cast<Transform>().Count(t => t.gameObject.activeSelf); }

    // Level 1 lists a goat for a head shot and a goat anywhere; the sheep beside them is not listed. A second arrow
    // into the dying goat counts nothing and play goes on.
    [Fact]
    public void MissionShotsKillAndPayForestReward()
    {
        Session s = GameSteps.Start(2, 1);
        s.Do("wait 1");
        Assert.Equal("* Kill 1 GOAT which is standing IDLE with Head shot.\n* Kill 1 GOAT which is standing IDLE.", GameSteps.Text("MissionText"));
        s.Do("tap Missions/Close");
        s.Do("wait 1");
        Assert.Equal("0/2", GameSteps.Text("TargetCount"));
        GameSteps.WalkToShootPosition(s);
        Assert.Equal(3, Blips());

        GameSteps.ShootAt(s, Part("Goat1", "Head"));
        Assert.Equal("Head Shot", UIHandler.Instance._aniText.text);
        Assert.Equal("1/2", GameSteps.Text("TargetCount"));
        Assert.Equal(Animals.eCHARACTERSTATE.Death, Animal("Goat1").mEnemyState);
        Assert.Equal(2, Blips());
        GameSteps.Shoot(s);
        s.Do("wait 1");
        Assert.Equal("1/2", GameSteps.Text("TargetCount"));
        Assert.False(GameSteps.Shown("Goat1"));

        GameSteps.ShootAt(s, Part("Sheep3", "BodyCollider"));
        Assert.Equal("Body Shot", UIHandler.Instance._aniText.text);
        Assert.Equal("1/2", GameSteps.Text("TargetCount"));
        Assert.Equal(1, Blips());
        s.Do("tap Mission");
        s.Do("wait 1");
        Assert.Equal("* Kill 1 GOAT which is standing IDLE.", GameSteps.Text("MissionText"));
        s.Do("tap Missions/Close");
        s.Do("wait 1");

        GameSteps.ShootAt(s, Part("Goat2", "LegCollider"));
        Assert.Equal("Body Shot", UIHandler.Instance._aniText.text);
        Assert.Equal("2/2", GameSteps.Text("TargetCount"));
        s.Do("wait 1");
        Assert.True(GameSteps.Shown("LevelComplete"));
        s.Do("wait 3");
        int reward = 50 + 25 + StaticVariables._iTotalTimeForLevelsinsec * 2;
        Assert.Equal(1000 + reward, PlayerPrefs.GetInt(StaticVariables._sTotalCoins));
        Assert.Equal("" + reward, GameSteps.Text("TotalBonus"));
        Assert.Empty(Engine.Errors);
    }

    // Lines go by type in a fixed order (not the list's), head shots first; an attacking entry of a type words all its
    // lines "before it attacks you", else an idle one words them "standing IDLE", else "MOVING around".
    [Theory]
    [InlineData(3, "* Kill 1 GOAT which is standing IDLE with Head shot.\n* Kill 2 SHEEP which is MOVING around.")]
    [InlineData(7, "* Kill 1 ZEBRA which is standing IDLE with Head shot.\n* Kill 2 ZEBRA which is standing IDLE.")]
    [InlineData(23, "* Kill 1 WOLF with Head shot before it attacks you.\n* Kill 1 WOLF before it attacks you.\n* Kill 1 POLAR BEAR before it attacks you.")]
    [InlineData(30, "* Kill 1 ELEPHANT before it attacks you.\n* Kill 1 LION with Head shot before it attacks you.\n* Kill 1 POLAR BEAR with Head shot before it attacks you.")]
    public void MissionTextByTypeAndCharacter(int level, string text)
    {
        Session s = GameSteps.Start(2, level);
        s.Do("wait 1");
        Assert.Equal(text, GameSteps.Text("MissionText"));
        Assert.Empty(Engine.Errors);
    }

    // A hit takes the first listed entry of the animal's type and character whose area matches; a Normal entry takes
    // a hit anywhere, so a head shot can use it up and leave the Head entry. Level 13 lists an idle sheep for a head
    // shot: a walking sheep does not count.
    [Fact]
    public void MatchingByHitArea()
    {
        Start(1);
        InGameLevelsManager m = InGameLevelsManager.Instance;
        GameObject goat1 = Animal("Goat1").gameObject, goat2 = Animal("Goat2").gameObject;
        Assert.False(m.OnHitWithAnimals(Animal("Sheep3").gameObject, eENEMY_HIT_AREA.Head));
        Assert.True(m.OnHitWithAnimals(goat1, eENEMY_HIT_AREA.Normal));
        Assert.False(m.OnHitWithAnimals(goat2, eENEMY_HIT_AREA.Normal));
        Assert.True(m.OnHitWithAnimals(goat2, eENEMY_HIT_AREA.Head));
        m.setMissionStringBasedOnData();
        Assert.Equal("All Targets are finished.", m._MissionString);

        Start(9);
        Assert.True(InGameLevelsManager.Instance.OnHitWithAnimals(Animal("Goat1").gameObject, eENEMY_HIT_AREA.Head));
        Start(13);
        Assert.False(InGameLevelsManager.Instance.OnHitWithAnimals(Animal("Sheep3").gameObject, eENEMY_HIT_AREA.Head));
        Assert.True(InGameLevelsManager.Instance.OnHitWithAnimals(Animal("Sheep1").gameObject, eENEMY_HIT_AREA.Head));
        Assert.Empty(Engine.Errors);
    }

    // 50 a head-shot entry and 25 any other, from the full list at the start, plus 2 a second left.
    [Fact]
    public void ForestRewardSum()
    {
        Session s = Start(29);
        Assert.Equal(25 + 50 + 50, InGameLevelsManager.Instance.rewardForForestTheme);
        Assert.True(InGameLevelsManager.Instance.OnHitWithAnimals(Animal("Lion2").gameObject, eENEMY_HIT_AREA.Head));
        s.Do("tap Mission");
        s.Do("wait 1");
        Assert.DoesNotContain("LION", GameSteps.Text("MissionText"));
        Assert.Equal(125, InGameLevelsManager.Instance.rewardForForestTheme);
        StaticVariables._iTotalTimeForLevelsinsec = 40;
        UIHandler.Instance.OnshowLevelCompleteUI();
        s.Do("wait 3");
        Assert.Equal(1000 + 125 + 80, PlayerPrefs.GetInt(StaticVariables._sTotalCoins));
        Assert.Empty(Engine.Errors);
    }

    // The flock beside the path (chickens in theme 1) wanders level on the ground, also toward an end point set higher
    // than the chicken; it runs, none idle, while the camera passes within 2 m, and stands idle once it has passed.
    [Fact]
    public void AmbientFlockWandersAndFleesThePassingCamera()
    {
        Session s = Start(1);
        AnimalAnimControl[] flock = Session.Find("Chickens").GetComponentsInChildren<AnimalAnimControl>();
        Session.Find("Chickens/EndPoint1").transform.localPosition += new Vector3(0f, 0.3f, 0f);
        s.Do("wait 3");
        Assert.Equal(-1.5f, flock[0].transform.localPosition.y, 3);

        s.Do("stick 0 1");
        for (int i = 0; i < 30 && !flock[0].mb_runAway; i++) s.Do("wait 0.1");
        Assert.All(flock, c => Assert.True(c.mb_runAway && c.GetComponent<Animator>().GetBool("RunAway") && !c.GetComponent<Animator>().GetBool("idleAnimal")));
        GameSteps.WalkToShootPosition(s);
        s.Do("wait 0.5");
        Assert.All(flock, c => Assert.True(!c.mb_runAway && c.GetComponent<Animator>().GetBool("idleAnimal") && !c.GetComponent<Animator>().GetBool("RunAway")));
        Assert.Empty(Engine.Errors);
    }

    // Level 9: the wolf (Walk_Attack) only wanders, its blip hidden, until the player aims and its 10 s delay has run;
    // then it comes for the player, and on reaching it the level fails.
    [Fact]
    public void AttackingAnimalFailsTheLevel()
    {
        Session s = Start(9);
        EnemyAI wolf = Animal("Wolf2");
        s.Do("wait 12");
        Assert.Equal(10f, wolf.AttackStartDelayTime);
        Assert.False(GameSteps.Shown("LevelFailed"));
        Assert.Equal(2, Blips());
        GameSteps.WalkToShootPosition(s);
        s.Do("wait 11");
        Assert.Equal(3, Blips());
        for (int i = 0; i < 30 && !GameSteps.Shown("LevelFailed"); i++) s.Do("wait 1");
        Assert.Equal(Animals.eCHARACTERSTATE.Attack, wolf.mEnemyState);
        Assert.True((wolf.transform.position - Session.Find("Player").transform.position).magnitude < 3.5f);
        Assert.True(UIHandler.Instance._Health.enabled);
        Assert.Equal(0.75f, UIHandler.Instance._Health.color.a, 2);
        Assert.Equal("Target Not Completed.", GameSteps.Text("LFText"));
        Assert.Equal(0, StaticVariables._iTotalTargetsHitInLevel);
        Assert.Empty(Engine.Errors);
    }
}
