using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// 列表子项缓存 (List.item_cache): 分配和回收子项
	/// </summary>
	public interface IItemCache
	{
		UIState Alloc(List list, GameObject item0);
		void Free(List list, GameObject go);
	}
}
