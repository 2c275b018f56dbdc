// Stand-in for the Unity engine: the legacy Animation component, its states and clips. Nothing moves; a state
// plays for its clip's length in game time.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_states = new List<AnimationState>();

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public AnimationCullingType cullingType { get; set; }

        public AnimationState this[string name] { get { return State(name); } }

        AnimationState State(string name)
        {
            foreach (AnimationState s in m_states) if (s.name == name) return s;
            return null;
        }

        public bool isPlaying { get { foreach (AnimationState s in m_states) if (s.IsRunning()) return true; return false; } }
        public bool IsPlaying(string name) { AnimationState s = State(name); return s != null && s.IsRunning(); }

        public bool Play() { return clip != null ? Play(clip.name) : false; }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = State(animation);
            if (s == null) return false;
            foreach (AnimationState o in m_states) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) o.Halt();
            s.Start();
            return true;
        }
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void Blend(string animation, float targetWeight = 1f, float fadeLength = 0.3f) { AnimationState s = State(animation); if (s != null) { s.weight = targetWeight; s.Start(); } }
        public void Stop() { foreach (AnimationState s in m_states) s.Halt(); }
        public void Stop(string name) { AnimationState s = State(name); if (s != null) s.Halt(); }
        public void Sample() { }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) return;
            RemoveClip(newName);
            m_states.Add(new AnimationState(this, clip, newName));
            if (this.clip == null) this.clip = clip;
        }
        public void RemoveClip(string clipName) { m_states.RemoveAll(s => s.name == clipName); }
        public void RemoveClip(AnimationClip clip) { m_states.RemoveAll(s => s.clip == clip); }
        public AnimationClip GetClip(string name) { AnimationState s = State(name); return s != null ? s.clip : null; }

        public IEnumerator GetEnumerator() { return m_states.ToArray().GetEnumerator(); }
    }

    public sealed class AnimationState
    {
        readonly Animation m_owner;
        float m_started = -1f;
        float m_time_at_start;

        internal AnimationState(Animation owner, AnimationClip clip, string name)
        {
            m_owner = owner;
            this.clip = clip;
            this.name = name;
            wrapMode = clip.wrapMode;
        }

        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        public bool enabled { get; set; }
        public float weight { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public float speed { get; set; } = 1f;
        public int layer { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public float length { get { return clip.length; } }

        public float time
        {
            get { return m_started < 0f ? m_time_at_start : m_time_at_start + (Time.time - m_started) * speed; }
            set { m_time_at_start = value; if (m_started >= 0f) m_started = Time.time; }
        }
        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
        }
        public float normalizedSpeed { get { return length > 0f ? speed / length : 0f; } set { speed = value * length; } }

        WrapMode EffectiveWrap { get { return wrapMode != WrapMode.Default ? wrapMode : (m_owner.wrapMode != WrapMode.Default ? m_owner.wrapMode : clip.wrapMode); } }

        internal void Start() { enabled = true; m_time_at_start = speed < 0f ? length : 0f; m_started = Time.time; }
        internal void Halt() { enabled = false; m_started = -1f; m_time_at_start = 0f; }
        internal bool IsRunning()
        {
            if (!enabled) return false;
            WrapMode w = EffectiveWrap;
            if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) return true;
            float t = time;
            return speed >= 0f ? t < length : t > 0f;
        }
    }

    public sealed class AnimationClip : Object
    {
        public AnimationClip() { }

        public float length { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public void SampleAnimation(GameObject go, float time) { }
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public enum AnimationBlendMode { Blend, Additive }

    public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers, BasedOnClipBounds, BasedOnUserBounds }
}
