using System;
using UnityEngine;

/// <summary>
/// 启动器的版本记录, 和加载失败时的重试按钮 (画在大 loading 文字上方)
/// </summary>
public static class AppLoader
{
	public static LocalIniFile local_version_info;
	public static RemoteIniFile remote_version_info1;

	static Action _retry;

	public static bool IsShowingLoadError { get { return _retry != null; } }

	/// <summary>显示重试按钮, 点击后调用 retry</summary>
	public static void ShowLoadError(Action retry)
	{
		Log.LogError("AppLoader.ShowLoadError, msg:{0}", App.BigLoadingMessage);
		if (_retry == null)
			App.OnGUIEvent2 += DrawLoadError;
		_retry = retry;
	}

	/// <summary>去掉重试按钮, 不重试 (重新启动时)</summary>
	public static void HideLoadError()
	{
		if (_retry == null)
			return;
		_retry = null;
		App.OnGUIEvent2 -= DrawLoadError;
	}

	public static void Retry()
	{
		Action retry = _retry;
		if (retry == null)
			return;
		_retry = null;
		App.OnGUIEvent2 -= DrawLoadError;
		retry();
	}

	static void DrawLoadError()
	{
		int w = GUIScale.Scale(160);
		int h = GUIScale.Scale(44);
		Rect rect = new Rect((Screen.width - w) / 2, Screen.height - GUIScale.Scale(150), w, h);
		if (GUI.Button(rect, LocalLang.GetLang("btn_retry")))
			Retry();
	}
}
