// Stand-in for the Unity engine: CanvasGroup, CanvasRenderer and UIVertex: the values the UI keeps, drawn nowhere.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public sealed class CanvasRenderer : Component
    {
        Color m_color = Color.white;
        float m_alpha = 1f;
        readonly List<UIVertex> m_vertices = new List<UIVertex>();

        public void SetColor(Color color) { m_color = color; }
        public Color GetColor() { return m_color; }
        public void SetAlpha(float alpha) { m_alpha = alpha; }
        public float GetAlpha() { return m_alpha; }
        public void SetMaterial(Material material, Texture texture) { this.material = material; this.texture = texture; }
        public void SetVertices(List<UIVertex> vertices) { m_vertices.Clear(); if (vertices != null) m_vertices.AddRange(vertices); }
        public void Clear() { m_vertices.Clear(); mesh = null; }

        internal Material material;
        internal Texture texture;
        internal Mesh mesh;
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Color32 color;
        public Vector2 uv0;
        public Vector2 uv1;
        public Vector4 tangent;

        static readonly Color32 s_DefaultColor = new Color32(255, 255, 255, 255);
        static readonly Vector4 s_DefaultTangent = new Vector4(1f, 0f, 0f, -1f);
        public static UIVertex simpleVert = new UIVertex { position = Vector3.zero, normal = Vector3.back, tangent = s_DefaultTangent, color = s_DefaultColor, uv0 = Vector2.zero, uv1 = Vector2.zero };
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
