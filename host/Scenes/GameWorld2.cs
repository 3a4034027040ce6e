// World 2 (forest animals) of the game scenes: to be written by the world-2 developer.
using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
    /// <summary>
    /// Fills r.LevelData[0..14] (GameLevel(r, entry, targetsInSets, seconds) gives a skeleton: start point,
    /// set roots with ShootPosition triggers, and an empty _ForestLevelData to fill) and places the animals,
    /// AttackingAnimalsTrack and the minimap (under r.MiniMap). r has the player, camera, bow, managers and
    /// the UI (r.UI, r.Canvas). Entries left null get a blank skeleton.
    /// </summary>
    static void World2(GameRefs r)
    {
    }
}
