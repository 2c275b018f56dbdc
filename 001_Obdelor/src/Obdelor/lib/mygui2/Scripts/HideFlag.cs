namespace mygui2
{
	/// <summary>
	/// 界面显示时对下面的内容的遮挡 (UIChain.UpdateAlpha 按 hideAlpha 渐变)
	/// </summary>
	[System.Flags]
	public enum HideFlag
	{
		None = 0,
		HideUI = 1,						// 隐藏下面的界面
		HideScene = 2,					// 隐藏场景 (全不透明时)
		HideScene_IgnoreUpPanels = 4,	// 上层界面半透明时也隐藏场景
		HideHit = 8,					// 挡住下面的点击
		Bg_Layer = 16,					// 作为背景层
		HideVisual = HideUI | HideScene,
		Background = HideUI | HideScene,
	}
}
