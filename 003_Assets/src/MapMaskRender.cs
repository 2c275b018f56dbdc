using UnityEngine;

[ExecuteInEditMode]
public class MapMaskRender : MonoBehaviour
{
	private MapMaskMesh _mesh;
	private Material _mat;

	/// <summary>
	/// Set by the scene's change event and cleared in Update, so several events between frames
	/// cause only one reload.
	/// </summary>
	private bool _mask_changed = false;

	private void Awake()
	{
		_mesh = new MapMaskMesh();
		_mat = new Material(Shader.Find("Unlit/maskmap"));
		PluginMM.scene.MapMaskChangeEvent += OnMapMaskChanged;
	}

	private void OnMapMaskChanged()
	{
		_mask_changed = true; 
	}

	private void Update()
	{
		// Outside the editor nothing is reloaded or drawn.
		if (!Application.isEditor)
			return;
		if (_mask_changed)
		{
			_mask_changed = false;
			PluginMM.scene.DebugLoadMaskMesh(_mesh);
		}
		var meshs = _mesh.Meshs;
		for (int y = meshs.GetLowerBound(0); y <= meshs.GetUpperBound(0); y++)
			for (int x = meshs.GetLowerBound(1); x <= meshs.GetUpperBound(1); x++)
			{
				Mesh m = meshs[y, x];
				// DrawMesh draws for one frame only, so every Update redraws each mesh, on layer
				// 10.
				Graphics.DrawMesh(m, Matrix4x4.identity, _mat, 10);
			}
	}
}
