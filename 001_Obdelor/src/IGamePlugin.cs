/// <summary>
/// 被下载的插件程序集 (GameBase.dll, GamePlugins.dll) 的入口, 按类型名找到后创建并调用 Start
/// </summary>
public interface IGamePlugin
{
	void Start();
	void InitJit();
}
