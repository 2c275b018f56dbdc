/// <summary>
/// 与系统的交互: 剪贴板, 调试用的崩溃
/// </summary>
public static class AppUtils
{
    static string _clipboard = "";

    public static void SetClipboard(string text)
    {
        _clipboard = text ?? "";
        Log.LogInfo("AppUtils.SetClipboard, len:{0}", text != null ? text.Length : 0);
    }

    public static string GetClipboard()
    {
        return _clipboard;
    }

    // 测试崩溃上报: 用给出的数据制造一个异常
    public static void MakeCrash(byte[] data)
    {
        throw new System.InvalidOperationException("AppUtils.MakeCrash, data:" + (data != null ? data.Length : 0));
    }
}
