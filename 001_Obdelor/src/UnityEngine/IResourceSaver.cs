namespace UnityEngine
{
	/// <summary>
	/// 界面资源保存器: 把组件引用的资源换成 ID (打包时), IsDoClear 时组件同时放掉资源
	/// </summary>
	public interface IResourceSaver
	{
		bool IsDoClear { get; }
		string TextureToId(Texture tex, bool is_auto);
	}
}
