namespace UnityEngine.UI
{
	/// <summary>
	/// 解析出的一个富文本标记: 在显示文字中的位置和长度, 表情 ID 或链接 ID
	/// </summary>
	public class RT_TagInfo
	{
		public RT_TagType type;
		public int index;               // 在显示文字中的起始字符
		public string display_text;     // 显示的文字 (表情是占位字符)
		public int face_id;
		public string link_id;
		public float time_start;        // 表情动画的起始时间
	}
}
