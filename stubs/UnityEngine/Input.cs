// Stand-in for UnityEngine.Input: touches, keys, axes and acceleration, fed by the host each frame.
// Not the Unity engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, P = 112, Menu = 319 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public static class Input
    {
        static Touch[] touches = new Touch[0];
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static bool mouseDown;

        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static Vector3 acceleration { get; set; }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        // Host side: what the player does in the coming frame.
        public static void SetTouches(params Touch[] value)
        {
            touches = value;
            if (value.Length > 0)
            {
                mouseDown = value[0].phase == TouchPhase.Began;
            }
        }
        public static void PressKey(KeyCode key) { down.Add(key); }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        internal static void EndFrame()
        {
            down.Clear();
            mouseDown = false;
            if (touches.Length > 0 && touches[0].phase == TouchPhase.Ended) touches = new Touch[0];
        }
        internal static void Reset() { touches = new Touch[0]; down.Clear(); axes.Clear(); acceleration = Vector3.zero; mouseDown = false; }
    }
}
