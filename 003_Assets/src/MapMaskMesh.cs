using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 编辑器里显示地形掩码用的网格: 每 CHUNK x CHUNK 格一个 Mesh, 每格一个贴地的方块, 不可走的格子为红色
/// </summary>
public class MapMaskMesh
{
	const int CHUNK = 32;

	Mesh[,] _meshs = new Mesh[0, 0];

	public Mesh[,] Meshs
	{
		get { return _meshs; }
	}

	public void LoadMask(int width, int height, byte[] mask)
	{
		int cw = (width + CHUNK - 1) / CHUNK;
		int ch = (height + CHUNK - 1) / CHUNK;
		_meshs = new Mesh[ch, cw];

		var verts = new List<Vector3>();
		var colors = new List<Color>();
		var tris = new List<int>();
		for (int cy = 0; cy < ch; cy++)
		{
			for (int cx = 0; cx < cw; cx++)
			{
				verts.Clear();
				colors.Clear();
				tris.Clear();
				for (int y = cy * CHUNK; y < Mathf.Min(height, (cy + 1) * CHUNK); y++)
				{
					for (int x = cx * CHUNK; x < Mathf.Min(width, (cx + 1) * CHUNK); x++)
					{
						byte m = mask[y * width + x];
						Color c = m == MapMask.BLOCK_MASK ? new Color(1f, 0f, 0f, 0.5f) : new Color(0f, 1f, 0f, 0.2f);
						int i = verts.Count;
						float h = PluginMM.scene.GetHeight(x + 0.5f, y + 0.5f) + 0.05f;
						verts.Add(new Vector3(x, h, y));
						verts.Add(new Vector3(x, h, y + 1));
						verts.Add(new Vector3(x + 1, h, y + 1));
						verts.Add(new Vector3(x + 1, h, y));
						colors.Add(c); colors.Add(c); colors.Add(c); colors.Add(c);
						tris.Add(i); tris.Add(i + 1); tris.Add(i + 2);
						tris.Add(i); tris.Add(i + 2); tris.Add(i + 3);
					}
				}
				var mesh = new Mesh();
				mesh.vertices = verts.ToArray();
				mesh.colors = colors.ToArray();
				mesh.triangles = tris.ToArray();
				_meshs[cy, cx] = mesh;
			}
		}
	}
}
