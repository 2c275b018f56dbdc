// Stand-in for the Unity engine: Animator (Mecanim). Holds its parameters and current state name; animates nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();
        readonly Dictionary<string, int> m_ints = new Dictionary<string, int>();
        readonly Dictionary<string, bool> m_bools = new Dictionary<string, bool>();
        readonly Dictionary<int, string> m_layer_state = new Dictionary<int, string>();
        readonly Dictionary<int, float> m_layer_started = new Dictionary<int, float>();

        public float speed { get; set; } = 1f;
        public Avatar avatar { get; set; }

        public void SetFloat(string name, float value) { m_floats[name] = value; }
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { m_floats[name] = value; }
        public float GetFloat(string name) { float v; return m_floats.TryGetValue(name, out v) ? v : 0f; }
        public void SetBool(string name, bool value) { m_bools[name] = value; }
        public bool GetBool(string name) { bool v; return m_bools.TryGetValue(name, out v) && v; }

        public void Play(string stateName) { Play(stateName, 0, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (layer < 0) layer = 0;
            m_layer_state[layer] = stateName;
            m_layer_started[layer] = Time.time;
        }
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName, 0, 0f); }
        public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer, 0f); }
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { Play(stateName, layer, normalizedTime); }
        public void Update(float deltaTime) { }

    }

    public struct AnimatorStateInfo
    {
        readonly string m_name;
        readonly float m_time;

        internal AnimatorStateInfo(string name, float time) { m_name = name; m_time = time; }

        public float normalizedTime { get { return m_time / length; } }
        public float length { get { return 1f; } }
        public bool loop { get { return false; } }
        static int Animator_StringToHash(string s) { return s.GetHashCode(); }
    }

    public sealed class Avatar : Object { }

    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }
}
