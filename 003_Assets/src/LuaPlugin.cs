using Net;

/// <summary>
/// 脚本层的消息入口: Network.Tick 把 lua 调用期间暂存的包交给这里, 按包的编码调度
/// </summary>
public class LuaPlugin
{
    public static readonly LuaPlugin Instance = new LuaPlugin();

    public void OnMessage(NetPack pack)
    {
        if (pack.ht != null)
            OpcodeMap.DispatchMessage(pack.lua_code, true, pack.ht);
        else if (pack.is_probuf)
            OpcodeMap.DispatchProbuf(pack.lua_code, pack.pb_obj);
        else if (pack.reader != null)
            OpcodeMap.DispatchMessage(pack.lua_code, pack.reader);
    }
}
