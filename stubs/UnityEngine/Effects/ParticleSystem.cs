// Stand-in for the Unity engine: ParticleSystem (Unity 5.0 surface). It emits nothing; it plays for its duration.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        float m_started = -1f;
        bool m_paused;

        public float duration { get; set; } = 5f;
        public bool enableEmission { get; set; } = true;
        public float emissionRate { get; set; } = 10f;
        public float startSize { get; set; } = 1f;
        public float playbackSpeed { get; set; } = 1f;
        public ParticleSystemSimulationSpace simulationSpace { get; set; }
        public float time
        {
            // This keeps counting past duration and never wraps or stops, unlike Unity, where the
            // playback position stays within the duration.
            get { return m_started < 0f ? 0f : (Time.time - m_started) * playbackSpeed; }
            set { m_started = Time.time - value / (playbackSpeed == 0f ? 1f : playbackSpeed); }
        }

        ParticleSystem[] Children(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new ParticleSystem[] { this };
        }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { foreach (ParticleSystem p in Children(withChildren)) { p.m_started = Time.time; p.m_paused = false; } }
        public void Clear() { }
        public void Emit(int count) { }
        public void Emit(Vector3 position, Vector3 velocity, float size, float lifetime, Color32 color) { }
        // no particles are alive here
        public int GetParticles(Particle[] particles) { return 0; }
        public void SetParticles(Particle[] particles, int size) { }

        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 axisOfRotation { get; set; }
            public float lifetime { get; set; }
            public float startLifetime { get; set; }
            public float rotation { get; set; }
            public Color32 color { get; set; }
        }
    }

    public enum ParticleSystemSimulationSpace { Local, World }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] m_positions = new Vector3[2];

        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public int positionCount
        {
            get { return m_positions.Length; }
            set { System.Array.Resize(ref m_positions, System.Math.Max(0, value)); }
        }

        public void SetVertexCount(int count) { positionCount = count; }
        public void SetPosition(int index, Vector3 position) { if (index >= 0 && index < m_positions.Length) m_positions[index] = position; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
    }
}
