// Stand-in for the Unity engine (UI): CanvasRenderer, which holds what a graphic last sent to be drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class CanvasRenderer : Component
    {
        private Color m_Color = Color.white;
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();

        public bool cull { get; set; }
        public bool hasPopInstruction { get; set; }
        public int materialCount { get; set; }
        public int absoluteDepth { get { return transform.GetSiblingIndex(); } }
        public Material material { get; private set; }
        public Texture texture { get; private set; }

        public void SetColor(Color c) { m_Color = c; }
        public Color GetColor() { return m_Color; }
        public void SetAlpha(float alpha) { m_Color.a = alpha; }
        public float GetAlpha() { return m_Color.a; }

        public void SetVertices(List<UIVertex> verts)
        {
            m_Verts.Clear();
            if (verts != null) m_Verts.AddRange(verts);
        }

        public int vertexCount { get { return m_Verts.Count; } }

        public void SetMaterial(Material m, Texture t) { material = m; texture = t; }
        public void SetMaterial(Material m, int index) { material = m; }
        public void SetTexture(Texture t) { texture = t; }

        public void Clear() { m_Verts.Clear(); }
    }
}
