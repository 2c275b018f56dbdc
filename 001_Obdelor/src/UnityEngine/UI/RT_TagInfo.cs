namespace UnityEngine.UI
{
	/// <summary>
	/// 解析出的一个链接或表情
	/// </summary>
	public class RT_TagInfo
	{
		public RT_TagType type;
		/// <summary>在 DisplayText 中的第一个字符的位置 (顶点序号 = index * 4)</summary>
		public int index;
		/// <summary>显示的文字 (链接文字, 或表情的占位符)</summary>
		public string display_text;
		public string link_id;
		public int face_id;
		public int face_size;
		public bool has_anim;
	}
}
