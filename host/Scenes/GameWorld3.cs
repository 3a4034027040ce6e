// World 3 (zombies) of the game scenes: to be written by the world-3 developer.
using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
    /// <summary>
    /// Fills r.LevelData[0..14] (GameLevel(r, entry, targetsInSets, seconds) gives a skeleton) and places
    /// ZombieManager, the spawn points and the minimap (under r.MiniMap). The freeze button is UIHandler's
    /// "Mission" button (r.UI._FreezeButton). Entries left null get a blank skeleton.
    /// </summary>
    static void World3(GameRefs r)
    {
    }
}
