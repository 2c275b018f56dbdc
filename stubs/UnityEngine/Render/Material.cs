// Stand-in for the Unity engine: Material, Shader and MaterialPropertyBlock, holding named properties.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        internal Dictionary<string, object> m_props = new Dictionary<string, object>();
        readonly HashSet<string> m_keywords = new HashSet<string>();

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source)
        {
            if (source == null) return;
            shader = source.shader;
            name = source.name;
            m_props = new Dictionary<string, object>(source.m_props);
            m_keywords = new HashSet<string>(source.m_keywords);
        }
        public Material(string contents) { name = ""; }

        public Shader shader { get; set; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        T Get<T>(string name, T fallback) { object v; return m_props.TryGetValue(name, out v) && v is T ? (T)v : fallback; }

        public bool HasProperty(string propertyName) { return m_props.ContainsKey(propertyName) || (shader != null && shader.m_properties.Contains(propertyName)); }
        public void SetColor(string propertyName, Color color) { m_props[propertyName] = color; }
        public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
        public void SetFloat(string propertyName, float value) { m_props[propertyName] = value; }
        public void SetTexture(string propertyName, Texture texture) { m_props[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
        public void SetTextureScale(string propertyName, Vector2 scale) { m_props[propertyName + "_ST_scale"] = scale; }
        public Vector2 GetTextureScale(string propertyName) { return Get(propertyName + "_ST_scale", Vector2.one); }

        public bool SetPass(int pass) { return true; }

        internal override void OnCloned(Object original)
        {
            Material o = (Material)original;
            m_props = new Dictionary<string, object>(o.m_props);
        }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, object> s_globals = new Dictionary<string, object>();
        internal readonly HashSet<string> m_properties = new HashSet<string>();

        Shader(string name) { this.name = name; }

        // any shader name is known: shaders are not drawn here
        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Shader s;
            if (!s_shaders.TryGetValue(name, out s)) { s = new Shader(name); s_shaders[name] = s; }
            return s;
        }
        public bool isSupported { get { return true; } }

        public static void SetGlobalColor(string propertyName, Color color) { s_globals[propertyName] = color; }
    }

    public sealed class MaterialPropertyBlock
    {
        readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
        public void AddColor(string name, Color value) { m_props[name] = value; }
    }
}
