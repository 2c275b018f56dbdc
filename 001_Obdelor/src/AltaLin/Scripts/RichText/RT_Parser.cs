using System.Collections.Generic;
using System.Text;

namespace UnityEngine.UI
{
	/// <summary>
	/// 富文本解析: 表情 "#N" (N 为表情 ID, 管理器有这个表情时) 换成占位字符, 链接 "&lt;link=ID&gt;文字&lt;/link&gt;" 去掉标记;
	/// 其他文字 (包括 &lt;color&gt; 等 Text 自己的标记) 原样保留
	/// </summary>
	public class RT_Parser
	{
		public const char FACE_CHAR = '\u3000'; // 表情占位: 全角空格

		private List<RT_TagInfo> _tag_list = new List<RT_TagInfo>();
		private string _display_text = string.Empty;
		private bool _has_link;
		private bool _has_anim;

		public string DisplayText { get { return _display_text; } }
		public bool HasLink { get { return _has_link; } }
		public bool HasAnim { get { return _has_anim; } }
		public List<RT_TagInfo> TagList { get { return _tag_list; } }

		public void Clear()
		{
			_tag_list.Clear();
			_display_text = string.Empty;
			_has_link = false;
			_has_anim = false;
		}

		/// <summary>
		/// 解析 text; face_size 为表情默认大小, gfs_handler 可以给出每个表情的大小 (占几个字符宽)
		/// </summary>
		public void Parse(IRichTextManager manager, string text, int face_size, GetFaceSizeHandler gfs_handler)
		{
			Clear();
			if (string.IsNullOrEmpty(text))
				return;

			var sb = new StringBuilder();
			int i = 0;
			while (i < text.Length)
			{
				char c = text[i];
				if (c == '#' && manager != null)
				{
					int j = i + 1;
					while (j < text.Length && j - i <= 3 && char.IsDigit(text[j]))
						++j;
					int face_id;
					if (j > i + 1 && int.TryParse(text.Substring(i + 1, j - i - 1), out face_id) && manager.GetCharNum(face_id) > 0)
					{
						int size = gfs_handler != null ? gfs_handler(face_id) : face_size;
						int n = (face_size > 0 && size > face_size) ? Mathf.CeilToInt((float)size / face_size) : 1;
						var info = new RT_TagInfo
						{
							type = RT_TagType.Face,
							index = sb.Length,
							display_text = new string(FACE_CHAR, n),
							face_id = face_id,
							time_start = Time.time,
						};
						_tag_list.Add(info);
						if (manager.HasAnim(face_id))
							_has_anim = true;
						sb.Append(info.display_text);
						i = j;
						continue;
					}
				}
				else if (c == '<' && string.CompareOrdinal(text, i, "<link=", 0, 6) == 0)
				{
					int close = text.IndexOf('>', i);
					int end = close < 0 ? -1 : text.IndexOf("</link>", close, System.StringComparison.Ordinal);
					if (end > close)
					{
						string id = text.Substring(i + 6, close - i - 6).Trim('"', '\'');
						string shown = text.Substring(close + 1, end - close - 1);
						_tag_list.Add(new RT_TagInfo
						{
							type = RT_TagType.Link,
							index = sb.Length,
							display_text = shown,
							link_id = id,
						});
						_has_link = true;
						sb.Append(shown);
						i = end + 7;
						continue;
					}
				}
				sb.Append(c);
				++i;
			}
			_display_text = sb.ToString();
		}
	}
}
