// Stand-in for the Unity engine: a prefab saved in an asset bundle. Real prefabs cannot be read here; a stand-in
// prefab is a bundle entry "*.prefab" holding a GameObject tree as JSON:
// {"name":..., "active":true, "components":[{"type":"UnityEngine.UI.Text","text":"..."}, ...], "children":[...]}.
// Every node gets a RectTransform; a component is made by its type name and the other keys set its public fields or
// properties (strings, numbers, booleans). The tree is an asset (not in the scene) until it is instantiated.
using System;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    internal static class PrefabText
    {
        public static GameObject Read(string name, byte[] data)
        {
            using (JsonDocument doc = JsonDocument.Parse(Encoding.UTF8.GetString(data)))
                return Node(doc.RootElement, null, name);
        }

        static GameObject Node(JsonElement e, Transform parent, string fallback_name)
        {
            JsonElement v;
            string name = e.TryGetProperty("name", out v) ? v.GetString() : fallback_name;
            GameObject go = GameObject.CreateAsset(name);
            go.AddComponent(typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent, false);
            if (e.TryGetProperty("components", out v))
                foreach (JsonElement c in v.EnumerateArray())
                    AddComponent(go, c);
            if (e.TryGetProperty("children", out v))
                foreach (JsonElement c in v.EnumerateArray())
                    Node(c, go.transform, "GameObject");
            if (e.TryGetProperty("active", out v) && v.ValueKind == JsonValueKind.False)
                go.m_active_self = false;
            return go;
        }

        static void AddComponent(GameObject go, JsonElement e)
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
                if (t != null) return t;
            }
            return null;
        }
    }
}
