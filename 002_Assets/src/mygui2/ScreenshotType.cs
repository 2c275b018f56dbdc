namespace mygui2
{
	/// <summary>
	/// 截图的内容
	/// </summary>
	public enum ScreenshotType
	{
		Scene = 0,		// 只截场景
		SceneAndUI,		// 场景和界面
	}
}
