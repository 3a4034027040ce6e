// The host's game scenes World{w}_Theme{t}, built in code.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
    static void GameScene(int world, int theme)
    {
    }
}
