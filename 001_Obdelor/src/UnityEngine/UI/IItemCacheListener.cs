namespace UnityEngine.UI
{
	/// <summary>
	/// 子项回收到缓存时收到通知的组件
	/// </summary>
	public interface IItemCacheListener
	{
		void OnFreeItem();
	}
}
