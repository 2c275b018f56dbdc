using System;
using System.Collections;
using System.Text;
using UnityEngine;

/// <summary>
/// 设备与内存信息 (用于上报与调试), 释放未用资源并回收内存
/// </summary>
public static class MySystemInfo
{
    // 设备信息, 各项用 sep 分隔
    public static string GetSystemInfo(string sep)
    {
        var sb = new StringBuilder();
        sb.Append("os=").Append(SystemInfo.operatingSystem).Append(sep);
        sb.Append("device=").Append(SystemInfo.deviceModel).Append(sep);
        sb.Append("memory=").Append(SystemInfo.systemMemorySize).Append(sep);
        sb.Append("gpu=").Append(SystemInfo.graphicsDeviceName).Append(sep);
        sb.Append("screen=").Append(Screen.width).Append('x').Append(Screen.height);
        return sb.ToString();
    }

    public static string GetMemoryStr()
    {
        return string.Format("gc:{0:N0}, mem:{1}MB", GC.GetTotalMemory(false), SystemInfo.systemMemorySize);
    }

    public static void GetAllInfo(StringBuilder sb)
    {
        sb.AppendLine(GetSystemInfo("\n"));
        sb.AppendLine(GetMemoryStr());
        sb.AppendFormat("tasks:{0}\n", Task.RunningCount);
    }

    public static void DumpAllInfo()
    {
        var sb = new StringBuilder();
        GetAllInfo(sb);
        Log.LogInfo("MySystemInfo.DumpAllInfo\n{0}", sb.ToString());
    }

    // 已加载的资源 (下载项, bundle)
    public static void DumpResInfo()
    {
        var sb = new StringBuilder();
        resource.DownloadManager.DumpItems(sb, "  ");
        resource.BundleManager.DumpBundles(sb, "  ");
        Log.LogInfo("MySystemInfo.DumpResInfo\n{0}", sb.ToString());
    }

    // 释放后仍存活的界面逻辑
    public static void DumpLeakMemory()
    {
        var sb = new StringBuilder();
        var logics = mygui2.UILogic.GetAllLogics();
        sb.AppendFormat("logics:{0}\n", logics.Count);
        foreach (var l in logics)
        {
            if (!l.Visible)
                sb.AppendFormat("  {0}\n", l.GetType().Name);
        }
        Log.LogInfo("MySystemInfo.DumpLeakMemory\n{0}", sb.ToString());
    }

    public static IEnumerator UnloadAndGC()
    {
        yield return Resources.UnloadUnusedAssets();
        GC.Collect();
        yield return null;
    }
}
