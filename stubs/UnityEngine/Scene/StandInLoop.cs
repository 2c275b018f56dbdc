// Stand-in for the Unity engine: the player loop. The start program calls Frame() once per frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // something a coroutine may yield and wait on until it is done (WWW, AsyncOperation)
    internal interface IStandInAwaitable
    {
        bool standin_done { get; }
    }

    public static class StandInLoop
    {
        public static bool quit_requested;

        static readonly List<GameObject> s_objects = new List<GameObject>();
        static int s_dead_objects;
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_pending_start = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> s_destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
        static int s_creation_counter;

        // ================= the public hook =================

        // advances Time and runs one frame of the player loop
        public static void Frame(float delta_seconds)
        {
            Time.Advance(delta_seconds);
            RunPendingStarts();

            // fixed steps
            while (Time.s_fixed_time + Time.fixedDeltaTime <= Time.time)
            {
                Time.s_fixed_time += Time.fixedDeltaTime;
                Time.s_in_fixed = true;
                Broadcast("FixedUpdate", true);
                Time.s_in_fixed = false;
                StepCoroutines(Phase.Fixed);
            }

            Broadcast("Update", true);
            StepCoroutines(Phase.Normal);
            RunPendingStarts();
            Broadcast("LateUpdate", true);
            // root canvases follow the screen; then the UI's layout and graphic rebuilds, which Unity runs before rendering
            foreach (GameObject go in AllObjects())
            {
                RectTransform rt = go.transform as RectTransform;
                if (rt != null && go.transform.parent == null) rt.DriveRootCanvas();
            }
            try { Canvas.ForceUpdateCanvases(); }
            catch (Exception e) { Debug.LogException(e); }

            GUI.StandInBeginFrame();
            Broadcast("OnGUI", false);
            GUI.StandInEndFrame();
            Input.StandInEndFrame();

            StepCoroutines(Phase.EndOfFrame);
            ProcessDestroys();
        }

        // the scene's root GameObjects, in creation order
        public static List<GameObject> Roots()
        {
            List<GameObject> r = new List<GameObject>();
            foreach (GameObject go in AllObjects()) if (go.transform.parent == null) r.Add(go);
            return r;
        }

        public static void Quit()
        {
            foreach (MonoBehaviour mb in LiveBehaviours()) if (!mb.m_destroyed && mb.m_awake_called) CallMessage(mb, "OnApplicationQuit", null);
        }

        public static void Focus(bool focus)
        {
            foreach (MonoBehaviour mb in LiveBehaviours()) if (!mb.m_destroyed && mb.m_on) CallMessage(mb, "OnApplicationFocus", focus);
        }

        public static void Pause(bool pause)
        {
            foreach (MonoBehaviour mb in LiveBehaviours()) if (!mb.m_destroyed && mb.m_on) CallMessage(mb, "OnApplicationPause", pause);
        }

        // ================= bookkeeping =================

        internal static void Register(GameObject go)
        {
            if (go.m_is_asset) return;
            go.m_creation_order = ++s_creation_counter;
            s_objects.Add(go);
        }
        internal static void Unregister(GameObject go) { s_dead_objects++; }
        internal static void Register(MonoBehaviour mb) { s_behaviours.Add(mb); }
        internal static void RootChanged(GameObject go) { }

        internal static List<GameObject> AllObjects()
        {
            if (s_dead_objects > 0) { s_objects.RemoveAll(g => g.m_destroyed || g.m_is_asset); s_dead_objects = 0; }
            return s_objects;
        }

        static MonoBehaviour[] LiveBehaviours()
        {
            s_behaviours.RemoveAll(b => b.m_destroyed);
            return s_behaviours.ToArray();
        }

        internal static int RootIndex(Transform t)
        {
            int i = 0;
            foreach (GameObject go in AllObjects())
            {
                if (go.transform.parent != null) continue;
                if (go.transform == t) return i;
                i++;
            }
            return -1;
        }

        internal static void PendingStart(MonoBehaviour mb) { s_pending_start.Add(mb); }

        static void RunPendingStarts()
        {
            // a Start may add components whose Start then runs in the same pass; a bounded number of passes
            for (int pass = 0; pass < 64 && s_pending_start.Count > 0; pass++)
            {
                MonoBehaviour[] list = s_pending_start.ToArray();
                s_pending_start.Clear();
                foreach (MonoBehaviour mb in list)
                {
                    if (mb.m_destroyed || mb.m_start_called || !mb.m_on) continue;
                    mb.m_start_called = true;
                    IEnumerator e = CallMessageResult(mb, "Start", null) as IEnumerator;
                    if (e != null && !mb.m_destroyed && mb.gameObject.activeInHierarchy) StartCoroutine(mb, e, "Start");
                }
            }
        }

        static void Broadcast(string message, bool needs_start)
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (mb.m_destroyed || !mb.m_on) continue;
                if (needs_start && !mb.m_start_called) continue;
                CallMessage(mb, message, null);
            }
        }

        // ================= messages by reflection =================

        internal static MethodInfo FindMethod(Type type, string name, bool with_value)
        {
            MethodInfo[] ms = Methods(type, name);
            if (ms.Length == 0) return null;
            if (with_value) { foreach (MethodInfo m in ms) if (m.GetParameters().Length == 1) return m; }
            foreach (MethodInfo m in ms) if (m.GetParameters().Length == 0) return m;
            return ms[0];
        }

        static MethodInfo[] Methods(Type type, string name)
        {
            Dictionary<string, MethodInfo[]> d;
            if (!s_methods.TryGetValue(type, out d)) { d = new Dictionary<string, MethodInfo[]>(); s_methods[type] = d; }
            MethodInfo[] r;
            if (d.TryGetValue(name, out r)) return r;
            List<MethodInfo> found = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition || m.GetParameters().Length > 1) continue;
                    // an override in a subclass hides the base declaration
                    bool hidden = false;
                    foreach (MethodInfo f in found) if (f.GetParameters().Length == m.GetParameters().Length) hidden = true;
                    if (!hidden) found.Add(m);
                }
            }
            r = found.ToArray();
            d[name] = r;
            return r;
        }

        // calls the named method if the component's class has one; true if it had one
        internal static bool CallMessage(MonoBehaviour mb, string name, object value)
        {
            bool had;
            CallMessageResult(mb, name, value, out had);
            return had;
        }

        static object CallMessageResult(MonoBehaviour mb, string name, object value)
        {
            bool had;
            return CallMessageResult(mb, name, value, out had);
        }

        static object CallMessageResult(MonoBehaviour mb, string name, object value, out bool had)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, value != null);
            had = m != null;
            if (m == null) return null;
            try
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1)
                {
                    object arg = value;
                    if (arg == null && ps[0].ParameterType.IsValueType) arg = Activator.CreateInstance(ps[0].ParameterType);
                    return m.Invoke(mb, new object[] { arg });
                }
                return m.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, mb);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e, mb);
            }
            return null;
        }

        // ================= coroutines =================

        enum Phase { Normal, Fixed, EndOfFrame }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method_name)
        {
            Coroutine c = new Coroutine();
            c.m_owner = owner;
            c.m_routine = routine;
            c.m_method_name = method_name;
            c.m_stack.Push(routine);
            s_coroutines.Add(c);
            Advance(c);
            return c;
        }

        // runs the coroutine until it yields something to wait on, or ends
        static void Advance(Coroutine c)
        {
            while (!c.m_done)
            {
                IEnumerator top = c.m_stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e, c.m_owner);
                    Finish(c);
                    return;
                }
                if (c.m_done) return;
                if (!more)
                {
                    c.m_stack.Pop();
                    if (c.m_stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                object y = top.Current;
                IEnumerator nested = y as IEnumerator;
                if (nested != null) { c.m_stack.Push(nested); continue; }
                c.m_wait = y;
                c.m_wait_frame = Time.frameCount;
                WaitForSeconds ws = y as WaitForSeconds;
                if (ws != null) c.m_wait_until = Time.time + ws.m_Seconds;
                return;
            }
        }

        static void Finish(Coroutine c)
        {
            c.m_done = true;
            c.m_wait = null;
            c.m_stack.Clear();
        }

        static bool Ready(Coroutine c, Phase phase)
        {
            object w = c.m_wait;
            if (w is WaitForEndOfFrame) return phase == Phase.EndOfFrame;
            if (w is WaitForFixedUpdate) return phase == Phase.Fixed;
            if (phase != Phase.Normal) return false;
            if (w == null) return Time.frameCount > c.m_wait_frame;
            WaitForSeconds ws = w as WaitForSeconds;
            if (ws != null) return Time.time >= c.m_wait_until;
            Coroutine other = w as Coroutine;
            if (other != null) return other.m_done;
            IStandInAwaitable a = w as IStandInAwaitable;
            if (a != null) return a.standin_done;
            return Time.frameCount > c.m_wait_frame;
        }

        static void StepCoroutines(Phase phase)
        {
            if (s_coroutines.Count == 0) return;
            Coroutine[] list = s_coroutines.ToArray();
            foreach (Coroutine c in list)
            {
                if (c.m_done) continue;
                if (c.m_owner != null && (c.m_owner.m_destroyed || c.m_owner.gameObject == null || !c.m_owner.gameObject.activeInHierarchy)) { Finish(c); continue; }
                if (!Ready(c, phase)) continue;
                Advance(c);
            }
            s_coroutines.RemoveAll(c => c.m_done);
        }

        internal static void StopCoroutinesOf(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_coroutines) if (c.m_owner == owner) Finish(c);
        }

        internal static void StopCoroutinesOf(GameObject go)
        {
            foreach (Coroutine c in s_coroutines) if (c.m_owner != null && ReferenceEquals(c.m_owner.gameObject, go)) Finish(c);
        }

        // ================= destruction =================

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, delay)));
        }

        static void ProcessDestroys()
        {
            if (s_destroys.Count == 0) return;
            List<KeyValuePair<Object, float>> due = new List<KeyValuePair<Object, float>>();
            s_destroys.RemoveAll(kv => { if (kv.Value <= Time.time) { due.Add(kv); return true; } return false; });
            foreach (KeyValuePair<Object, float> kv in due) Object.DestroyNow(kv.Key);
        }
    }
}
