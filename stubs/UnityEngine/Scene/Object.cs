// Stand-in for the Unity engine: Object, the base of every engine object (ids, destruction, Instantiate).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_next_id;
        internal int m_instance_id;
        internal bool m_destroyed;
        string m_name;

        public Object() { m_instance_id = ++s_next_id; }

        public string name
        {
            get { Component c = this as Component; if (c != null) return c.gameObject != null ? c.gameObject.name : null; return m_name; }
            set { Component c = this as Component; if (c != null) { if (c.gameObject != null) c.gameObject.name = value; return; } m_name = value; }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() { return m_instance_id; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        internal static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.m_destroyed; }

        public static implicit operator bool(Object exists) { return IsAlive(exists); }

        public static bool operator ==(Object x, Object y)
        {
            bool xa = IsAlive(x), ya = IsAlive(y);
            if (!xa && !ya) return true;
            if (!xa || !ya) return false;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null) return false;
            return this == o;
        }
        public override int GetHashCode() { return m_instance_id; }

        // ---- destruction ----
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!IsAlive(obj)) return;
            StandInLoop.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (!IsAlive(obj)) return;
            DestroyNow(obj);
        }
        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }

        internal static void DestroyNow(Object obj)
        {
            if (!IsAlive(obj)) return;
            GameObject go = obj as GameObject;
            if (go != null) { go.DestroyHierarchy(); return; }
            Component c = obj as Component;
            if (c != null)
            {
                if (c is Transform && c.gameObject != null) { c.gameObject.DestroyHierarchy(); return; }
                if (c.gameObject != null) c.gameObject.RemoveComponent(c);
                else c.m_destroyed = true;
                return;
            }
            obj.m_destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (!IsAlive(target)) return;
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go != null) go.transform.root.gameObject.m_dont_destroy_on_load = true;
        }

        // ---- finding ----
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            Object[] all = FindObjectsOfType(typeof(T));
            T[] r = new T[all.Length];
            for (int i = 0; i < all.Length; i++) r[i] = (T)all[i];
            return r;
        }
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> r = new List<Object>();
            foreach (GameObject go in StandInLoop.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsAssignableFrom(typeof(GameObject))) { r.Add(go); continue; }
                foreach (Component c in go.m_components)
                {
                    if (!type.IsInstanceOfType(c)) continue;
                    Behaviour b = c as Behaviour;
                    if (b != null && !b.enabled) continue;
                    r.Add(c);
                }
            }
            return r.ToArray();
        }

        // ---- Instantiate: a deep copy of a hierarchy, references inside it pointing at the copies ----
        public static Object Instantiate(Object original) { return CloneObject(original, null, false, false, Vector3.zero, Quaternion.identity); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return CloneObject(original, null, false, true, position, rotation); }
        public static Object Instantiate(Object original, Transform parent) { return CloneObject(original, parent, false, false, Vector3.zero, Quaternion.identity); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return CloneObject(original, parent, instantiateInWorldSpace, false, Vector3.zero, Quaternion.identity); }
        public static T Instantiate<T>(T original) where T : Object { return (T)CloneObject(original, null, false, false, Vector3.zero, Quaternion.identity); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)CloneObject(original, null, false, true, position, rotation); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)CloneObject(original, parent, false, false, Vector3.zero, Quaternion.identity); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)CloneObject(original, parent, worldPositionStays, false, Vector3.zero, Quaternion.identity); }

        static Object CloneObject(Object original, Transform parent, bool world_stays, bool set_pose, Vector3 position, Quaternion rotation)
        {
            if (!IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src_go = original as GameObject;
            Component src_c = original as Component;
            if (src_go == null && src_c != null) src_go = src_c.gameObject;
            if (src_go == null)
            {
                Object copy = (Object)original.MemberwiseClone();
                copy.m_instance_id = ++s_next_id;
                copy.m_destroyed = false;
                copy.m_name = original.m_name + "(Clone)";
                copy.OnCloned(original);
                return copy;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<GameObject> created = new List<GameObject>();
            GameObject root = CopyTree(src_go, map, created);
            root.name = src_go.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> kv in map)
            {
                if (kv.Key is Component && !(kv.Key is Transform)) CopyFields(kv.Key, kv.Value, map);
            }
            Transform t = root.transform;
            Transform st = src_go.transform;
            t.SetLocalPose(st.localPosition, st.localRotation, st.localScale);
            t.CopyRectFrom(st);
            if (parent != null) t.SetParent(parent, world_stays);
            if (set_pose) { t.position = position; t.rotation = rotation; }
            foreach (GameObject go in created) go.m_is_asset = false;
            foreach (GameObject go in created) StandInLoop.Register(go);
            root.Reconcile();
            if (src_c != null) return map[src_c];
            return root;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, List<GameObject> created)
        {
            GameObject go = new GameObject(src.name, true);
            created.Add(go);
            go.m_active_self = src.m_active_self;
            go.layer = src.layer;
            go.tag = src.tag;
            map[src] = go;
            Transform st = src.transform;
            if (st is RectTransform) go.SwapToRectTransform();
            map[st] = go.transform;
            for (int i = 1; i < src.m_components.Count; i++)
            {
                Component sc = src.m_components[i];
                Component c = go.CreateComponent(sc.GetType());
                map[sc] = c;
            }
            for (int i = 0; i < st.childCount; i++)
            {
                Transform sch = st.GetChild(i);
                GameObject child = CopyTree(sch.gameObject, map, created);
                child.transform.SetParentRaw(go.transform);
                child.transform.SetLocalPose(sch.localPosition, sch.localRotation, sch.localScale);
                child.transform.CopyRectFrom(sch);
            }
            return go;
        }

        static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            for (Type type = src.GetType(); type != null && type != typeof(Component) && type != typeof(Object); type = type.BaseType)
            {
                if (type == typeof(Behaviour) || type == typeof(MonoBehaviour)) continue;
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(src);
                    f.SetValue(dst, Remap(v, map));
                }
            }
            Behaviour sb = src as Behaviour;
            if (sb != null) ((Behaviour)dst).m_enabled = sb.m_enabled;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v == null) return null;
            Object o = v as Object;
            if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            Array arr = v as Array;
            if (arr != null && arr.Rank == 1)
            {
                Type et = arr.GetType().GetElementType();
                if (typeof(Object).IsAssignableFrom(et))
                {
                    Array copy = Array.CreateInstance(et, arr.Length);
                    for (int i = 0; i < arr.Length; i++) copy.SetValue(Remap(arr.GetValue(i), map), i);
                    return copy;
                }
                if (et.IsValueType || et == typeof(string)) return arr.Clone();
                return v;
            }
            Type vt = v.GetType();
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = vt.GetGenericArguments()[0];
                IList src = (IList)v;
                IList copy = (IList)Activator.CreateInstance(vt);
                bool remap = typeof(Object).IsAssignableFrom(et);
                foreach (object e in src) copy.Add(remap ? Remap(e, map) : e);
                return copy;
            }
            return v;
        }

        internal virtual void OnCloned(Object original) { }
    }
}
