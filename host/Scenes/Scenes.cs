// Registers a builder under each scene name the scripts load, in build order.
using UnityEngine;

public static partial class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("MenuScene", MenuScene);
        Engine.RegisterScene("LoadingScene", LoadingScene);
        Engine.RegisterScene("LevelSelection", LevelSelection);
        Engine.RegisterScene("Introduction", Introduction);
        for (int w = 1; w <= 3; w++)
            for (int t = 1; t <= 2; t++)
            {
                // Copies the loop counters, because a for loop's variable is shared across its
                // iterations; without this copy every lambda would see the counters' final values
                // (w 4, t 3) when called.
                int world = w, theme = t;
                // Six names, World1_Theme1 to World3_Theme2, each building the game scene for its
                // pair.
                Engine.RegisterScene("World" + w + "_Theme" + t, () => GameScene(world, theme));
            }
        Engine.RegisterScene("OldScreens", OldScreens);
    }
}
