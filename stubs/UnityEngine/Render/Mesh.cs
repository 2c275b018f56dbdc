// Stand-in for the Unity engine: Mesh, holding its arrays.
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        public Mesh() { }

        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public int[] triangles { get; set; } = new int[0];
        public int vertexCount { get { return vertices.Length; } }
        public bool isReadable { get { return true; } }
    }
}
