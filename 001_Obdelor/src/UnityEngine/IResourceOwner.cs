namespace UnityEngine
{
	/// <summary>
	/// 引用界面资源的组件: 保存时把资源换成 ID, 加载时由 ID 取回
	/// </summary>
	public interface IResourceOwner
	{
		void ClearResource(IResourceSaver saver);
		void LoadResource(IResourceLoader loader);
	}
}
