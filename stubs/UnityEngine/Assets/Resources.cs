// Stand-in for the Unity engine: Resources. Assets are looked up first through a provider the start program may
// set, then as files under <dataPath>/Resources (pictures become Texture2D, other files TextAsset).
// A missing asset is null, as in Unity.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public sealed class Resources
    {
        // set by the start program to supply assets by path and requested type; null answers fall through
        public static Func<string, Type, Object> standin_provider;

        static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            if (systemTypeInstance == null) systemTypeInstance = typeof(Object);
            string key = systemTypeInstance.FullName + ":" + path;
            Object o;
            if (s_loaded.TryGetValue(key, out o) && o) return o;
            o = null;
            if (standin_provider != null) o = standin_provider(path, systemTypeInstance);
            if (o == null) o = FromFile(path, systemTypeInstance);
            if (o != null && !systemTypeInstance.IsInstanceOfType(o)) o = null;
            if (o != null) s_loaded[key] = o;
            return o;
        }

        static Object FromFile(string path, Type type)
        {
            string dir = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            string stem = Path.GetFileName(path);
            foreach (string f in Directory.GetFiles(dir, stem + ".*"))
            {
                if (Path.GetFileNameWithoutExtension(f) != stem) continue;
                return AssetBundle.AssetFromBytes(stem, Path.GetExtension(f), File.ReadAllBytes(f), type);
            }
            return null;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            GC.Collect();
            AsyncOperation op = new AsyncOperation();
            op.SetDone();
            return op;
        }

        // every live object of the type: scene objects and their components, and loaded assets
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            List<Object> r = new List<Object>();
            foreach (GameObject go in StandInLoop.AllObjects())
            {
                if (type.IsInstanceOfType(go)) r.Add(go);
                foreach (Component c in go.m_components) if (type.IsInstanceOfType(c)) r.Add(c);
            }
            foreach (Object o in s_loaded.Values) if (o && type.IsInstanceOfType(o) && !r.Contains(o)) r.Add(o);
            return r.ToArray();
        }
    }
}
