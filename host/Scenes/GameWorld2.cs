// World 2 (forest animals) of the game scenes: the 15 level entries as plain generated layouts standing in for the
// missing forest art. Each entry has one shoot point; its animals stand 10 to 16 m beyond it, spread across the
// view and turned side-on, each under a parent object of its own (the one DestroyAfterDelay removes).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
    // One line per entry: the animals the mission lists, "Type/Character[/Head]", then after '|' animals it does
    // not list. Deer is Dear_RunningAway; Bear is the polar bear.
    static readonly string[] World2Layouts =
    {
        "Goat/Idle/Head Goat/Idle | Sheep/Idle",
        "Goat/Idle/Head Sheep/WalkAway Sheep/WalkAway | Zebra/Idle",
        "Deer/Idle/Head Deer/WalkAway | Goat/WalkAway",
        "Zebra/Idle/Head Zebra/WalkAway Zebra/WalkAway | Deer/Idle",
        "Goat/Idle Wolf/Walk_Attack | Sheep/WalkAway",
        "Deer/WalkAway Wolf/Run_Attack/Head | Zebra/WalkAway",
        "Sheep/Idle/Head Bear/Walk_Attack | Sheep/WalkAway",
        "Elephant/Idle/Head Elephant/WalkAway | Zebra/Idle",
        "Zebra/WalkAway/Head Lion/Walk_Attack | Deer/WalkAway",
        "Goat/Idle/Head Wolf/Run_Attack Wolf/Run_Attack | Sheep/Idle",
        "Bear/WalkAway Lion/Run_Attack/Head | Elephant/WalkAway",
        "Wolf/Idle/Head Wolf/Walk_Attack Bear/Run_Attack | Zebra/WalkAway",
        "Lion/WalkAway/Head Elephant/Run_Attack | Goat/Idle Sheep/WalkAway",
        "Lion/Walk_Attack Wolf/Run_Attack/Head Wolf/Run_Attack/Head | Deer/Idle",
        "Elephant/Walk_Attack Lion/Run_Attack/Head Bear/Run_Attack/Head | Zebra/Idle Goat/WalkAway",
    };

    static void World2(GameRefs r)
    {
        // The scene is world 2's; a direct start (the host's command line) has no level selection to say so.
        StaticVariables._iSelectedWorld = 2;

        // The minimap: EnemyMapHandler keeps one blip per animal of the level under "Blips".
        GameEnemyMap(r, "EnemyMap", "PlayerDot");

        GameObject help = r.UI._AnimalIndicatorPopUp;
        AnimalIndicationPopUp helpScript = help.AddComponent<AnimalIndicationPopUp>();
        helpScript._TextIndication = help.transform.Find("Text").GetComponent<Text>();
        helpScript._ImageIndication = Img("Image", help.transform);
        helpScript._Img = Sprites("AnimalIndicator", 2);

        W2Ambient(r.Theme);

        for (int e = 1; e <= 15; e++)
        {
            string[] parts = World2Layouts[e - 1].Split('|');
            string[] listed = parts[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string[] all = listed.Concat(parts[1].Split(' ', StringSplitOptions.RemoveEmptyEntries)).ToArray();
            LevelDatas d = GameLevel(r, e, new[] { listed.Length }, 60 + 20 * listed.Length);
            d._ForestLevelData._AnimalsLevelData = listed.Select(a =>
            {
                string[] p = a.Split('/');
                return new AnimalsLevelData { mEnemyType = W2Type(p[0]), mCharatcer = Enum.Parse<eCHARACTER_PROPERTY>(p[1]), mHitArea = p.Length > 2 ? eENEMY_HIT_AREA.Head : eENEMY_HIT_AREA.Normal };
            }).ToArray();
            List<GameObject> animals = new List<GameObject>();
            int attackers = 0;
            for (int i = 0; i < all.Length; i++)
            {
                string[] p = all[i].Split('/');
                float yaw = -45f + 90f * (i + 0.5f) / all.Length;
                EnemyAI ai = W2Animal(d._TargetPositions[0], W2Type(p[0]), Enum.Parse<eCHARACTER_PROPERTY>(p[1]), yaw, 10f + 3f * (i % 3), i + 1, ref attackers);
                animals.Add(ai.gameObject);
            }
            d._TargetLevelObject.AddComponent<AttackingAnimalsTrack>()._AnimalsList = animals.ToArray();
            r.LevelData[e - 1] = d;
        }
    }

    static eENEMY_TYPE W2Type(string name) { return name == "Deer" ? eENEMY_TYPE.Dear_RunningAway : Enum.Parse<eENEMY_TYPE>(name); }

    static readonly Dictionary<eENEMY_TYPE, float> W2Sizes = new Dictionary<eENEMY_TYPE, float>
    {
        { eENEMY_TYPE.Goat, 0.8f }, { eENEMY_TYPE.Sheep, 0.8f }, { eENEMY_TYPE.Dear_RunningAway, 1f }, { eENEMY_TYPE.Zebra, 1.2f },
        { eENEMY_TYPE.Wolf, 0.9f }, { eENEMY_TYPE.Lion, 1.1f }, { eENEMY_TYPE.Bear, 1.3f }, { eENEMY_TYPE.Elephant, 2.2f },
    };

    /// <summary>
    /// An animal "{Type}{n}" (the parent, with three move points) holding the EnemyAI object "{Type}" on layer 30 (which
    /// its own look-ahead ray skips) with its Animation and the "Target"-tagged Head, BodyCollider and LegCollider.
    /// Attackers wait 10 s, 4 s more for each further attacker of the level, once the player aims.
    /// </summary>
    static EnemyAI W2Animal(Transform set, eENEMY_TYPE type, eCHARACTER_PROPERTY character, float yaw, float distance, int n, ref int attackers)
    {
        float size = W2Sizes[type], angle = yaw * Mathf.Deg2Rad;
        string name = type == eENEMY_TYPE.Dear_RunningAway ? "Deer" : type.ToString();
        GameObject root = Go(name + n, set, new Vector3(Mathf.Sin(angle) * distance, 0f, Mathf.Cos(angle) * distance));
        GameObject[] points = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            float pa = (yaw + 90f + 120f * i) * Mathf.Deg2Rad;
            points[i] = Go("MovePoint" + (i + 1), root.transform, new Vector3(Mathf.Sin(pa) * 3f, 0f, Mathf.Cos(pa) * 3f));
        }
        GameObject body = Go(name, root.transform);
        body.transform.localRotation = Quaternion.Euler(0f, yaw + 90f, 0f);  // side-on to the shoot point
        body.layer = 30;
        W2Part("Head", body.transform, new Vector3(0f, 1.25f * size, 0.9f * size)).AddComponent<SphereCollider>().radius = 0.25f * size;
        W2Part("BodyCollider", body.transform, new Vector3(0f, 0.85f * size, 0f)).AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 1.5f) * size;
        W2Part("LegCollider", body.transform, new Vector3(0f, 0.3f * size, 0f)).AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.55f, 1.2f) * size;
        body.AddComponent<ForestAnimalsAIScript>();

        EnemyAI ai = body.AddComponent<EnemyAI>();
        ai.mEnemyType = type;
        ai.mCharacterType = character;
        ai._lookSpeed = 4f;
        bool attacks = character == eCHARACTER_PROPERTY.Walk_Attack || character == eCHARACTER_PROPERTY.Run_Attack;
        ai._followSpeed = (character == eCHARACTER_PROPERTY.Run_Attack ? 14f : 8f) * (type == eENEMY_TYPE.Elephant ? 0.75f : 1f);
        ai.AttackStartDelayTime = attacks ? 10f + 4f * attackers++ : 0f;
        ai._playerMovePointArray = points;
        Animation anim = ai.mAnimation = body.AddComponent<Animation>();
        AnimationClip Clip(string clip, float length, bool loop)
        {
            AnimationClip c = new AnimationClip { name = name + "_" + clip, length = length, wrapMode = loop ? WrapMode.Loop : WrapMode.Once };
            anim.AddClip(c, c.name);
            return c;
        }
        ai.IdleAniamtion = new[] { Clip("Idle1", 2f, true), Clip("Idle2", 3f, true) };
        ai.WalkingAnimation = Clip("Walk", 1f, true);
        ai.RunningAnimation = Clip("Run", 0.6f, true);
        ai.AttackAnimation = Clip("Attack", 1f, true);
        ai.GetHitAnimation = Clip("GetHit", 0.5f, false);
        ai.DeathAnimation = Clip("Death", 1.5f, false);
        return ai;
    }

    static GameObject W2Part(string name, Transform body, Vector3 at)
    {
        GameObject g = Go(name, body, at);
        g.tag = "Target";
        g.layer = 30;
        return g;
    }

    /// <summary>
    /// The ambient life beside the path: a flock (chickens in theme 1, boars in theme 2) that AnimalAlert sends running
    /// while the camera passes within 2 m, and a villager idling (SideCharacters).
    /// </summary>
    static void W2Ambient(int theme)
    {
        string kind = theme == 1 ? "CHICKEN" : "BOAR";
        AnimalAlert alert = Go(kind == "CHICKEN" ? "Chickens" : "Boars", null, new Vector3(1.2f, 1.5f, 2f)).AddComponent<AnimalAlert>();
        Transform flock = alert.transform;
        for (int i = 0; i < 3; i++)
        {
            GameObject g = Go(kind, flock, new Vector3(1.5f + i, -1.5f, i - 1f));
            g.AddComponent<Animator>();
            AnimalAnimControl c = g.AddComponent<AnimalAnimControl>();
            c.mf_walkSpeed = kind == "CHICKEN" ? 0.5f : 0.8f;
            c.mb_justEat = i == 2;
            c.mt_endPoint = Go("EndPoint" + (i + 1), flock, g.transform.localPosition + new Vector3(3f, 0f, 2f)).transform;
        }
        // As the Inspector leaves them: no animals listed and three empty control slots, which AnimalAlert fills
        // from its children.
        alert.chickenChild = new GameObject[0];
        alert.chickenControl = new AnimalAnimControl[3];
        Go("Villager", null, new Vector3(-4f, 0f, 3f)).AddComponent<Animator>().gameObject.AddComponent<SideCharacters>();
    }
}
