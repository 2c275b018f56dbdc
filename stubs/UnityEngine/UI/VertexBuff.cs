// Stand-in for the Unity engine (UI): this game's vertex buffer that Graphic.OnFillVBO fills.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class VertexBuff
    {
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();

        public List<UIVertex> vertices { get { return m_Verts; } }
        public int Count { get { return m_Verts.Count; } }

        public UIVertex this[int i]
        {
            get { return m_Verts[i]; }
            set { m_Verts[i] = value; }
        }

        public void Clear() { m_Verts.Clear(); }
        public void Add(ref UIVertex v) { m_Verts.Add(v); }
    }
}
