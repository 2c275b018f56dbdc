namespace UnityEngine.UI
{
	/// <summary>
	/// 宠物卡牌的显示类型; 每种类型在配置里有各自的大小/中心/起点 (PetCardRender.LoadConfig)
	/// </summary>
	public enum PetCardType
	{
		Type1 = 1,
	}
}
