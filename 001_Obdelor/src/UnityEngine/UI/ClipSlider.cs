using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// 进度条: 只显示图形横向 [MinValue, Value] 的部分 (0~1), 例如经验条
	/// </summary>
	[ExecuteInEditMode]
	[AddComponentMenu("UI/Effects/Clip Slider")]
	public class ClipSlider : BaseVertexEffect
	{
		[SerializeField]
		private float m_MinValue = 0;
		[SerializeField]
		private float m_Value = 1;

		public float MinValue { get { return m_MinValue; } }

		/// <summary>
		/// 显示到的位置 (0~1), 从左边开始
		/// </summary>
		public float Value
		{
			get { return m_Value; }
			set { SetValues(0, value); }
		}

		/// <summary>
		/// 显示 [v1, v2] 这一段 (0~1)
		/// </summary>
		public void SetValues(float v1, float v2)
		{
			v1 = Mathf.Clamp01(v1);
			v2 = Mathf.Clamp01(v2);
			if (v2 < v1)
				v2 = v1;
			if (m_MinValue == v1 && m_Value == v2)
				return;
			m_MinValue = v1;
			m_Value = v2;
			if (graphic != null)
				graphic.SetVerticesDirty();
		}

		public override void ModifyVertices(VertexBuff vbo)
		{
			if (!IsActive() || vbo.Count == 0)
				return;

			var rc = (transform as RectTransform).rect;
			float x1 = rc.xMin + rc.width * m_MinValue;
			float x2 = rc.xMin + rc.width * m_Value;
			for (int i = 0; i < vbo.Count; ++i)
			{
				UIVertex v = vbo[i];
				float x = Mathf.Clamp(v.position.x, x1, x2);
				if (rc.width > 0 && x != v.position.x)
				{
					// 贴图坐标跟着位置一起裁
					float u = (x - v.position.x) / rc.width;
					v.uv0.x += u;
				}
				v.position.x = x;
				vbo[i] = v;
			}
		}
	}
}
