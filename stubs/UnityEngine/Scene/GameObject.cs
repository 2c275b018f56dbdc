// Stand-in for the Unity engine: GameObject, a named node holding components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_active_self = true;
        internal bool m_is_asset;
        internal bool m_dont_destroy_on_load;
        internal int m_creation_order;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { StandInLoop.Register(this); }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            StandInLoop.Register(this);
            foreach (Type t in components) AddComponent(t);
        }

        // an object that is not (yet) in the scene: a loaded asset or a copy under construction
        internal GameObject(string name, bool is_asset)
        {
            this.name = name;
            m_is_asset = is_asset;
            Component.s_constructing = this;
            try { m_components.Add(new Transform()); }
            finally { Component.s_constructing = null; }
        }

        internal static GameObject CreateAsset(string name) { return new GameObject(name, true); }

        public Transform transform { get { return m_components.Count > 0 ? (Transform)m_components[0] : null; } }
        public GameObject gameObject { get { return this; } }
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get { return m_active_self; } }
        public bool activeInHierarchy
        {
            get
            {
                if (m_destroyed || !m_active_self) return false;
                Transform p = transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_destroyed || m_active_self == value) return;
            m_active_self = value;
            Reconcile();
        }

        // brings the life-cycle state of every component below in line with the active/enabled state
        internal void Reconcile()
        {
            if (m_destroyed || m_is_asset) return;
            bool on = activeInHierarchy;
            Component[] comps = m_components.ToArray();
            if (!on) StandInLoop.StopCoroutinesOf(this);
            foreach (Component c in comps)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_destroyed) continue;
                mb.Reconcile(on);
            }
            Transform t = transform;
            if (t == null) return;
            Transform[] children = t.m_children.ToArray();
            foreach (Transform ch in children)
            {
                if (ch.m_destroyed || ch.gameObject == null) continue;
                ch.gameObject.Reconcile();
            }
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            if (m_destroyed) return null;
            if (componentType == typeof(RectTransform))
            {
                SwapToRectTransform();
                return transform;
            }
            if (componentType == typeof(Transform)) return null;
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type rt in new Type[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (rt != null && rt != componentType && GetComponent(rt) == null && !rt.IsAbstract) AddComponent(rt);
                }
            }
            Component c = CreateComponent(componentType);
            // every UI object carries a UIState from its load on, as the game's prefabs hold one (a list's hidden item too)
            if (c is EventSystems.UIBehaviour && !(c is EventSystems.UIState) && GetComponent(typeof(EventSystems.UIState)) == null)
                CreateComponent(typeof(EventSystems.UIState));
            if (!m_is_asset)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null) mb.Reconcile(activeInHierarchy);
            }
            return c;
        }

        internal Component CreateComponent(Type componentType)
        {
            Component c;
            Component.s_constructing = this;
            try { c = (Component)Activator.CreateInstance(componentType, true); }
            catch (TargetInvocationException e) { throw e.InnerException; }
            finally { Component.s_constructing = null; }
            c.m_game_object = this;
            m_components.Add(c);
            if (c is MonoBehaviour) StandInLoop.Register((MonoBehaviour)c);
            return c;
        }

        internal void SwapToRectTransform()
        {
            Transform old = transform;
            if (old is RectTransform) return;
            Component.s_constructing = this;
            RectTransform rt;
            try { rt = new RectTransform(); }
            finally { Component.s_constructing = null; }
            rt.m_game_object = this;
            rt.TakeOver(old);
            m_components[0] = rt;
            old.m_destroyed = true;
        }

        internal void RemoveComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) mb.Teardown();
            m_components.Remove(c);
            c.m_destroyed = true;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            if (type == null) return null;
            foreach (Component c in m_components) if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            List<T> r = new List<T>();
            GetComponents<T>(r);
            return r.ToArray();
        }
        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in m_components) if (c is T && !c.m_destroyed) results.Add((T)(object)c);
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return null;
            Component c = GetComponent(type);
            if (c != null) return c;
            foreach (Transform ch in transform.m_children)
            {
                Component r = ch.gameObject.GetComponentInChildren(type, includeInactive);
                if (r != null) return r;
            }
            return null;
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> r = new List<T>();
            GetComponentsInChildren<T>(includeInactive, r);
            return r.ToArray();
        }
        public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren<T>(false, results); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            List<Component> all = new List<Component>();
            CollectInChildren(typeof(T), includeInactive, all);
            foreach (Component c in all) results.Add((T)(object)c);
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> all = new List<Component>();
            CollectInChildren(type, includeInactive, all);
            return all.ToArray();
        }
        void CollectInChildren(Type type, bool includeInactive, List<Component> into)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in m_components) if (type.IsInstanceOfType(c) && !c.m_destroyed) into.Add(c);
            foreach (Transform ch in transform.m_children) ch.gameObject.CollectInChildren(type, includeInactive, into);
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        // the Unity 4 shortcuts to a component
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public void SampleAnimation(Object clip, float time)
        {
            AnimationClip c = clip as AnimationClip;
            if (c != null) c.SampleAnimation(this, time);
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = type.ToString() };
            go.AddComponent<MeshRenderer>();
            switch (type)
            {
                case PrimitiveType.Sphere: go.AddComponent<SphereCollider>(); break;
                case PrimitiveType.Capsule: go.AddComponent<CapsuleCollider>(); break;
                case PrimitiveType.Quad: case PrimitiveType.Plane: go.AddComponent<MeshCollider>(); break;
                default: go.AddComponent<BoxCollider>(); break;
            }
            return go;
        }

        // ---- messages ----
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool found = false;
            foreach (Component c in m_components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_destroyed) continue;
                if (StandInLoop.CallMessage(mb, methodName, value)) found = true;
            }
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- finding ----
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool absolute = name[0] == '/';
            string path = absolute ? name.Substring(1) : name;
            string first = path;
            string rest = null;
            int slash = path.IndexOf('/');
            if (slash >= 0) { first = path.Substring(0, slash); rest = path.Substring(slash + 1); }
            foreach (GameObject go in StandInLoop.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (absolute && go.transform.parent != null) continue;
                if (go.name != first) continue;
                if (rest == null) return go;
                Transform t = go.transform.Find(rest);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        // ---- teardown ----
        internal void DestroyHierarchy()
        {
            if (m_destroyed) return;
            Transform t = transform;
            foreach (Transform ch in t.m_children.ToArray()) if (!ch.m_destroyed) ch.gameObject.DestroyHierarchy();
            StandInLoop.StopCoroutinesOf(this);
            for (int i = m_components.Count - 1; i >= 1; i--)
            {
                MonoBehaviour mb = m_components[i] as MonoBehaviour;
                if (mb != null) mb.Teardown();
            }
            foreach (Component c in m_components) c.m_destroyed = true;
            if (t.m_parent != null) t.m_parent.m_children.Remove(t);
            t.m_parent = null;
            m_destroyed = true;
            StandInLoop.Unregister(this);
        }
    }
}
