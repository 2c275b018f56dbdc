namespace mainui
{
	// 右侧提示条点击后做的事
	public enum RightTipBarClickType
	{
		ZhuanbeiGenHuan,	// 装备更换
		SuiPianHecheng,		// 碎片合成
		ChibangChuandai,	// 翅膀穿戴
	}
}
