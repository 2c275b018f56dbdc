// Stand-in for the Unity engine (UI): UnityEvent and its generic forms: runtime listeners, and the listeners a prefab
// saved (Unity's persistent calls: a target's method, called with the event's argument, e.g. a toggle's bool).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        protected readonly List<Delegate> m_Calls = new List<Delegate>();
        // the prefab's serialized listeners (m_PersistentCalls), bound to their targets; called before the runtime ones,
        // kept by RemoveAllListeners, copied with the prefab onto the copied targets
        internal readonly List<Delegate> m_PersistentCalls = new List<Delegate>();

        protected void AddCall(Delegate d) { if (d != null) m_Calls.Add(d); }

        protected void RemoveCall(Delegate d)
        {
            int i = m_Calls.LastIndexOf(d);
            if (i >= 0) m_Calls.RemoveAt(i);
        }

        // listeners may add or remove listeners while being invoked: call a snapshot
        protected Delegate[] Snapshot()
        {
            var all = new List<Delegate>();
            foreach (Delegate d in m_PersistentCalls)
                if ((UnityEngine.Object)d.Target) all.Add(d);   // as Unity: a destroyed target is skipped
            all.AddRange(m_Calls);
            return all.ToArray();
        }

        public void RemoveAllListeners() { m_Calls.Clear(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void Invoke()
        {
            foreach (UnityAction a in Snapshot()) a();
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }
        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> a in Snapshot()) a(arg0);
        }
    }
}
