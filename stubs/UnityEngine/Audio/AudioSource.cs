// Stand-in for the Unity engine: AudioSource and AudioClip. They hold their values and play nothing;
// "playing" lasts as long as the clip would.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        float m_started = -1f;
        bool m_paused;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float time
        {
            get { return isPlaying ? (Time.time - m_started) : 0f; }
            set { if (m_started >= 0f) m_started = Time.time - value; }
        }
        public bool isPlaying
        {
            get
            {
                if (m_started < 0f || m_paused) return false;
                if (loop || clip == null) return clip != null;
                return Time.time - m_started < clip.length;
            }
        }

        // the samples being played: silence, nothing plays here
        public void GetOutputData(float[] samples, int channel) { if (samples != null) System.Array.Clear(samples, 0, samples.Length); }
        public void Play() { m_started = Time.time; m_paused = false; }
        public void Stop() { m_started = -1f; m_paused = false; }
    }

    public sealed class AudioClip : Object
    {
        float[] m_data;

        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream) { return Create(name, lengthSamples, channels, frequency, stream); }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip c = new AudioClip();
            c.name = name;
            c.samples = lengthSamples;
            c.channels = channels;
            c.frequency = frequency;
            c.m_data = new float[lengthSamples * channels];
            return c;
        }
        public bool GetData(float[] data, int offsetSamples)
        {
            if (m_data == null) return false;
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length && start + i < m_data.Length; i++) data[i] = m_data[start + i];
            return true;
        }
        public bool SetData(float[] data, int offsetSamples)
        {
            if (m_data == null) m_data = new float[samples * channels];
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length && start + i < m_data.Length; i++) m_data[start + i] = data[i];
            return true;
        }
    }
}
