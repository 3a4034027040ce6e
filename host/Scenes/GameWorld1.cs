// World 1 (targets) of the game scenes: the 15 level entries as plain generated layouts standing in for the
// missing level art. A set's targets stand 13 m from its shoot point, on one side (alternating set by set), so
// a shot from the shoot point reaches them and the walk on to the next shoot point stays clear.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
    // One line per entry, target sets split by '|'. "Pendulum" (LargeTrgt and SmallTrgt on a DoublePendulum) and
    // "Wheel" (two pots behind an OpenWheelDoor) count 2; "Reveal" is a pot behind a slider door that a
    // RevealTarget board opens. Theme 2 puts Theme2_Obs1/Obs2 in place of Target/PotMed_1.
    static readonly string[] World1Layouts =
    {
        "Target Pot|PotSmall",
        "Pot PotMed_1|SwingPot",
        "Target PotMed_2|StatueFull Pot",
        "Pendulum|Pot PotSmall",
        "Kite Pot|StatueHalf|PotLarge Target",
        "Reveal|iTweenStatue PotChild|SwingPot Pot",
        "Wheel|Pendulum|Kite Target",
        "HalfStatue Pot|Reveal Target|Pot PotMed_1",
        "SwingPot Target|Kite Kite|StatueFull PotSmall",
        "Pot Pot Pot|Wheel|Pendulum",
        "iTweenStatue Target|Reveal PotMed_2|PotLarge Pot|Kite",
        "PotChild Pot|SwingPot SwingPot|StatueHalf Target|Pendulum",
        "Wheel|Kite Pot|Reveal|StatueFull Target",
        "Pot PotSmall PotMed_1|Pendulum|iTweenStatue HalfStatue|SwingPot",
        "Target Pot|Wheel|Reveal Kite|Pendulum Pot",
    };
    // Angles off the walking line for 1 to 4 spots in a set.
    static readonly float[][] World1Yaws = { new[] { 20f }, new[] { 14f, 34f }, new[] { 10f, 25f, 40f }, new[] { 8f, 20f, 32f, 44f } };

    static void World1(GameRefs r)
    {
        for (int e = 1; e <= 15; e++)
        {
            string[][] sets = World1Layouts[e - 1].Split('|').Select(s => s.Split(' ')).ToArray();
            int[] counts = sets.Select(s => s.Sum(k => k == "Pendulum" || k == "Wheel" ? 2 : 1)).ToArray();
            LevelDatas d = GameLevel(r, e, counts, 60 + 15 * counts.Sum());
            Dictionary<string, int> seen = new Dictionary<string, int>();
            // A second object of a name is "Name (1)", as Unity names a copy; TargetHitManager reads the part before the space.
            Func<string, string> named = n => { seen[n] = seen.TryGetValue(n, out int c) ? c + 1 : 0; return seen[n] == 0 ? n : n + " (" + seen[n] + ")"; };
            for (int i = 0; i < sets.Length; i++)
                for (int j = 0; j < sets[i].Length; j++)
                    World1Target(r, d._TargetPositions[i], sets[i][j], (i % 2 == 0 ? -1f : 1f) * World1Yaws[sets[i].Length - 1][j], 2.2f + 0.4f * (j % 3), e + j, named);
            r.LevelData[e - 1] = d;
        }
    }

    static void World1Target(GameRefs r, Transform set, string kind, float yaw, float h, int variant, Func<string, string> named)
    {
        if (r.Theme == 2) kind = kind == "Target" ? "Theme2_Obs1" : kind == "PotMed_1" ? "Theme2_Obs2" : kind;
        Vector3 At(float y, float offset = 0f)
        {
            float a = (yaw + offset) * Mathf.Deg2Rad;
            return new Vector3(Mathf.Sin(a) * 13f, y, Mathf.Cos(a) * 13f);
        }
        Quaternion facing = Quaternion.Euler(0f, yaw + 180f, 0f);  // local +z toward the shoot point
        GameObject Place(string name, Vector3 at, Quaternion rot)
        {
            GameObject g = Go(name, set, at);
            g.transform.localRotation = rot;
            return g;
        }
        switch (kind)
        {
            case "Target":
            case "Theme2_Obs1":
                W1Target(named(kind), set, At(h), 0.5f, true).transform.localRotation = facing;
                break;
            case "Pot": W1Target(named(kind), set, At(h), 0.4f); break;
            case "PotSmall": W1Target(named(kind), set, At(h), 0.3f); break;
            case "PotMed_1":
            case "PotMed_2":
            case "Theme2_Obs2": W1Target(named(kind), set, At(h), 0.35f); break;
            case "PotLarge": W1Target(named(kind), set, At(h), 0.5f); break;
            case "SwingPot":
                {
                    // Swings about an axis across the line of sight, so the pot stays on it.
                    GameObject pivot = Place("PotSwing", At(h + 0.3f), Quaternion.Euler(0f, yaw, 0f));
                    pivot.AddComponent<PotSwing>().mb_swingPosi = true;
                    W1Target(named(kind), pivot.transform, new Vector3(0f, -0.3f, 0f), 0.4f);
                    break;
                }
            case "Pendulum":
                {
                    // The arms swing along the line of sight.
                    DoublePendulum p = Place("DoublePendulum", At(4.4f), Quaternion.Euler(0f, yaw - 90f, 0f)).AddComponent<DoublePendulum>();
                    p._fSwingAngle = 12f;
                    p._UpperArm = Go("UpperArm", p.transform).transform;
                    W1Target(named("LargeTrgt"), p._UpperArm, new Vector3(0f, -0.8f, 0f), 0.45f);
                    p._LowerArm = Go("LowerArm", p._UpperArm, new Vector3(0f, -1.2f, 0f)).transform;
                    W1Target(named("SmallTrgt"), p._LowerArm, new Vector3(0f, -0.5f, 0f), 0.3f);
                    break;
                }
            case "StatueFull": W1Statue(named(kind), Go("StatueBase", set, At(0f)).transform, 1.8f); break;
            case "StatueHalf":
            case "HalfStatue": W1Statue(named(kind), Go("StatueBase", set, At(0f)).transform, 1.2f); break;
            case "iTweenStatue":
                {
                    SimpleTargetAnim spin = Go("StatueSpin", set, At(0f)).AddComponent<SimpleTargetAnim>();
                    spin.mb_swing = spin.mb_yValue = true;
                    spin.mf_swingValue = 30f; spin.mf_speedValue = 10f;
                    spin.iTween_easeType = iTween.EaseType.linear; spin.iTween_loopType = iTween.LoopType.pingPong;
                    W1Statue(named(kind), spin.transform, 1.8f);
                    break;
                }
            case "PotChild":
                W1Target(named(kind), GameSolid("PotStand", set, At(h - 0.6f), Vector3.one * 0.6f).transform, new Vector3(0f, 0.6f, 0f), 0.3f);
                break;
            case "Kite":
                {
                    GameObject kite = W1Target(named(kind), Place("KiteLine", At(5f), facing).transform, Vector3.zero, 0.45f, true);
                    kite.AddComponent<Animator>();
                    KiteAnimationSelect k = kite.AddComponent<KiteAnimationSelect>();
                    k.mb_kite1 = variant % 4 == 0; k.mb_kite2 = variant % 4 == 1; k.mb_kite3 = variant % 4 == 2; k.mb_kite4 = variant % 4 == 3;
                    break;
                }
            case "Reveal":
                {
                    // A pot behind a slider door; the RevealTarget board beside it lifts the door for 7 s.
                    GameObject box = Place("RevealBox", At(h), facing);
                    W1Target(named("Pot"), box.transform, Vector3.zero, 0.35f);
                    GameObject door = GameSolid("SliderDoor", box.transform, new Vector3(0f, 0f, 0.6f), new Vector3(1.2f, 1.2f, 0.1f));
                    GameObject board = GameSolid("RevealTarget", set, At(h, Mathf.Sign(yaw) * 5f), new Vector3(0.8f, 0.8f, 0.1f));
                    board.transform.localRotation = facing;
                    RevealTargetShot reveal = board.AddComponent<RevealTargetShot>();
                    reveal.mg_sliderDoor = door;
                    reveal.anim_sliderDoor = door.AddComponent<Animator>();
                    break;
                }
            case "Wheel":
                {
                    // Two pots on a wheel that take hits only once the OpenWheelDoor board beside it is shot.
                    GameObject wheel = Place("Wheel", At(h), facing);
                    wheel.AddComponent<Animator>();
                    GameObject leftPot = W1Target(named("Pot"), wheel.transform, new Vector3(-0.6f, 0f, 0f), 0.3f);
                    GameObject rightPot = W1Target(named("PotMed_2"), wheel.transform, new Vector3(0.6f, 0f, 0f), 0.3f);
                    GameObject board = GameSolid("OpenWheelDoor", set, At(h, Mathf.Sign(yaw) * 6f), new Vector3(0.8f, 0.8f, 0.1f));
                    board.transform.localRotation = facing;
                    OpenWheelDoor door = board.AddComponent<OpenWheelDoor>();
                    door.mg_wheelDoor = wheel;
                    door.mcol_targetArray = new[] { leftPot.GetComponent<Collider>(), rightPot.GetComponent<Collider>() };
                    door.mf_moveDistance = 2f;
                    break;
                }
            default: throw new ArgumentException("unknown world-1 target " + kind);
        }
    }

    /// <summary>A "Target"-tagged pot (sphere) or board (thin box).</summary>
    static GameObject W1Target(string name, Transform parent, Vector3 localPosition, float radius, bool board = false)
    {
        GameObject g = Go(name, parent, localPosition);
        g.tag = "Target";
        if (board) g.AddComponent<BoxCollider>().size = new Vector3(radius * 2f, radius * 2f, 0.1f);
        else g.AddComponent<SphereCollider>().radius = radius;
        return g;
    }

    static void W1Statue(string name, Transform stand, float height)
    {
        GameObject g = Go(name, stand, new Vector3(0f, height * 0.5f, 0f));
        g.tag = "Target";
        CapsuleCollider c = g.AddComponent<CapsuleCollider>();
        c.radius = 0.4f;
        c.height = height;
    }
}
