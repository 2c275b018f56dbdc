namespace UnityEngine.UI
{
	/// <summary>
	/// 富文本中由 RichTextRender 自己画的部分
	/// </summary>
	public enum RT_TagType
	{
		Link,   // <link=id>文字</link>: 可点击, 画下划线
		Face,   // #数字: 表情, 文字中用占位符占住位置
	}
}
