namespace mainui
{
	/// <summary>
	/// 物品的背包分类 (EquipBase.package_type).
	/// EQUIP (6) 和 WING (101) 与 PackageUtils 里按编号的判断一致; 其余三个的编号代码里没有依据
	/// </summary>
	public enum EquipPackageType
	{
		EQUIP = 6,			// 装备
		CHIP = 7,			// 碎片
		WING = 101,			// 翅膀
		SLEEVE = 102,		// 袖子 (限时外观)
		ATTRHUZHUO = 103,	// 属性护镯
	}
}
