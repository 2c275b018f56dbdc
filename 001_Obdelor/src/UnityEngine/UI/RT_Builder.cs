using System.Collections.Generic;
using System.Text;

namespace UnityEngine.UI
{
	/// <summary>
	/// 富文本的附加网格: 按 Text 生成的顶点 (每个字符 4 个), 在表情占位符上画表情, 在链接文字下画下划线.
	/// PosList 是 Text 的顶点位置 (已换到 RichTextRender 的坐标), 供链接点击判定.
	/// </summary>
	public class RT_Builder
	{
		const float UNDERLINE_HEIGHT = 2f;

		class Quad
		{
			public RT_TagInfo tag;
			public int vert_start;
			public Sprite sprite;
		}

		private readonly List<Vector3> _pos_list = new List<Vector3>();
		private readonly List<UIVertex> _verts = new List<UIVertex>();
		private readonly List<Quad> _quads = new List<Quad>();
		private IRichTextManager _manager;
		private float _time_start;
		private Texture _texture;

		public List<Vector3> PosList { get { return _pos_list; } }
		public bool Valid { get { return _verts.Count > 0; } }
		public int QuadCount { get { return _quads.Count; } }

		public void Clear()
		{
			_pos_list.Clear();
			_verts.Clear();
			_quads.Clear();
			_manager = null;
			_texture = null;
		}

		public void Build(Text text, IRichTextManager manager, Vector3 to_local, RT_Parser parser, UIVertex[] vbo)
		{
			Clear();
			_manager = manager;
			_time_start = Time.realtimeSinceStartup;
			if (vbo == null)
				return;
			for (int i = 0; i < vbo.Length; i++)
				_pos_list.Add(vbo[i].position + to_local);

			Color32 color = text != null ? (Color32)text.color : new Color32(255, 255, 255, 255);
			foreach (var tag in parser.TagList)
			{
				int start = tag.index * 4;
				int count = tag.display_text == null ? 0 : tag.display_text.Length;
				if (count == 0 || start + count * 4 > _pos_list.Count)
					continue; // 被截断的文字
				Vector2 min, max;
				Bounds(start, count, out min, out max);
				if (tag.type == RT_TagType.Face)
				{
					if (manager == null) continue;
					Sprite sprite = manager.GetSprite(tag.face_id, 0f);
					AddQuad(tag, sprite, min, max, new Color32(255, 255, 255, 255));
				}
				else
				{
					Sprite sprite = manager != null ? manager.GetUnderLineSprite(false) : null;
					AddQuad(tag, sprite, new Vector2(min.x, min.y - UNDERLINE_HEIGHT), new Vector2(max.x, min.y), color);
				}
			}
		}

		void Bounds(int start, int count, out Vector2 min, out Vector2 max)
		{
			min = new Vector2(float.MaxValue, float.MaxValue);
			max = new Vector2(float.MinValue, float.MinValue);
			for (int i = start; i < start + count * 4; i++)
			{
				Vector3 p = _pos_list[i];
				min = Vector2.Min(min, p);
				max = Vector2.Max(max, p);
			}
		}

		void AddQuad(RT_TagInfo tag, Sprite sprite, Vector2 min, Vector2 max, Color32 color)
		{
			var quad = new Quad { tag = tag, vert_start = _verts.Count, sprite = sprite };
			_quads.Add(quad);
			Vector2[] pos = { new Vector2(min.x, min.y), new Vector2(min.x, max.y), new Vector2(max.x, max.y), new Vector2(max.x, min.y) };
			for (int i = 0; i < 4; i++)
			{
				UIVertex v = UIVertex.simpleVert;
				v.position = pos[i];
				v.color = color;
				_verts.Add(v);
			}
			SetUV(quad);
		}

		void SetUV(Quad quad)
		{
			Sprite sprite = quad.sprite;
			Vector2 uv_min = Vector2.zero, uv_max = Vector2.one;
			if (sprite != null && sprite.texture != null && sprite.texture.width > 0 && sprite.texture.height > 0)
			{
				Rect r = sprite.rect;
				float w = sprite.texture.width, h = sprite.texture.height;
				uv_min = new Vector2(r.xMin / w, r.yMin / h);
				uv_max = new Vector2(r.xMax / w, r.yMax / h);
				if (_texture == null)
					_texture = sprite.texture;
			}
			Vector2[] uv = { new Vector2(uv_min.x, uv_min.y), new Vector2(uv_min.x, uv_max.y), new Vector2(uv_max.x, uv_max.y), new Vector2(uv_max.x, uv_min.y) };
			for (int i = 0; i < 4; i++)
			{
				UIVertex v = _verts[quad.vert_start + i];
				v.uv0 = uv[i];
				_verts[quad.vert_start + i] = v;
			}
		}

		/// <summary>提交网格; 动画表情按开始后的时间换帧</summary>
		public void UpdateRender(CanvasRenderer cr, Material material)
		{
			if (_manager != null)
			{
				float t = Time.realtimeSinceStartup - _time_start;
				foreach (var quad in _quads)
				{
					if (quad.tag.type != RT_TagType.Face || !quad.tag.has_anim)
						continue;
					Sprite sprite = _manager.GetSprite(quad.tag.face_id, t);
					if (sprite != quad.sprite)
					{
						quad.sprite = sprite;
						SetUV(quad);
					}
				}
			}
			cr.SetMaterial(material, _texture);
			cr.SetVertices(_verts);
		}

		public string DumpUpdateRender()
		{
			var sb = new StringBuilder();
			sb.AppendFormat("pos:{0}, verts:{1}, quads:{2}", _pos_list.Count, _verts.Count, _quads.Count);
			foreach (var quad in _quads)
				sb.AppendFormat("; {0} idx:{1} len:{2} sprite:{3}", quad.tag.type, quad.tag.index,
					quad.tag.display_text == null ? 0 : quad.tag.display_text.Length, quad.sprite != null ? quad.sprite.name : "null");
			return sb.ToString();
		}
	}
}
