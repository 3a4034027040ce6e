// World 3 (zombies) of the game scenes: ZombieManager with its zombie prefabs, the 15 level entries as plain generated
// layouts standing in for the missing level art (spawn points, path points, scenery), and the zombie minimap.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
    // One line per entry, sets split by '|', spawn points by ' ': a type code and how many zombies the point makes
    // (a set's target count is the sum). W walk, R run, WR walk then run, WP/RP/WRP the same along path points,
    // CE crawl-eat then crawl, CW/CR crawl, stand up, then walk/run, CI crawl idle (stays put).
    static readonly string[] World3Layouts =
    {
        "W2",
        "W1 R1",
        "CE1 W1|R2",
        "WR2|WP1 CW1",
        "R2 W1|RP1 CI1",
        "CW2|WRP1 WR1",
        "CR1 W2|RP2",
        "WP2 R1|CE2 WR1",
        "WRP2|CR2|W3",
        "R2 CI1|WP1 CW2|W2",
        "WR2 RP1|CE2|R1 CR1",
        "W2 R2|WRP2 CW1|CI1 WR1",
        "RP2|CR2 W1|WP2 R1",
        "WR3|CE1 CW2|RP1 R2",
        "W2 R2|WRP2 CR1|CE2 WR1|RP2 CI1",
    };

    static readonly Dictionary<string, ZombieFunctioningType> W3Types = new Dictionary<string, ZombieFunctioningType>
    {
        { "W", ZombieFunctioningType.Walk }, { "R", ZombieFunctioningType.Run }, { "WR", ZombieFunctioningType.Walk_Run },
        { "WP", ZombieFunctioningType.Walk_FollowPath }, { "RP", ZombieFunctioningType.Run_FollowPath },
        { "WRP", ZombieFunctioningType.Walk_Run_FollowPath }, { "CI", ZombieFunctioningType.CrawlIdle },
        { "CE", ZombieFunctioningType.CrawlEat_CrawlWalk }, { "CW", ZombieFunctioningType.CrawlWalk_StandUp_Walk },
        { "CR", ZombieFunctioningType.CrawlWalk_StandUp_Run },
    };

    /// <summary>How far ahead of its shoot point a set's spawn points stand.</summary>
    public const float W3SpawnDistance = 16f;

    static void World3(GameRefs r)
    {
        // A direct start by name (the host's command line) comes without LevelSelection's choice; the name holds the world.
        StaticVariables._iSelectedWorld = 3;

        ZombieManager manager = Add<ZombieManager>("ZombieManager");
        manager._ZombiesPrefab = new[] { W3Zombie("Zombie_Male", r.Theme), W3Zombie("Zombie_Female", r.Theme), W3Zombie("Zombie_Crawler", r.Theme) };
        GameObject burst = Prefab("ZombieGroundBurst");

        // The minimap: a blip per zombie (ZombieManager hands each new zombie list to the handler).
        GameEnemyMap(r, "ZombieMap", "MapBase");

        for (int e = 1; e <= 15; e++)
        {
            string[][] sets = World3Layouts[e - 1].Split('|').Select(s => s.Split(' ')).ToArray();
            int[] counts = sets.Select(s => s.Sum(p => int.Parse(p.Substring(p.Length - 1)))).ToArray();
            LevelDatas d = GameLevel(r, e, counts, 60 + 20 * counts.Sum());
            W3Scenery(d._AreaParent, r.Theme, e);
            for (int i = 0; i < sets.Length; i++)
                for (int j = 0; j < sets[i].Length; j++)
                    W3SpawnPoint(d._TargetPositions[i], sets[i][j], j, sets[i].Length, r.Theme, burst);
            r.LevelData[e - 1] = d;
        }
    }

    /// <summary>A zombie prefab: Animator, ZombieController, a costume renderer with three materials, "Target" colliders.</summary>
    static GameObject W3Zombie(string name, int theme)
    {
        GameObject z = Go(name);
        ZombieController c = z.AddComponent<ZombieController>();
        c._Animator = z.AddComponent<Animator>();
        c._zombieCharacteristics = new ZombieCharacteristics { mZombieFunctioningType = ZombieFunctioningType.Walk, _fIdleTime = 2f };
        c._ZombieCostumeMaterial = Enumerable.Range(1, 3).Select(i => new Material(Shader.Find("Standard")) { name = name + "_Costume" + theme + "_" + i }).ToArray();
        c._ObjToChangeMaterial = Go("Mesh", z.transform);
        c._ObjToChangeMaterial.AddComponent<MeshRenderer>();
        // The body's capsule holds the foot ray's start (a ray from inside a collider does not hit it).
        GameObject body = Go("Spine", z.transform, new Vector3(0f, 0.9f, 0f));
        body.tag = "Target";
        CapsuleCollider capsule = body.AddComponent<CapsuleCollider>();
        capsule.radius = 0.3f;
        capsule.height = 1.6f;
        GameObject head = Go("Head", z.transform, new Vector3(0f, 1.8f, 0f));
        head.tag = "Target";
        head.AddComponent<SphereCollider>().radius = 0.18f;
        return Engine.Prefab(z);
    }

    /// <summary>A spawn point ahead of the set's shoot point, facing it, with a grave slab (theme 1) or a shutter (theme 2) that
    /// moves as each zombie rises, and for the path types two path points that lead it round to one side first.</summary>
    static void W3SpawnPoint(Transform set, string spec, int index, int pointCount, int theme, GameObject burst)
    {
        string code = spec.Substring(0, spec.Length - 1);
        ZombieFunctioningType type = W3Types[code];
        float x = pointCount == 1 ? 0f : -5f + 10f * index / (pointCount - 1);
        GameObject point = Go("ZombieGenerationPoint" + (index + 1), set, new Vector3(x, 0f, W3SpawnDistance));
        point.transform.LookAt(set.position);
        ZombieGenerationPointController generator = point.AddComponent<ZombieGenerationPointController>();
        generator.i_TotalZombiesToCreate = int.Parse(spec.Substring(spec.Length - 1));
        generator.f_RandomDelayForWalkTime = 1.5f;
        generator.f_InitialDelaytime = 1f + 1.5f * index;
        generator.f_DelayBetweenZombies = 6f;
        generator._ZombieCreateParticle = burst;
        if (theme == 1)
        {
            generator._ZombieCreateObjAnimationType = ZombieGenerationPointController.eZombieCreateObjectAnimation.BrokenSlapShakeMove;
            generator._ZombieCreatePointObj = GameSolid("GraveSlab", point.transform, new Vector3(0f, 0.1f, -0.8f), new Vector3(1f, 0.2f, 0.6f));
        }
        else
        {
            generator._ZombieCreateObjAnimationType = ZombieGenerationPointController.eZombieCreateObjectAnimation.ShutterOpen;
            generator._ZombieCreatePointObj = Go("Shutter", point.transform, new Vector3(0f, 2.5f, 0.5f));
            generator._fShutterOpenTime = 0.6f;
            generator._fShutterCloseDelay = 1.5f;
        }
        GameObject[] path = new GameObject[0];
        if (code.EndsWith("P"))
        {
            float side = x < 0f ? -1f : 1f;
            path = new[]
            {
                Go("PathPoint1", set, new Vector3(x + side * 2.5f, 0f, W3SpawnDistance - 3.5f)),
                Go("PathPoint2", set, new Vector3(x * 0.5f + side * 1.5f, 0f, W3SpawnDistance - 7f)),
            };
        }
        bool crawl = code.StartsWith("C");
        generator.mZombieCharacteristics = new ZombieCharacteristics
        {
            mZombieFunctioningType = type,
            _fIdleTime = crawl ? 2.5f : 1.5f + 0.5f * index,
            _fWalkTime = code.StartsWith("WR") ? 4f : crawl ? 3f : 0f,
            mPathFollowArray = path,
        };
    }

    /// <summary>Scenery that breathes: hanging lanterns (theme 1) or flickering signs (theme 2) scaling up and down.</summary>
    static void W3Scenery(Transform area, int theme, int entry)
    {
        for (int i = 0; i < 3; i++)
        {
            GameObject g = Go((theme == 1 ? "HangingLantern" : "FlickerSign") + (i + 1), area, new Vector3(i % 2 == 0 ? -7f : 7f, 3f, 8f + 10f * i));
            ZombieThemeObjectAnimators a = g.AddComponent<ZombieThemeObjectAnimators>();
            a.isScale = a.isScale_y = true;
            a.fDelay = 0.3f * i;
            a.fTime = theme == 1 ? 1.2f : 0.4f + 0.05f * entry;
        }
    }
}
