// Stand-in for UnityEngine.Application, SceneManagement, Time, Screen and Debug. Not the Unity engine.
using System;

namespace UnityEngine
{
    public enum SystemLanguage { English = 10 }

    public static class Application
    {
        public static void LoadLevel(string name) { Engine.RequestLoad(name); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoadAsync(name); }
        public static string loadedLevelName { get { return Engine.ActiveScene; } }
        /// <summary>
        /// Always English here; Unity reports the language of the device.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        /// <summary>
        /// Only raises Engine.QuitRequested and logs a line; a Unity player quits instead.
        /// </summary>
        public static void Quit() { Engine.QuitRequested = true; Debug.Log("Application.Quit"); }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
        internal static void Reset() { deltaTime = time = 0f; frameCount = 0; timeScale = 1f; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log(message?.ToString() ?? "Null"); }
        /// <summary>
        /// Warnings go through the plain Log path here, unmarked, where Unity logs them as
        /// warnings.
        /// </summary>
        public static void LogWarning(object message) { Log(message); }
        public static void LogError(object message)
        {
            string text = message?.ToString() ?? "Null";
            Engine.Errors.Add(text);
            Console.Error.WriteLine("error: " + text);
        }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) { Engine.RequestLoad(name); }
    }
}
