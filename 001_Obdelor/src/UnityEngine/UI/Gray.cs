using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// 置灰: 启用时把图形的顶点颜色换成灰度 (ugui_ext.SetGray)
	/// </summary>
	[ExecuteInEditMode]
	[AddComponentMenu("UI/Effects/Gray")]
	public class Gray : BaseVertexEffect
	{
		public override int order { get { return 100; } }

		public override void ModifyVertices(VertexBuff vbo)
		{
			if (!IsActive())
				return;

			for (int i = 0; i < vbo.Count; ++i)
			{
				UIVertex v = vbo[i];
				Color32 c = v.color;
				byte g = (byte)Mathf.Clamp(Mathf.RoundToInt(c.r * 0.299f + c.g * 0.587f + c.b * 0.114f), 0, 255);
				v.color = new Color32(g, g, g, c.a);
				vbo[i] = v;
			}
		}
	}
}
