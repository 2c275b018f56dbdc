using System.Collections.Generic;
using System.Text;

/// <summary>
/// 崩溃报告: 记录附加信息 (服务器, 场景, 角色 ...); 上次运行留下的崩溃记录在启动时上报
/// </summary>
public static class KLCrashReport
{
    const string KEY_LAST_CRASH = "kl_last_crash";

    static Dictionary<string, string> _custom_info = new Dictionary<string, string>();

    public static void AddCustomInfo(string key, string value, bool replace = true)
    {
        if (key == null) return;
        if (!replace && _custom_info.ContainsKey(key)) return;
        _custom_info[key] = value ?? "";
    }

    public static string GetCustomInfo(string key)
    {
        string v;
        return _custom_info.TryGetValue(key, out v) ? v : null;
    }

    public static string GetAllInfo()
    {
        var sb = new StringBuilder();
        foreach (var kv in _custom_info)
            sb.AppendFormat("{0}={1}\n", kv.Key, kv.Value);
        return sb.ToString();
    }

    // 记录一次崩溃, 下次启动时上报
    public static void SaveCrash(string msg)
    {
        MyPlayerPrefs.SetString(KEY_LAST_CRASH, msg + "\n" + GetAllInfo());
        MyPlayerPrefs.Save();
    }

    public static void TryReportCrash()
    {
        string last = MyPlayerPrefs.GetString(KEY_LAST_CRASH, null);
        if (string.IsNullOrEmpty(last)) return;
        MyPlayerPrefs.SetString(KEY_LAST_CRASH, "");
        Log.LogInfo("KLCrashReport.TryReportCrash, last:{0}", last);
        BaseMM.report.ReportCrash(last, null);
    }
}
