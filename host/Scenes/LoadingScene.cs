// The host's LoadingScene scene, built in code.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
    static void LoadingScene()
    {
    }
}
