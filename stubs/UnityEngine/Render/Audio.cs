// Stand-in for UnityEngine AudioClip, AudioSource and AudioListener: no sound, values kept; a source
// counts as playing until its clip's length has passed in game time (or forever when looping).
// Not the Unity engine.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
        }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        bool playing, paused;
        float startTime, pausedAt;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float time { get { return !playing ? 0f : (paused ? pausedAt : Time.time) - startTime; } }
        public bool isPlaying
        {
            get
            {
                if (!playing || paused || clip == null) return false;
                if (loop || pitch == 0f || time * Mathf.Abs(pitch) < clip.length) return true;
                playing = false;
                return false;
            }
        }

        public void Play() { playing = true; paused = false; startTime = Time.time; }
        public void Stop() { playing = false; paused = false; }
        public void Pause() { if (playing && !paused) { paused = true; pausedAt = Time.time; } }
        public void UnPause() { if (paused) { paused = false; startTime += Time.time - pausedAt; } }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }
}
