using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using UnityEngine;

/// <summary>
/// 异常与 Unity 日志的收集: 保留最近的错误/警告/信息, 转发给上报模块 (OnErrorEvent / OnExceptionEvent)
/// </summary>
public static class MyExpception
{
	const int MAX_LINES = 100;

	public static List<string> ErrorList = new List<string>();
	public static List<string> WarningList = new List<string>();
	public static List<string> InfoList = new List<string>();
	public static int ErrorCount;

	public static event Action<LogType, string> OnErrorEvent;
	public static event Action<Exception> OnExceptionEvent;

	static bool _handling;
	static bool _logging_exception;

	/// <summary>记录异常; 返回 false 表示调用者可以继续 (catch 中 if (!HandleException(e)) throw)</summary>
	public static bool HandleException(Exception e)
	{
		if (e == null)
			return true;
		Add(ErrorList, e.ToString());
		ErrorCount++;
		_logging_exception = true;
		try
		{
			UnityEngine.Debug.LogError(e.ToString());
		}
		finally
		{
			_logging_exception = false;
		}
		if (_handling)
			return true;
		_handling = true;
		try
		{
			if (OnExceptionEvent != null)
				OnExceptionEvent(e);
		}
		finally
		{
			_handling = false;
		}
		return true;
	}

	/// <summary>Unity 日志回调 (Application.logMessageReceived)</summary>
	public static void HandleLog(string condition, string stack_trace, LogType type)
	{
		if (_logging_exception)
			return;
		switch (type)
		{
			case LogType.Error:
			case LogType.Assert:
			case LogType.Exception:
				Add(ErrorList, condition + "\n" + stack_trace);
				ErrorCount++;
				if (!_handling && OnErrorEvent != null)
				{
					_handling = true;
					try
					{
						OnErrorEvent(type, condition + "\n" + stack_trace);
					}
					finally
					{
						_handling = false;
					}
				}
				break;
			case LogType.Warning:
				Add(WarningList, condition);
				break;
			default:
				Add(InfoList, condition);
				break;
		}
	}

	static void Add(List<string> list, string line)
	{
		lock (list)
		{
			list.Add(line);
			if (list.Count > MAX_LINES)
				list.RemoveRange(0, list.Count - MAX_LINES);
		}
	}

	public static void ClearLogs()
	{
		lock (ErrorList) ErrorList.Clear();
		lock (WarningList) WarningList.Clear();
		lock (InfoList) InfoList.Clear();
		ErrorCount = 0;
	}

	/// <summary>当前调用栈, 跳过 skip 层, 最多 count 层</summary>
	public static string GetFramesDesc(int skip, int count)
	{
		StackTrace st = new StackTrace(skip + 1, false);
		StringBuilder sb = new StringBuilder();
		int n = Math.Min(count, st.FrameCount);
		for (int i = 0; i < n; i++)
		{
			var m = st.GetFrame(i).GetMethod();
			if (m == null) continue;
			if (sb.Length > 0) sb.Append(" <- ");
			sb.Append(m.DeclaringType != null ? m.DeclaringType.Name : "?").Append('.').Append(m.Name);
		}
		return sb.ToString();
	}
}
