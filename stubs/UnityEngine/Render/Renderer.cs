// Stand-in for the Unity engine: Renderer and its kinds. They hold their values and draw nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_materials = new Material[0];

        public bool enabled { get; set; } = true;
        public Material material
        {
            get
            {
                if (m_materials.Length == 0) return null;
                // like Unity, the first access gives this renderer its own copy
                if (!m_own_material) { m_materials[0] = m_materials[0] != null ? new Material(m_materials[0]) : null; m_own_material = true; }
                return m_materials[0];
            }
            set { if (m_materials.Length == 0) m_materials = new Material[1]; m_materials[0] = value; m_own_material = true; }
        }
        bool m_own_material;
        public Material sharedMaterial
        {
            get { return m_materials.Length > 0 ? m_materials[0] : null; }
            set { if (m_materials.Length == 0) m_materials = new Material[1]; m_materials[0] = value; m_own_material = false; }
        }
        public Material[] materials
        {
            get { return (Material[])m_materials.Clone(); }
            set { m_materials = value != null ? (Material[])value.Clone() : new Material[0]; }
        }
        public Material[] sharedMaterials
        {
            get { return (Material[])m_materials.Clone(); }
            set { m_materials = value != null ? (Material[])value.Clone() : new Material[0]; m_own_material = false; }
        }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);
        public Vector4 lightmapTilingOffset { get { return lightmapScaleOffset; } set { lightmapScaleOffset = value; } }

        MaterialPropertyBlock m_block;
        public void SetPropertyBlock(MaterialPropertyBlock properties) { m_block = properties; }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_mesh;
        public Mesh sharedMesh { get { return m_mesh; } set { m_mesh = value; } }
    }
}
