// Stand-in for the legacy UnityEngine Animation, AnimationState, AnimationClip and WrapMode: no poses
// are sampled. A scene adds clips with AddClip; a played state advances with Time.time (times its speed)
// and stops once the clip's length has passed unless it loops. Not the Unity engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

    public sealed class AnimationClip : Object
    {
        // The setter is a stand-in addition (not Unity, where length comes from the curves) so a scene
        // can give a clip its length in seconds.
        public float length { get; set; }
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
    }

    [System.Serializable] // so Instantiate gives the copy its own states
    public sealed class AnimationState
    {
        float m_Time, m_Stamp, m_Speed = 1f;
        bool m_Enabled;

        internal AnimationState(Animation owner, AnimationClip clip, string name) { this.owner = owner; this.clip = clip; this.name = name; }
        readonly Animation owner;
        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }

        WrapMode Wrap { get { WrapMode w = wrapMode != WrapMode.Default ? wrapMode : owner.wrapMode; return w != WrapMode.Default ? w : (clip != null ? clip.wrapMode : WrapMode.Default); } }
        bool Ends { get { WrapMode w = Wrap; return w == WrapMode.Default || w == WrapMode.Once; } }

        void Fold() { float now = Time.time; if (m_Enabled) m_Time += (now - m_Stamp) * m_Speed; m_Stamp = now; }
        void Check() { Fold(); if (m_Enabled && Ends && (m_Speed >= 0f ? m_Time >= length : m_Time <= 0f)) { m_Enabled = false; m_Time = 0f; } }

        public float speed { get { return m_Speed; } set { Fold(); m_Speed = value; } }
        public float time { get { Check(); return m_Time; } set { Fold(); m_Time = value; } }
        public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
        public bool enabled { get { Check(); return m_Enabled; } set { Fold(); m_Enabled = value; } }
    }

    public sealed class Animation : Behaviour
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        AnimationClip m_Clip;

        public AnimationClip clip { get { return m_Clip; } set { m_Clip = value; if (value != null && this[value.name] == null) AddClip(value, value.name); } }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
        public bool isPlaying { get { return states.Exists(s => s.enabled); } }
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            states.Add(new AnimationState(this, clip, newName));
        }
        public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }
        public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s != null ? s.clip : null; }
        public int GetClipCount() { return states.Count; }

        public bool Play() { return m_Clip != null && Play(m_Clip.name); }
        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null) { Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
            foreach (AnimationState o in states) if (o != s) { o.enabled = false; o.time = 0f; }
            if (!s.enabled) { s.time = 0f; s.enabled = true; }
            return true;
        }
        // Cross-fades are not blended: the named state takes over at once.
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0f; } }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }
    }
}
