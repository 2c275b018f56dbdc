using System.Collections.Generic;
using System.Text;

namespace UnityEngine.UI
{
	/// <summary>
	/// 富文本解析:
	///   &lt;link=id&gt;文字&lt;/link&gt;  链接, 标签去掉, 文字保留
	///   #12                      表情 (manager 认识的 id), 换成 &lt;size=表情大小&gt; 包住的全角空格占位
	///   ##12                     文字 "#12"
	///   其它标签 (color, size, b, i) 原样交给 Text
	/// </summary>
	public class RT_Parser
	{
		public const char FACE_PLACEHOLDER = '\u3000';

		private readonly List<RT_TagInfo> _tag_list = new List<RT_TagInfo>();
		private readonly StringBuilder _sb = new StringBuilder();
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

		public void Parse(IRichTextManager manager, string text, int face_size, GetFaceSizeHandler gfs_handler)
		{
			Clear();
			if (string.IsNullOrEmpty(text))
				return;

			_sb.Length = 0;
			RT_TagInfo link = null;
			int i = 0;
			while (i < text.Length)
			{
				char c = text[i];
				if (c == '<')
				{
					if (link == null && string.CompareOrdinal(text, i, "<link=", 0, 6) == 0)
					{
						int end = text.IndexOf('>', i);
						if (end > 0)
						{
							link = new RT_TagInfo
							{
								type = RT_TagType.Link,
								index = _sb.Length,
								link_id = text.Substring(i + 6, end - i - 6).Trim('"'),
							};
							i = end + 1;
							continue;
						}
					}
					else if (link != null && string.CompareOrdinal(text, i, "</link>", 0, 7) == 0)
					{
						link.display_text = _sb.ToString(link.index, _sb.Length - link.index);
						_tag_list.Add(link);
						_has_link = true;
						link = null;
						i += 7;
						continue;
					}
				}
				else if (c == '#')
				{
					int digits_start = i + 1;
					bool escaped = digits_start < text.Length && text[digits_start] == '#';
					if (escaped)
						digits_start++;
					int digits_end = digits_start;
					while (digits_end < text.Length && text[digits_end] >= '0' && text[digits_end] <= '9' && digits_end - digits_start < 4)
						digits_end++;
					if (digits_end > digits_start)
					{
						int face_id = int.Parse(text.Substring(digits_start, digits_end - digits_start));
						if (escaped)
						{
							_sb.Append('#').Append(face_id);
							i = digits_end;
							continue;
						}
						if (AddFace(manager, face_id, face_size, gfs_handler))
						{
							i = digits_end;
							continue;
						}
					}
				}
				_sb.Append(c);
				i++;
			}
			if (link != null)
			{
				// 没有结束标签: 链接到文字末尾
				link.display_text = _sb.ToString(link.index, _sb.Length - link.index);
				_tag_list.Add(link);
				_has_link = true;
			}
			_display_text = _sb.ToString();
		}

		bool AddFace(IRichTextManager manager, int face_id, int face_size, GetFaceSizeHandler gfs_handler)
		{
			if (manager == null)
				return false;
			int char_num = manager.GetCharNum(face_id);
			if (char_num <= 0)
				return false;
			int size = face_size;
			if (gfs_handler != null)
			{
				int s = gfs_handler(face_id);
				if (s > 0)
					size = s;
			}
			string holder = new string(FACE_PLACEHOLDER, char_num);
			string open = "<size=" + size + ">";
			_sb.Append(open);
			var info = new RT_TagInfo
			{
				type = RT_TagType.Face,
				index = _sb.Length,
				display_text = holder,
				face_id = face_id,
				face_size = size,
				has_anim = manager.HasAnim(face_id),
			};
			_sb.Append(holder).Append("</size>");
			_tag_list.Add(info);
			if (info.has_anim)
				_has_anim = true;
			return true;
		}
	}
}
