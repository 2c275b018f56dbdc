using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// 宠物卡牌滚动视图的内容节点: 大小/中心/起点由 PetCardRender 按配置设置, 拖动时随 ScrollRect 移动
	/// </summary>
	[RequireComponent(typeof(RectTransform))]
	public class PetCardContent : UIBehaviour
	{
	}
}
