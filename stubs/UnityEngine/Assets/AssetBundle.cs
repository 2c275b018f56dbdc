// Stand-in for the Unity engine: AssetBundle. Real bundles cannot be read here; a stand-in bundle is a zip archive
// whose entries are its assets (by file name without extension; pictures become Texture2D, other files TextAsset,
// "*.prefab" GameObject trees as PrefabText reads them, the entry "main" is the main asset). Any other bytes give an empty bundle. Asking for an asset that is not
// there gives a blank placeholder of the asked type, not null.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> m_entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, string> m_ext = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Object> m_cache = new Dictionary<string, Object>();
        static readonly List<AssetBundle> s_loaded = new List<AssetBundle>();

        AssetBundle(string name, byte[] data)
        {
            this.name = name ?? "";
            if (data != null && data.Length >= 4 && data[0] == (byte)'P' && data[1] == (byte)'K')
            {
                try
                {
                    using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                        foreach (ZipArchiveEntry e in zip.Entries)
                        {
                            if (e.FullName.EndsWith("/")) continue;
                            MemoryStream ms = new MemoryStream();
                            using (Stream s = e.Open()) s.CopyTo(ms);
                            string full = e.FullName.Replace('\\', '/');
                            string key = Path.ChangeExtension(full, null);
                            m_entries[key] = ms.ToArray();
                            m_ext[key] = Path.GetExtension(full);
                            // Only the first entry with a given file name also gets that short
                            // key; a later one in another folder is found only by its path without
                            // extension.
                            string shortKey = Path.GetFileNameWithoutExtension(full);
                            if (!m_entries.ContainsKey(shortKey)) { m_entries[shortKey] = m_entries[key]; m_ext[shortKey] = m_ext[key]; }
                        }
                }
                catch (InvalidDataException) { m_entries.Clear(); }
            }
            s_loaded.Add(this);
        }

        // ---- creating ----
        public static AssetBundle LoadFromMemory(byte[] binary) { return new AssetBundle("", binary); }
        public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return LoadFromMemory(binary); }
        /// <summary>
        /// Unity loads the bundle in the background over later frames; here it is built on the loop
        /// thread the first time isDone or assetBundle is read, and that first read already answers
        /// done.
        /// </summary>
        public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
        {
            AssetBundleCreateRequest r = new AssetBundleCreateRequest();
            r.m_make = () => LoadFromMemory(binary);
            r.m_task = Task.CompletedTask;
            return r;
        }

        // ---- loading assets ----
        public Object mainAsset { get { return Find("main", typeof(Object)) ?? (m_entries.Count == 1 ? FirstAsset() : Placeholder("main", typeof(Object))); } }

        Object FirstAsset() { foreach (string k in m_entries.Keys) return Find(k, typeof(Object)); return null; }

        public Object Load(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object LoadAsset(string name, Type type)
        {
            if (type == null) type = typeof(Object);
            return Find(name, type) ?? Placeholder(name, type);
        }
        public AssetBundleRequest LoadAsync(string name, Type type) { return LoadAssetAsync(name, type); }
        /// <summary>
        /// The request is already done when returned, where Unity completes it over later frames.
        /// </summary>
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            AssetBundleRequest r = new AssetBundleRequest();
            r.m_asset = LoadAsset(name, type);
            r.m_all = new Object[] { r.m_asset };
            r.SetDone();
            return r;
        }
        public Object[] LoadAll() { return LoadAllAssets(typeof(Object)); }
        public Object[] LoadAllAssets(Type type)
        {
            List<Object> r = new List<Object>();
            HashSet<byte[]> seen = new HashSet<byte[]>();
            foreach (string k in m_entries.Keys)
            {
                if (!seen.Add(m_entries[k])) continue;
                Object o = Find(k, type);
                if (o != null) r.Add(o);
            }
            return r.ToArray();
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (Object o in m_cache.Values) DestroyNow(o);
            m_cache.Clear();
            s_loaded.Remove(this);
            m_destroyed = true;
        }

        Object Find(string name, Type type)
        {
            if (name == null) return null;
            string key = Path.ChangeExtension(name.Replace('\\', '/'), null);
            byte[] data;
            if (!m_entries.TryGetValue(key, out data)) return null;
            string ck = type.FullName + ":" + key;
            Object o;
            if (m_cache.TryGetValue(ck, out o)) return o;
            o = AssetFromBytes(Path.GetFileName(key), m_ext[key], data, type);
            if (o != null && !type.IsInstanceOfType(o)) o = null;
            if (o != null) m_cache[ck] = o;
            return o;
        }

        // an asset made from a file's bytes, as the asked type allows
        internal static Object AssetFromBytes(string name, string ext, byte[] data, Type type)
        {
            ext = (ext ?? "").ToLowerInvariant();
            bool picture = ext == ".png" || ext == ".jpg" || ext == ".jpeg";
            if (ext == ".prefab" && type.IsAssignableFrom(typeof(GameObject))) return PrefabText.Read(name, data);
            if (type == typeof(Sprite) && picture)
            {
                Texture2D t = new Texture2D(2, 2);
                t.LoadImage(data);
                t.name = name;
                Sprite s = Sprite.Create(t, new Rect(0f, 0f, t.width, t.height), new Vector2(0.5f, 0.5f));
                s.name = name;
                return s;
            }
            if (picture && (type.IsAssignableFrom(typeof(Texture2D))))
            {
                Texture2D t = new Texture2D(2, 2);
                t.LoadImage(data);
                t.name = name;
                return t;
            }
            if (type.IsAssignableFrom(typeof(TextAsset))) return new TextAsset(name, data);
            return null;
        }

        // a blank object of the asked type standing for an asset that is not there
        internal Object Placeholder(string name, Type type)
        {
            string ck = "placeholder:" + type.FullName + ":" + name;
            Object o;
            if (m_cache.TryGetValue(ck, out o)) return o;
            o = MakePlaceholder(name, type);
            if (o != null) m_cache[ck] = o;
            return o;
        }

        internal static Object MakePlaceholder(string name, Type type)
        {
            Object o;
            if (type == typeof(Object) || type == typeof(GameObject)) o = GameObject.CreateAsset(name);
            else if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = GameObject.CreateAsset(name);
                o = type == typeof(Transform) ? go.transform : go.AddComponent(type);
            }
            else if (type == typeof(Texture2D) || type == typeof(Texture)) o = new Texture2D(2, 2);
            else if (type == typeof(Sprite)) o = Sprite.Create(new Texture2D(2, 2), new Rect(0f, 0f, 2f, 2f), new Vector2(0.5f, 0.5f));
            else if (type == typeof(TextAsset)) o = new TextAsset(name, new byte[0]);
            else if (type == typeof(Material)) o = new Material(Shader.Find("Standard"));
            else if (type == typeof(Shader)) o = Shader.Find(name);
            else
            {
                try { o = (Object)Activator.CreateInstance(type, true); }
                catch (Exception) { o = GameObject.CreateAsset(name); }
            }
            if (o != null && !(o is Component)) o.name = name;
            return o;
        }
    }
}
