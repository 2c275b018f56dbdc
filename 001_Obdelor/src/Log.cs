using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 游戏日志: 输出到 Unity 控制台, 同时保留最近的网络日志和临时日志, 供 GMT 面板和崩溃上报查看
/// </summary>
public static class Log
{
	public enum LV
	{
		INFO,
		WARN,
		IMPORTANT,
		ERROR,
	}

	const int MAX_NET_LOG = 200;
	const int MAX_TEMP_LOG = 50;

	public static bool Enable = true;
	public static bool EnableGameState = true;

	static List<string> _net_log_list = new List<string>();
	static List<string> _temp_log_list = new List<string>();

	public static List<string> NetLogList { get { return _net_log_list; } }

	static string Format(string fmt, object[] args)
	{
		if (fmt == null) return "null";
		if (args == null || args.Length == 0) return fmt;
		try
		{
			return string.Format(fmt, args);
		}
		catch (FormatException)
		{
			return fmt + " [" + string.Join(", ", Array.ConvertAll(args, x => x == null ? "null" : x.ToString())) + "]";
		}
	}

	public static void LogInfo(string fmt, params object[] args)
	{
		if (!Enable) return;
		UnityEngine.Debug.Log(Format(fmt, args));
	}

	public static void LogWarning(string fmt, params object[] args)
	{
		if (!Enable) return;
		UnityEngine.Debug.LogWarning(Format(fmt, args));
	}

	// 错误总是输出
	public static void LogError(string fmt, params object[] args)
	{
		UnityEngine.Debug.LogError(Format(fmt, args));
	}

	// 启动流程的关键状态
	public static void LogGameState(string fmt, params object[] args)
	{
		if (!EnableGameState) return;
		UnityEngine.Debug.Log("[state] " + Format(fmt, args));
	}

	public static void LogUI(string fmt, params object[] args)
	{
		if (!Enable) return;
		UnityEngine.Debug.Log("[ui] " + Format(fmt, args));
	}

	public static void write(LV lv, object sender, params object[] msgs)
	{
		StringBuilder sb = new StringBuilder();
		if (sender != null)
			sb.Append(sender.GetType().Name).Append(": ");
		if (msgs != null)
		{
			for (int i = 0; i < msgs.Length; i++)
			{
				if (i > 0) sb.Append(' ');
				sb.Append(msgs[i]);
			}
		}
		switch (lv)
		{
			case LV.ERROR:
				LogError(sb.ToString());
				break;
			case LV.WARN:
				LogWarning(sb.ToString());
				break;
			default:
				LogInfo(sb.ToString());
				break;
		}
	}

	static void AddTo(List<string> list, int max, string line)
	{
		lock (list)
		{
			list.Add(line);
			if (list.Count > max)
				list.RemoveRange(0, list.Count - max);
		}
	}

	public static void AddNetLog(string fmt, params object[] args)
	{
		string line = Format(fmt, args);
		AddTo(_net_log_list, MAX_NET_LOG, line);
		if (Enable)
			UnityEngine.Debug.Log("[net] " + line);
	}

	public static void AddTempLog(string fmt, params object[] args)
	{
		AddTo(_temp_log_list, MAX_TEMP_LOG, Format(fmt, args));
	}

	public static string GetTempLog()
	{
		lock (_temp_log_list)
			return string.Join("\n", _temp_log_list.ToArray());
	}

	public static void ClearLogs()
	{
		lock (_net_log_list) _net_log_list.Clear();
		lock (_temp_log_list) _temp_log_list.Clear();
	}
}
