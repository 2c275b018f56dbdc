namespace UnityEngine
{
	/// <summary>
	/// 显示文字的组件 (Text, ArtText ...), 通过它统一设置文字
	/// </summary>
	public interface ITextOwner
	{
		string text { get; set; }
	}
}
