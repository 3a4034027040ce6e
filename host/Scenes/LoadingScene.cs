// The host's LoadingScene, built in code: LoadingPage with its progress bar and texts; it loads
// StaticVariables._SceneToLoad two seconds after it starts.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
    static void LoadingScene()
    {
        GameObject cam = Go("Main Camera", null, new Vector3(0f, 1f, -10f));
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        Transform canvas = Ui("Canvas").transform;
        canvas.gameObject.AddComponent<Canvas>();
        Img("Background", canvas);
        LoadingPage page = canvas.gameObject.AddComponent<LoadingPage>();
        page._progressBar = Img("ProgressBar", canvas);
        page._LoadingText = Label("LoadingText", canvas);
        page._Instruction = Label("Instruction", canvas);
    }
}
