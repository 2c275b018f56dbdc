using System.Collections.Generic;

namespace UnityEngine.UI
{
	/// <summary>
	/// 布局修改器: 布局组算出子项位置后, 再修改子项的目标位置/缩放/旋转 (DampHorizontalOrVerticalLayoutGroup)
	/// </summary>
	public interface ILayoutModifier
	{
		void ModifyLayout(List<LayoutItemData> list);
	}
}
