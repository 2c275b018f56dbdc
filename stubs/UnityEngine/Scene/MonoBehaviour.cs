// Stand-in for the Unity engine: MonoBehaviour, the base of game scripts (life cycle, coroutines, Invoke).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awake_called;
        internal bool m_on;            // OnEnable sent and OnDisable not yet
        internal bool m_start_called;

        public bool useGUILayout { get; set; } = true;

        // brings Awake/OnEnable/OnDisable in line with the GameObject's active state and enabled
        internal void Reconcile(bool go_active)
        {
            if (m_destroyed || gameObject == null || gameObject.m_is_asset) return;
            if (go_active && !m_awake_called)
            {
                m_awake_called = true;
                StandInLoop.CallMessage(this, "Awake", null);
                if (m_destroyed || !gameObject.activeInHierarchy) return;
                go_active = gameObject.activeInHierarchy;
            }
            bool should = go_active && m_enabled;
            if (should && !m_on)
            {
                m_on = true;
                StandInLoop.CallMessage(this, "OnEnable", null);
                if (!m_start_called) StandInLoop.PendingStart(this);
            }
            else if (!should && m_on)
            {
                m_on = false;
                StandInLoop.CallMessage(this, "OnDisable", null);
            }
        }

        internal void Teardown()
        {
            if (m_destroyed) return;
            if (m_on) { m_on = false; StandInLoop.CallMessage(this, "OnDisable", null); }
            StandInLoop.StopCoroutinesOf(this);
            if (m_awake_called) StandInLoop.CallMessage(this, "OnDestroy", null);
            m_destroyed = true;
        }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (gameObject == null || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + (gameObject != null ? gameObject.name : "") + "' is inactive!");
                return null;
            }
            return StandInLoop.StartCoroutine(this, routine, null);
        }
    }
}
