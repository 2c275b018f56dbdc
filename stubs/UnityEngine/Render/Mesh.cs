// Stand-in for the Unity engine: Mesh, holding its arrays.
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        public Mesh() { }

        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public int[] triangles { get; set; } = new int[0];
        public int vertexCount { get { return vertices.Length; } }
        public Bounds bounds { get; set; }
        public bool isReadable { get { return true; } }

        public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }
        internal void CopyFrom(Mesh o)
        {
            vertices = (Vector3[])o.vertices.Clone(); normals = (Vector3[])o.normals.Clone(); uv = (Vector2[])o.uv.Clone();
            colors = (Color[])o.colors.Clone(); triangles = (int[])o.triangles.Clone(); bounds = o.bounds;
        }
    }
}
