namespace UnityEngine.UI
{
	/// <summary>
	/// 富文本标记的种类
	/// </summary>
	public enum RT_TagType
	{
		Face,   // 表情 #N
		Link,   // 链接 <link=ID>文字</link>
	}
}
