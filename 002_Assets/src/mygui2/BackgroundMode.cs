namespace mygui2
{
	/// <summary>
	/// 界面的背景 (MyPanel2.InitBackground)
	/// </summary>
	public enum BackgroundMode
	{
		None = 0,
		SolidColor,		// 纯色 (默认半透明黑)
		Texture,		// 贴图
		Screenshot,		// 屏幕截图
	}
}
