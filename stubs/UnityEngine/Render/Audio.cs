// Stand-in for UnityEngine AudioClip, AudioSource and AudioListener: no sound, values kept; a source
// counts as playing until its clip's length has passed in game time (or forever when looping).
// Not the Unity engine.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        int samples { get; set; }
        int frequency { get; set; } = 44100;
        internal float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
        }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public sealed class AudioSource : Behaviour
    {
        bool playing;
        float startTime;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        float time { get { return !playing ? 0f : Time.time - startTime; } }
        public bool isPlaying
        {
            get
            {
                if (!playing || clip == null) return false;
                if (loop || time < clip.length) return true;
                playing = false;
                return false;
            }
        }

        public void Play() { playing = true; startTime = Time.time; }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip clip) { }
    }
}
