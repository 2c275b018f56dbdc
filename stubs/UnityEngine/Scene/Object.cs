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
            if (o == null && other != null && !(other is Object)) return false;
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
            // allowDestroyingAssets is ignored, so an asset is destroyed like any other object,
            // while Unity refuses to destroy an asset unless that argument is true and logs an
            // error instead.
            DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!IsAlive(obj)) return;
            GameObject go = obj as GameObject;
            if (go != null) { go.DestroyHierarchy(); return; }
            Component c = obj as Component;
            if (c != null)
            {
                // A Transform passed here takes its whole GameObject and every child with it,
                // while Unity refuses to destroy a Transform and asks for the GameObject to be
                // destroyed instead.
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
            // The mark goes on the root of whatever hierarchy the target sits in, while Unity acts
            // only on a root GameObject or a component on one, and for a child it only logs a
            // warning.
            if (go != null) go.transform.root.gameObject.m_dont_destroy_on_load = true;
        }

        // ---- Instantiate: a deep copy of a hierarchy, references inside it pointing at the copies ----
        public static Object Instantiate(Object original) { return CloneObject(original, null, false, false, Vector3.zero, Quaternion.identity); }
        public static T Instantiate<T>(T original) where T : Object { return (T)CloneObject(original, null, false, false, Vector3.zero, Quaternion.identity); }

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

        // Copies what Unity would serialize: the game's public or [SerializeField] fields of serializable types
        // (deep for [Serializable] classes, arrays and lists), and all state of the engine's own components.
        // Other fields keep what the new component's constructor gave them, as in Unity.
        static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            for (Type type = src.GetType(); type != null && type != typeof(Component) && type != typeof(Object); type = type.BaseType)
            {
                if (type == typeof(Behaviour) || type == typeof(MonoBehaviour)) continue;
                bool engine = type.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!engine && !IsSerializedField(f)) continue;
                    // callbacks set at run time are not part of the copy
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map, copies, 0));
                }
            }
            Behaviour sb = src as Behaviour;
            if (sb != null) ((Behaviour)dst).m_enabled = sb.m_enabled;
        }

        static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
            return IsSerializableType(f.FieldType, true);
        }

        static bool IsSerializableType(Type t, bool allow_collection)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.Assembly == typeof(Object).Assembly) return !typeof(Delegate).IsAssignableFrom(t);
            if (t.IsArray) return allow_collection && t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType(), false);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return allow_collection && IsSerializableType(t.GetGenericArguments()[0], false);
            if (t.IsGenericType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        static object Remap(object v, Dictionary<Object, Object> map, Dictionary<object, object> copies, int depth)
        {
            if (v == null) return null;
            Object o = v as Object;
            if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            Type vt = v.GetType();
            if (vt.IsPrimitive || vt.IsEnum || v is string || v is Delegate) return v;
            object done;
            if (!vt.IsValueType && copies.TryGetValue(v, out done)) return done;
            if (depth > 10) return v;
            Array arr = v as Array;
            if (arr != null)
            {
                if (arr.Rank != 1) return arr.Clone();
                Array copy = Array.CreateInstance(vt.GetElementType(), arr.Length);
                copies[v] = copy;
                for (int i = 0; i < arr.Length; i++) copy.SetValue(Remap(arr.GetValue(i), map, copies, depth + 1), i);
                return copy;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(vt);
                copies[v] = list;
                foreach (object e in (IList)v) list.Add(Remap(e, map, copies, depth + 1));
                return list;
            }
            // an event's runtime listeners are not copied: the copy gets a new event with only the prefab's saved
            // listeners, bound to the copies of their targets
            if (v is UnityEngine.Events.UnityEventBase)
            {
                var ev = (UnityEngine.Events.UnityEventBase)Activator.CreateInstance(vt, true);
                foreach (Delegate d in ((UnityEngine.Events.UnityEventBase)v).m_PersistentCalls)
                    ev.m_PersistentCalls.Add(Delegate.CreateDelegate(d.GetType(), Remap(d.Target, map, copies, depth + 1), d.Method));
                return ev;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                IDictionary dict = (IDictionary)Activator.CreateInstance(vt);
                copies[v] = dict;
                foreach (DictionaryEntry e in (IDictionary)v) dict[Remap(e.Key, map, copies, depth + 1)] = Remap(e.Value, map, copies, depth + 1);
                return dict;
            }
            bool engine = vt.Assembly == typeof(Object).Assembly;
            if (engine && vt.IsValueType) return v;
            // an engine helper object (RectOffset, AnimationState ...) or a [Serializable] class or struct of the game:
            // a copy with its fields copied the same way
            if (engine || (vt.IsDefined(typeof(SerializableAttribute), false) && !vt.IsGenericType && vt.Namespace != "System" && !(vt.Namespace ?? "").StartsWith("System.")))
            {
                object copy = s_memberwise.Invoke(v, null);
                if (!vt.IsValueType) copies[v] = copy;
                for (Type t = vt; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Inside a [Serializable] class of the game, every field not marked
                        // [NonSerialized] is copied here, including private fields and
                        // dictionaries, while Unity's serializer keeps only public or
                        // [SerializeField] fields of types it can serialize, so a copy made here
                        // can hold values that a Unity copy would not.
                        if (f.IsDefined(typeof(NonSerializedAttribute), false) && !engine) continue;
                        f.SetValue(copy, Remap(f.GetValue(v), map, copies, depth + 1));
                    }
                return copy;
            }
            return v;
        }

        static readonly MethodInfo s_memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal virtual void OnCloned(Object original) { }
    }
}
