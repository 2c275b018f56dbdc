/// <summary>
/// GameBase.dll 的入口: 启动器按类型名 "BaseMain" 找到它, 创建后调用 Start
/// </summary>
public class BaseMain : IGamePlugin
{
    public void Start()
    {
        Log.LogGameState("BaseMain.Start");
        BaseApp.Init();
        BaseMM.base_loader.StartBase();
    }

    public void InitJit()
    {
    }
}
