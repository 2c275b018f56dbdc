using System.Collections.Generic;
using System.Text;

namespace UnityEngine.UI
{
	/// <summary>
	/// 富文本装配: 从 Text 生成的顶点 (每个显示字符 4 个) 取出字符位置, 在表情占位处放表情图, 链接文字下放下划线
	/// </summary>
	public class RT_Builder
	{
		class Quad
		{
			public Vector3 min;
			public Vector3 max;
			public RT_TagInfo tag;    // 表情
			public bool underline;
			public bool has_anim;
		}

		private List<Vector3> _pos_list = new List<Vector3>();
		private List<Quad> _quads = new List<Quad>();
		private List<UIVertex> _verts = new List<UIVertex>();
		private IRichTextManager _manager;
		private Color32 _color = new Color32(255, 255, 255, 255);
		private Texture _texture;

		/// <summary>
		/// 每个显示字符的 4 个顶点位置 (本地坐标)
		/// </summary>
		public List<Vector3> PosList { get { return _pos_list; } }

		public bool Valid { get { return _quads.Count > 0; } }

		public void Clear()
		{
			_pos_list.Clear();
			_quads.Clear();
			_verts.Clear();
			_texture = null;
		}

		public void Build(Text text, IRichTextManager manager, Vector3 to_local, RT_Parser parser, UIVertex[] vbo)
		{
			Clear();
			_manager = manager;
			if (text != null)
				_color = text.color;
			if (vbo == null)
				return;

			for (int i = 0; i < vbo.Length; ++i)
				_pos_list.Add(vbo[i].position + to_local);

			foreach (var tag in parser.TagList)
			{
				int start = tag.index * 4;
				int end = start + tag.display_text.Length * 4;
				if (start < 0 || end > _pos_list.Count || end <= start)
					continue;

				Vector3 mn = new Vector3(float.MaxValue, float.MaxValue, 0);
				Vector3 mx = new Vector3(float.MinValue, float.MinValue, 0);
				for (int j = start; j < end; ++j)
				{
					mn = Vector3.Min(mn, _pos_list[j]);
					mx = Vector3.Max(mx, _pos_list[j]);
				}

				if (tag.type == RT_TagType.Face)
					_quads.Add(new Quad { min = mn, max = mx, tag = tag, has_anim = manager != null && manager.HasAnim(tag.face_id) });
				else if (tag.type == RT_TagType.Link)
					_quads.Add(new Quad { min = new Vector3(mn.x, mn.y - 2, 0), max = new Vector3(mx.x, mn.y, 0), underline = true });
			}
		}

		/// <summary>
		/// 把表情和下划线的顶点交给 CanvasRenderer (表情动画每次取当前帧)
		/// </summary>
		public void UpdateRender(CanvasRenderer cr, Material mat)
		{
			_verts.Clear();
			foreach (var q in _quads)
			{
				Sprite sprite = null;
				if (_manager != null)
					sprite = q.underline ? _manager.GetUnderLineSprite(false) : _manager.GetSprite(q.tag.face_id, q.tag.time_start);
				if (sprite != null && _texture == null)
					_texture = sprite.texture;
				AddQuad(q.min, q.max, q.underline ? _color : new Color32(255, 255, 255, 255));
			}
			cr.SetVertices(_verts);
			cr.SetMaterial(mat, _texture);
		}

		void AddQuad(Vector3 mn, Vector3 mx, Color32 color)
		{
			var v = UIVertex.simpleVert;
			v.color = color;
			v.position = new Vector3(mn.x, mn.y); v.uv0 = new Vector2(0, 0); _verts.Add(v);
			v.position = new Vector3(mn.x, mx.y); v.uv0 = new Vector2(0, 1); _verts.Add(v);
			v.position = new Vector3(mx.x, mx.y); v.uv0 = new Vector2(1, 1); _verts.Add(v);
			v.position = new Vector3(mx.x, mn.y); v.uv0 = new Vector2(1, 0); _verts.Add(v);
		}

		public string DumpUpdateRender()
		{
			var sb = new StringBuilder();
			sb.AppendFormat("quads:{0}, verts:{1}, pos:{2}\n", _quads.Count, _verts.Count, _pos_list.Count);
			foreach (var q in _quads)
				sb.AppendFormat("  {0} min:{1} max:{2} face:{3}\n", q.underline ? "underline" : "face", q.min, q.max, q.tag != null ? q.tag.face_id : -1);
			return sb.ToString();
		}
	}
}
