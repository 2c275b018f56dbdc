using System;
using UnityEngine;

/// <summary>
/// 没有渠道 SDK 时使用 (编辑器, PC): IsSupported 为 false, 游戏走自己的账号登录;
/// 对话框用 OnGUI 画; 支付不可用, 任何支付查询都回答未支付.
/// </summary>
public class DefaultSdk : ISdk
{
	public static string FacebookUrl;
	public static string GDPR_Url;
	public static string DownloadAppUrl;
	public static bool isGdprDialogOkClicked;
	public static bool isGdprDialogCancelClicked;

	ISdkCallBack _callback;

	// 当前显示的对话框
	string _dlg_title;
	string _dlg_desc;
	string _dlg_ok;
	string _dlg_cancel;
	string _dlg_context;

	public bool IsSupported { get { return false; } }

	public void initSDK()
	{
		Log.LogInfo("DefaultSdk.initSDK");
	}

	public void SetModelCallback(ISdkCallBack callback)
	{
		_callback = callback;
	}

	public void Login()
	{
		Log.LogError("DefaultSdk.Login, sdk not supported");
	}

	public void ReLogin()
	{
		Login();
	}

	public void Quit(string msg, string cancel, string ok)
	{
		ShowDialog(string.Empty, msg, ok, cancel, "quit_game");
	}

	public void InitServerId(string server_id)
	{
	}

	public void CallSDKFunc(string func, params object[] args)
	{
		Log.LogInfo("DefaultSdk.CallSDKFunc, func:{0}, args:{1}", func, args == null ? 0 : args.Length);
		switch (func)
		{
			case "ShowDialog":
			case "ShowSeltenorDialog":
				// (is_cancelable, title, desc, btn_ok, btn_cancel, extra, context)
				ShowDialog(Arg(args, 1), Arg(args, 2), Arg(args, 3), Arg(args, 4), Arg(args, 6));
				break;
			case "sdk_charge":
				// 没有支付渠道: 订单不会完成, 不回调支付成功
				Log.LogError("DefaultSdk, payment not available, order stays unpaid");
				break;
			case "sdk_openurl":
				if (!string.IsNullOrEmpty(Arg(args, 0)))
					Application.OpenURL(Arg(args, 0));
				break;
		}
	}

	public string CallSDKFuncString(string func, params object[] args)
	{
		return string.Empty;
	}

	// 支付 / 订单类查询一律回答未完成
	public bool CallSDKFuncBool(string func, params object[] args)
	{
		return false;
	}

	public int CallSDKFuncInt(string func, params object[] args)
	{
		return 0;
	}

	public NetType GetNetType()
	{
		return Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork
			? NetType.mobile_nwt : NetType.wifi;
	}

	public int GetBattery()
	{
		return 100;
	}

	public byte[] getBytes(string fname)
	{
		string path = System.IO.Path.Combine(Application.streamingAssetsPath, fname);
		return System.IO.File.Exists(path) ? System.IO.File.ReadAllBytes(path) : null;
	}

	static string Arg(object[] args, int index)
	{
		if (args == null || index >= args.Length || args[index] == null)
			return string.Empty;
		return args[index].ToString();
	}

	void ShowDialog(string title, string desc, string ok, string cancel, string context)
	{
		if (_dlg_context == null)
			App.OnGUIEvent2 += DrawDialog;
		_dlg_title = title;
		_dlg_desc = desc;
		_dlg_ok = ok;
		_dlg_cancel = cancel;
		_dlg_context = context ?? string.Empty;
	}

	void DrawDialog()
	{
		int w = GUIScale.Scale(400);
		int h = GUIScale.Scale(240);
		Rect rect = new Rect((Screen.width - w) / 2, (Screen.height - h) / 2, w, h);
		GUI.Box(rect, _dlg_title);
		GUI.Label(new Rect(rect.x + 10, rect.y + GUIScale.Scale(30), w - 20, h - GUIScale.Scale(80)), _dlg_desc);
		int btn_w = GUIScale.Scale(120);
		int btn_h = GUIScale.Scale(36);
		float y = rect.yMax - btn_h - 10;
		int btn_index = -1;
		if (!string.IsNullOrEmpty(_dlg_ok) && GUI.Button(new Rect(rect.x + 10, y, btn_w, btn_h), _dlg_ok))
			btn_index = 0;
		if (!string.IsNullOrEmpty(_dlg_cancel) && GUI.Button(new Rect(rect.xMax - btn_w - 10, y, btn_w, btn_h), _dlg_cancel))
			btn_index = 1;
		if (btn_index >= 0)
			OnDialogButton(btn_index);
	}

	void OnDialogButton(int btn_index)
	{
		string context = _dlg_context;
		_dlg_context = null;
		App.OnGUIEvent2 -= DrawDialog;
		switch (context)
		{
			case "open_gdpr":
				if (btn_index == 0)
				{
					isGdprDialogOkClicked = true;
					PlayerPrefs.SetInt("GDPR", 1);
					PlayerPrefs.Save();
				}
				else
				{
					isGdprDialogCancelClicked = true;
					if (!string.IsNullOrEmpty(GDPR_Url))
						Application.OpenURL(GDPR_Url);
				}
				break;
			case "open_facebook":
				if (btn_index == 0 && !string.IsNullOrEmpty(FacebookUrl))
					Application.OpenURL(FacebookUrl);
				else
					Application.Quit();
				break;
			case "download_app":
				if (btn_index == 0 && !string.IsNullOrEmpty(DownloadAppUrl))
					Application.OpenURL(DownloadAppUrl);
				else
					Application.Quit();
				break;
			case "quit_game":
				if (btn_index == 0)
					Application.Quit();
				break;
			default:
				if (_callback != null)
					_callback.OnDialogResult(context, btn_index);
				break;
		}
	}
}
