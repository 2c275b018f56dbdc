using System.Collections.Generic;

namespace UnityEngine.UI
{
	/// <summary>
	/// 艺术字: 每个字是一张图 (由 manager 按 m_Format 取), 从左到右排
	/// </summary>
	[AddComponentMenu("UI/Art Text")]
	public class ArtText : MaskableGraphic, ITextOwner
	{
		public static IArtTextManager manager;

		[SerializeField]
		private string m_Text = string.Empty;
		[SerializeField]
		private string m_Format = string.Empty;
		[SerializeField]
		private float m_Spacing = 0;

		private List<Sprite> _sprites;

		protected ArtText()
		{
		}

		public string text
		{
			get { return m_Text; }
			set
			{
				if (value == null)
					value = string.Empty;
				if (m_Text == value)
					return;
				m_Text = value;
				_sprites = null;
				SetVerticesDirty();
				SetLayoutDirty();
			}
		}

		public string format
		{
			get { return m_Format; }
			set { m_Format = value; _sprites = null; SetAllDirty(); }
		}

		List<Sprite> Sprites
		{
			get
			{
				if (_sprites == null && manager != null)
					_sprites = manager.GetSpriteList(m_Format, m_Text);
				return _sprites;
			}
		}

		public override Texture mainTexture
		{
			get
			{
				var list = Sprites;
				if (list != null)
				{
					foreach (var s in list)
					{
						if (s != null)
							return s.texture;
					}
				}
				return base.mainTexture;
			}
		}

		public override float GetBestSize(int axis)
		{
			var list = Sprites;
			if (list == null)
				return 0;
			float size = 0;
			foreach (var s in list)
			{
				if (s == null)
					continue;
				if (axis == 0)
					size += s.rect.width + m_Spacing;
				else
					size = Mathf.Max(size, s.rect.height);
			}
			if (axis == 0 && list.Count > 0)
				size -= m_Spacing;
			return size;
		}

		protected override void OnFillVBO(VertexBuff vbo)
		{
			vbo.Clear();
			var list = Sprites;
			if (list == null)
				return;
			var rc = rectTransform.rect;
			float x = rc.xMin;
			foreach (var s in list)
			{
				if (s == null)
					continue;
				float w = s.rect.width, h = s.rect.height;
				float y = rc.center.y - h * 0.5f;
				var uv = global::UnityEngine.Sprites.DataUtility.GetOuterUV(s);
				var v = UIVertex.simpleVert;
				v.color = color;
				v.position = new Vector3(x, y); v.uv0 = new Vector2(uv.x, uv.y); vbo.Add(ref v);
				v.position = new Vector3(x, y + h); v.uv0 = new Vector2(uv.x, uv.w); vbo.Add(ref v);
				v.position = new Vector3(x + w, y + h); v.uv0 = new Vector2(uv.z, uv.w); vbo.Add(ref v);
				v.position = new Vector3(x + w, y); v.uv0 = new Vector2(uv.z, uv.y); vbo.Add(ref v);
				x += w + m_Spacing;
			}
		}
	}
}
