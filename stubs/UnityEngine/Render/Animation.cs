// Stand-in for the legacy UnityEngine Animation, AnimationState, AnimationClip and WrapMode: no poses
// are sampled. A scene adds clips with AddClip; a played state advances with Time.time (times its speed)
// and stops once the clip's length has passed unless it loops. Not the Unity engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, Default = 0 }

    public sealed class AnimationClip : Object
    {
        // The setter is a stand-in addition (not Unity, where length comes from the curves) so a scene
        // can give a clip its length in seconds.
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    [System.Serializable] // so Instantiate gives the copy its own states
    public sealed class AnimationState
    {
        float m_Time, m_Stamp, m_Speed = 1f;
        bool m_Enabled;

        internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; }
        readonly AnimationClip clip;
        internal readonly string name;
        float length { get { return clip != null ? clip.length : 0f; } }

        bool Ends { get { WrapMode w = clip != null ? clip.wrapMode : WrapMode.Default; return w == WrapMode.Default || w == WrapMode.Once; } }

        void Fold() { float now = Time.time; if (m_Enabled) m_Time += (now - m_Stamp) * m_Speed; m_Stamp = now; }
        void Check() { Fold(); if (m_Enabled && Ends && (m_Speed >= 0f ? m_Time >= length : m_Time <= 0f)) { m_Enabled = false; m_Time = 0f; } }

        public float speed { get { return m_Speed; } set { Fold(); m_Speed = value; } }
        internal float time { set { Fold(); m_Time = value; } }
        internal bool enabled { get { Check(); return m_Enabled; } set { Fold(); m_Enabled = value; } }
    }

    public sealed class Animation : Behaviour
    {
        readonly List<AnimationState> states = new List<AnimationState>();

        public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState(clip, newName));
        }

        bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null) { Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
            foreach (AnimationState o in states) if (o != s) { o.enabled = false; o.time = 0f; }
            if (!s.enabled) { s.time = 0f; s.enabled = true; }
            return true;
        }
        // Cross-fades are not blended: the named state takes over at once.
        public void CrossFade(string animation) { Play(animation); }
    }
}
