using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// 持有额外资源 (动态贴图等) 的组件; 复制界面时副本要一起引用这些资源 (ugui_ext.CreateCopy)
	/// </summary>
	public interface IExtraResourceOwner
	{
		void CollectExtraResources(List<object> list);
	}
}
