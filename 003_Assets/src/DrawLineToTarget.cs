/*
 * After the attached camera renders, draws one GL line for each living object that has a living
 * attack target, from the object's HeadPos to the target's OnHitPos. OnPostRender binds a cached
 * colored material and opens a GL.LINES batch. DrawAllObjects feeds vertex pairs into that batch.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
class DrawLineToTarget : MonoBehaviour
{
	public Color color;

	[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void OnPostRender()
	{

		Material mat = GetLineMaterial();

		mat.SetPass(0);
		GL.Color(color);

		GL.Begin (GL.LINES);

		// Exceptions are swallowed so GL.End still runs and the open line batch is closed.
		try {
			DrawAllObjects();
		}
		catch {
		}

		GL.End ();
	}

	[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void DrawAllObjects()
	{
		ObjBehaviour[] allobj = PluginMM.obj.GetAllObject ();
		for (int i = 0; i < allobj.Length; i++) {
			ObjBehaviour obj = allobj [i];

			if (obj == null)
				continue;
			if (obj.IsDead)
				continue;

			ObjBehaviour target = obj.AttackTarget;
			if (target == null)
				continue;
			if (target.IsDead)
				continue;

			// The two vertices are emitted together so GL.LINES pairs each object with its own
			// target.
			GL.Vertex(obj.HeadPos);
			GL.Vertex (target.OnHitPos);
		}
	}

	private static Material _mat;

	[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static Material GetLineMaterial()
	{
		// The material is created once and kept in a static field shared by every instance.
		if (_mat == null) {
			_mat = resource.ShaderManager.CreateMaterial("Hidden/Internal-Colored");
		}

		return _mat;

	}
}
