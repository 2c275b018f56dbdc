// Stand-in for the Unity engine: a prefab saved in an asset bundle. Real prefabs cannot be read here; a stand-in
// prefab is a bundle entry "*.prefab" holding a GameObject tree as JSON:
// {"name":..., "active":true, "components":[{"type":"UnityEngine.UI.Text","text":"..."}, ...], "children":[...]}.
// Every node gets a RectTransform; a component is made by its type name and the other keys set its public fields or
// properties (strings, numbers, booleans, vectors as [x, y, z]; a component member by the name of the node that holds it, the nearest one: below the member's node, then below each parent). The tree is an asset (not in the scene) until it is instantiated.
// An event member (a toggle's onValueChanged) takes the listeners the prefab saved, as Unity serializes them (its
// persistent calls): [{"target": "page", "method": "SetActive"}], the target node by its path from the root, its
// GameObject's method called with the event's own argument (a dynamic bool: the toggle shows its page while on).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Text.Json;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    internal static class PrefabText
    {
        // members that name another object of the tree (a toggle's group): set once the tree is built
        struct Link { public Component c; public FieldInfo fi; public PropertyInfo pi; public Type type; public string target; }
        // an event's saved listener (the prefab's persistent call): bound once the tree is built
        struct Call { public UnityEventBase ev; public string target; public string method; }

        public static GameObject Read(string name, byte[] data)
        {
            var links = new List<Link>();
            var calls = new List<Call>();
            GameObject root;
            using (JsonDocument doc = JsonDocument.Parse(Encoding.UTF8.GetString(data)))
                root = Node(doc.RootElement, null, name, links, calls);
            foreach (Link l in links)
            {
                // the nearest object of that name: searched below the member's own node, then below each parent in turn
                // (a view may hold several groups of one name, one per page, as a prefab's references tell apart)
                Component target = null;
                for (Transform a = l.c.transform; a != null && target == null; a = a.parent)
                    foreach (Transform t in a.GetComponentsInChildren<Transform>(true))
                        if (t.name == l.target && (target = t.GetComponent(l.type)) != null) break;
                if (target == null) Debug.LogError("prefab " + name + ": no " + l.type.Name + " on " + l.target);
                else if (l.fi != null) l.fi.SetValue(l.c, target);
                else l.pi.SetValue(l.c, target);
            }
            foreach (Call k in calls)
            {
                Transform t = root.transform.Find(k.target);
                // the event's listener type (UnityAction<bool> ...) and the target's method taking its arguments
                Type action = k.ev.GetType().GetMethod("AddListener").GetParameters()[0].ParameterType;
                ParameterInfo[] ps = action.GetMethod("Invoke").GetParameters();
                Type[] args = Array.ConvertAll(ps, x => x.ParameterType);
                MethodInfo mi = t == null ? null : typeof(GameObject).GetMethod(k.method, args);
                if (mi == null) Debug.LogError("prefab " + name + ": no " + k.target + "." + k.method);
                else k.ev.m_PersistentCalls.Add(Delegate.CreateDelegate(action, t.gameObject, mi));
            }
            // the tree is an asset, not live: a group learns its toggles when they are enabled in a copy
            foreach (Toggle t in root.GetComponentsInChildren<Toggle>(true))
                if (t.group != null) t.group.UnregisterToggle(t);
            return root;
        }

        static GameObject Node(JsonElement e, Transform parent, string fallback_name, List<Link> links, List<Call> calls)
        {
            JsonElement v;
            string name = e.TryGetProperty("name", out v) ? v.GetString() : fallback_name;
            GameObject go = GameObject.CreateAsset(name);
            go.AddComponent(typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent, false);
            if (e.TryGetProperty("components", out v))
                foreach (JsonElement c in v.EnumerateArray())
                    AddComponent(go, c, links, calls);
            if (e.TryGetProperty("children", out v))
                foreach (JsonElement c in v.EnumerateArray())
                    Node(c, go.transform, "GameObject", links, calls);
            if (e.TryGetProperty("active", out v) && v.ValueKind == JsonValueKind.False)
                go.m_active_self = false;
            return go;
        }

        static void AddComponent(GameObject go, JsonElement e, List<Link> links, List<Call> calls)
        {
            JsonElement v;
            if (!e.TryGetProperty("type", out v)) return;
            Type type = FindType(v.GetString());
            if (type == null || !typeof(Component).IsAssignableFrom(type))
            {
                Debug.LogError("prefab " + go.name + ": no component type " + v.GetString());
                return;
            }
            Component c = go.GetComponent(type) ?? go.AddComponent(type);
            if (c == null) return;
            foreach (JsonProperty p in e.EnumerateObject())
            {
                if (p.Name == "type") continue;
                const BindingFlags f = BindingFlags.Public | BindingFlags.Instance;
                FieldInfo fi = type.GetField(p.Name, f);
                PropertyInfo pi = fi == null ? type.GetProperty(p.Name, f) : null;
                Type vt = fi != null ? fi.FieldType : pi != null && pi.CanWrite ? pi.PropertyType : null;
                if (vt != null && typeof(Component).IsAssignableFrom(vt) && p.Value.ValueKind == JsonValueKind.String)
                {
                    links.Add(new Link { c = c, fi = fi, pi = pi, type = vt, target = p.Value.GetString() });
                    continue;
                }
                if (vt != null && typeof(UnityEventBase).IsAssignableFrom(vt) && p.Value.ValueKind == JsonValueKind.Array)
                {
                    var ev = (UnityEventBase)(fi != null ? fi.GetValue(c) : pi.GetValue(c));
                    foreach (JsonElement l in p.Value.EnumerateArray())
                        calls.Add(new Call { ev = ev, target = l.GetProperty("target").GetString(), method = l.GetProperty("method").GetString() });
                    continue;
                }
                object value = vt == null ? null : Value(p.Value, vt);
                if (value == null)
                {
                    Debug.LogError("prefab " + go.name + ": cant set " + type.Name + "." + p.Name);
                    continue;
                }
                if (fi != null) fi.SetValue(c, value);
                else pi.SetValue(c, value);
            }
        }

        static object Value(JsonElement v, Type t)
        {
            if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t == typeof(bool)) return v.ValueKind == JsonValueKind.True;
            if (t == typeof(int)) return v.GetInt32();
            if (t == typeof(float)) return v.GetSingle();
            if (t == typeof(Vector3) && v.ValueKind == JsonValueKind.Array && v.GetArrayLength() == 3)
                return new Vector3(v[0].GetSingle(), v[1].GetSingle(), v[2].GetSingle());
            if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString()) : Enum.ToObject(t, v.GetInt32());
            return null;
        }

        // the type by full name, in the engine or any game assembly loaded (the latest copy first)
        static Type FindType(string full_name)
        {
            Type t = typeof(GameObject).Assembly.GetType(full_name);
            if (t != null) return t;
            Assembly[] all = AppDomain.CurrentDomain.GetAssemblies();
            for (int i = all.Length - 1; i >= 0; i--)
            {
                t = all[i].GetType(full_name);
                // a component of this engine (a copy of the game's assemblies bound to another engine copy is not)
                if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
            }
            return null;
        }
    }
}
