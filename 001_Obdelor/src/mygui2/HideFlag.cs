namespace mygui2
{
	/// <summary>
	/// 界面显示时对下面内容的影响 (UIChain.UpdateAlpha)
	/// </summary>
	[System.Flags]
	public enum HideFlag
	{
		None = 0,
		HideUI = 1,
		HideScene = 2,
		HideScene_IgnoreUpPanels = 4,
		Background = 8,
		Bg_Layer = 16,
		HideVisual = 32,
		HideHit = 64,
	}
}
