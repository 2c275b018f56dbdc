namespace mygui2
{
	/// <summary>
	/// 界面显示/隐藏的效果, 可组合
	/// </summary>
	[System.Flags]
	public enum ShowEffect
	{
		None = 0,
		Alpha = 1,			// 渐显/渐隐
		Slide = 2,			// 从下方滑入
		GirlTipPanel = Alpha | Slide,	// 提示框
		BOX_OPENCLOSE = 4,	// 盒子式打开/关闭; value not fixed by the code
	}
}
