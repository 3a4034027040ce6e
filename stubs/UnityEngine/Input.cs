// Stand-in for UnityEngine.Input: touches and keys, fed by the host each frame; axes and acceleration
// read zero. Not the Unity engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Ended }
    public enum KeyCode { Escape = 27, P = 112 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Touch[] touches = new Touch[0];
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static bool mouseDown;

        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static Vector3 acceleration { get; set; }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        /// <summary>
        /// Returns 0 for every axis name in this stub, whereas Unity returns the current value of
        /// the named input axis.
        /// </summary>
        public static float GetAxis(string axisName) { return 0f; }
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

        internal static void EndFrame()
        {
            down.Clear();
            mouseDown = false;
            if (touches.Length > 0 && touches[0].phase == TouchPhase.Ended) touches = new Touch[0];
        }
        internal static void Reset() { touches = new Touch[0]; down.Clear(); acceleration = Vector3.zero; mouseDown = false; }
    }
}
