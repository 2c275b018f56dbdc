/// <summary>
/// 启动器的模块表
/// </summary>
public static class MM
{
	public static GameLoaderControl game_loader = new GameLoaderControl();
}
