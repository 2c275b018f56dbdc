/*
 * Runs the login flow: it picks a login route from build settings, SDK state and restart type,
 * shows the matching panels, and after a successful login checks an activation code before the
 * player can enter a server. The constructor subscribes to the model's LoginSuccessEvent, so
 * OnLoginSucceeded and the activation check run whenever the model reports a login. Start builds
 * the URL argument string, then starts a task that fetches server info. Panels are kept in fields
 * and passed by ref to ShowPanel, so each panel object is reused across calls. EnterGame saves the
 * chosen server and hands the account and server to the base loader.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoginControl : Control
{
	/// <summary>
	/// Shared login state: account_info, cur_server and notice_info are read throughout, and
	/// account_info is cleared when a JP account change begins.
	/// </summary>
	public LoginModel model;

	private LoginPanel3 _login_panel;

	private LoginEnterPanel m_enterpanel;

	private SelectServerPanel m_serverPanel;

	private SelectQQPanel m_selectqqpanel;

	private SelectJpPanel m_selectjppanel;

	private LoginInheritPanel m_inherpanel;

	private LoginGetcodePanel m_getcodePanel;

	private LoginRulePanel m_rulepanel;
	
	private LoginNoticePanel m_noticepanel;

	/// <summary>
	/// Reused across logins; it is stopped when the platform has no activation URL.
	/// </summary>
	private Task _task_jhm;

	/// <summary>
	/// Created once; Start does not restart it while it is running, so repeated Start calls launch
	/// only one server-info fetch.
	/// </summary>
	private Task m_servertask = null;

	/// <summary>
	/// Stays "0" until InitUnionid runs.
	/// </summary>
	public string unionid = "0";
	
	public string urlargs = "";

	public LoginControl()
	{
		model.LoginSuccessEvent += OnLoginSucceeded;
	}

	/// <summary>
	/// The notice is skipped when the saved tick count under "loginnotice" plus the notice time
	/// falls on today's local date; for notice time 1700 the key is "loginnotice1700". When
	/// skipped, callback runs at once; otherwise the panel receives it.
	/// </summary>
	public void ShowNoticePanel(System.Action callback)
	{
		Log.LogInfo("ShowNoticePanel");
		if (model.notice_info == null || model.notice_info.time == 0)
		{
			Log.LogInfo("notice_info is null");
			callback();
			return;
		}
		long num = MyPlayerPrefs.GetLong("loginnotice" + model.notice_info.time, 0L);
		if (num > 0)
		{
			Log.LogInfo("lasttime:{0}", num);
			DateTime dateTime = new DateTime(num);
			DateTime now = DateTime.Now;
			// A record from yesterday fails this test, so the panel shows again.
			if (dateTime.Year == now.Year && dateTime.Month == now.Month && dateTime.Day == now.Day)
			{
				Log.LogInfo("same day");
				callback();
				return;
			}
		}
		if (m_noticepanel == null)
		{
			m_noticepanel = new LoginNoticePanel();
		}
		// Replaced on every call, so only the latest caller is resumed.
		m_noticepanel.callback = callback;
		ShowPanel(ref m_noticepanel, true);
	}

	public void InitUnionid()
	{
		// ly_id is read by reflection with an empty-string default; Android builds on the kl
		// channel with SDK support take the id from the SDK instead.
		unionid = ReflectionUtils2.GetStaticField<string>(typeof(BuilderConfig), "ly_id", "");
		if (App.sdk.IsSupported && BuilderConfig.os_name == "android" && BuilderConfig.ly_name == "kl")
		{
			unionid = App.sdk.CallSDKFuncString("getKunlunUnionId");
		}
		urlargs = string.Format("ly_name={0}&os_name={1}&kl_unition_id={2}&version={3}&pack_name={4}", BuilderConfig.ly_name, BuilderConfig.os_name, unionid, BuilderConfig.local_version, BuilderConfig.app_id_prefix);
	}

	public void ShowSelectServer(bool flag = true)
	{
		if (model.account_info == null)
		{
			Log.LogInfo("account is null");
			ShowLogin();
			return;
		}
		// Loads role and server config for this account before the server panel shows; with no
		// account, it falls back to login.
		model.LoadRoleServerConf(model.account_info.pid);
		ShowPanel(ref m_serverPanel, flag);
	}

	public void ShowInheritPanel()
	{
		ShowPanel(ref m_inherpanel);
	}

	public void ShowRulePanel()
	{
		ShowPanel(ref m_rulepanel);
	}

	public void ShowGetcodePanel()
	{
		ShowPanel(ref m_getcodePanel);
	}

	/// <summary>
	/// ShowLogin passes 1 for a fresh login and 2 when changing an account that already exists.
	/// </summary>
	public void ShowQQselectPanel(int logintype)
	{
		if (m_selectqqpanel == null) {
			m_selectqqpanel = new SelectQQPanel();
		}
		m_selectqqpanel.logintype = logintype;
		ShowPanel(ref m_selectqqpanel);
	}

	public void ShowJPselectPanel()
	{
		if (m_selectjppanel == null)
		{
			m_selectjppanel = new SelectJpPanel();
		}
		ShowPanel(ref m_selectjppanel);
	}

	public void Start()
	{
		// Runs first so urlargs is ready before anything else uses it.
		InitUnionid();
		Log.LogGameState("LoginControl.Start");
		if (m_servertask == null)
		{
			m_servertask = new Task(true);
		}
		if (!m_servertask.IsRunning)
		{
			m_servertask.Start(model.GetServerinfo());
		}
	}

	public void ShowLogin()
	{
		// The cn1 language always uses the in-game login panel, ignoring the SDK.
		if (BuilderConfig.lang_id == "cn1")
		{
			ShowPanel(ref _login_panel);
			return;
		}
		if (App.sdk.IsSupported)
		{
			App.sdk.SetModelCallback(BaseMM.sdk);
			// An SDK login is already under way, so nothing more is shown.
			if (BaseApp.is_from_sdk && BaseMM.sdk.isSdkLogin)
			{
				return;
			}
			if (BaseApp.restart_type == RestartType.ChangeAccount)
			{
				if (model.account_info == null)
				{
					if (BuilderConfig.ly_name == "qq")
					{
						ShowQQselectPanel(1);
					}
					else if (BaseApp.IsJP)
					{
						ShowNoticePanel(delegate
						{
							jplogin(RestartType.None);
						});
					}
					else
					{
						App.sdk.Login();
					}
				}
				else if (BuilderConfig.ly_name == "qq")
				{
					ShowQQselectPanel(2);
				}
				else if (BaseApp.IsJP)
				{
					jplogin(RestartType.ChangeAccount);
				}
				else
				{
					App.sdk.ReLogin();
				}
			}
			else if (BuilderConfig.ly_name == "qq")
			{
				ShowQQselectPanel(1);
			}
			else if (BaseApp.IsJP)
			{
				jplogin(RestartType.None);
			}
			else
			{
				App.sdk.Login();
			}
		}
		else if (BaseApp.IsJP)
		{
			ShowNoticePanel(delegate
			{
				ShowPanel(ref _login_panel);
			});
		}
		else
		{
			ShowPanel(ref _login_panel);
		}
	}

	public void jplogin(RestartType logintype)
	{
		// Builds whose vercode is below this value use the SDK's autologin and skip the JP select
		// panel.
		if (BuilderConfig.vercode < 1559628135)
		{
			App.sdk.CallSDKFunc("autologin");
			return;
		}
		if (logintype == RestartType.ChangeAccount)
		{
			// On account change, the old account is cleared and the SDK logged out before the
			// selection panel appears.
			model.account_info = null;
			App.sdk.CallSDKFunc("logout");
		}
		ShowJPselectPanel();
	}

	public void ShowEnterPanel(bool flag = true)
	{
		BaseMM.report.ReportPhase(GamePhase.Show_Enter_Panel);
		ShowPanel(ref m_enterpanel, flag);
	}

	private void OnLoginSucceeded()
	{
		HidePanels(_login_panel);
		// The false flag hides the inherit and JP select panels left open during login.
		ShowPanel(ref m_inherpanel, false);
		ShowPanel(ref m_selectjppanel, false);
		CheckJiHuoMa();
	}

	public void EnterGame()
	{
		// The server is saved before the account check, so the choice survives a fallback to
		// login.
		model.SaveLastServer(model.cur_server.server_id);
		if (model.account_info == null)
		{
			Log.LogInfo("account is null");
			ShowLogin();
			return;
		}
		Log.LogInfo("account is ok");
		if (BuilderConfig.os_name == "ios" || BaseApp.config.area_world_test)
		{
			BaseMM.report.ReportUserInfo();
		}
		BaseMM.base_loader.LoginGameServer(BaseMM.login.model.account_info, model.cur_server);
	}

	public static IEnumerator LoadTexture(string name, GameObject parentGo)
	{
		string url = "file://" + Application.persistentDataPath + "/" + name;
		if (BuilderConfig.os_name == "android" && BuilderConfig.vercode > 1566322620)
		{
			url = "file://" + name;
		}
		Log.LogInfo("path name:{0}", url);
		using (WWW w = new WWW(url))
		{
			yield return w;
			if (w.error != null)
			{
				Log.LogError("load texture error:{0}", w.error);
			}
			else if (w.isDone)
			{
				// The texture goes to the RawImage on the child named "code".
				parentGo.FindChild("code", false, true).GetComponent<RawImage>().texture = w.texture;
			}
		}
	}

	private void CheckJiHuoMa()
	{
		string text = ReflectionUtils2.GetFieldValue(MM.game_loader.model.platform, "active_url") as string;
		string get_url = ReflectionUtils2.GetFieldValue(MM.game_loader.model.platform, "get_actcode_url") as string;
		// No activation URL means no check; any running check is stopped.
		if (string.IsNullOrEmpty(text))
		{
			if (_task_jhm != null)
			{
				_task_jhm.Stop();
			}
		}
		else
		{
			if (_task_jhm == null)
			{
				_task_jhm = new Task(true);
			}
			_task_jhm.Start(_CheckJiHuoMa(text, get_url));
		}
	}

	/// <summary>
	/// First polls with an empty code; a network error yields 5000 and retries. Once err_id is 0,
	/// no dialog appears; otherwise a dialog loop reads the clicked button every frame until a code
	/// passes.
	/// </summary>
	private IEnumerator _CheckJiHuoMa(string verify_url, string get_url)
	{
		AccountInfoRegion account_info = model.account_info;
		Log.LogInfo("_CheckJiHuoMa, account:{0}, verify_url:{1}, get_url:{2}", account_info.account, verify_url, get_url);
		string url;
		while (true)
		{
			url = FormatUrl_jhm(verify_url, account_info.account, "");
			WWWLoaderEx loader = new WWWLoaderEx(url);
			while (!loader.IsDone)
			{
				yield return null;
			}
			if (loader.HasError)
			{
				yield return 5000;
				continue;
			}
			Log.LogInfo("status:{0}", loader.Text);
			Hashtable ht = MiniJSON.JsonDecode(loader.Text) as Hashtable;
			int errid = HashtableUtils.GetInt(ht, "err_id");
			if (errid == 0)
			{
				if (App.is_test_169) BaseMM.notice.ShowTip("激活码检测OK(仅169弹该消息)", false, false);
				break;
			}
			BaseMessagePanel dlg = new BaseMessagePanel
			{
				title = "账号激活",
				content = "请输入您的激活码:",
				has_input = true,
				btn2 = "确定",
				auto_close = false,
				hide_when_leave_scene = false
			};
			if (UnityEngine.Application.isEditor)
			{
				dlg.has_close = true;
			}
			if (!string.IsNullOrEmpty(get_url))
			{
				// The "get" button is added only when a fetch URL exists, so button 1 can open it.
				dlg.btn1 = "获取";
			}
			dlg.Show();
			Task.SetLeave(dlg.PlayHide);
			while (true)
			{
				int result = dlg.result_btn_idx;
				if (result == 1)
				{
					UnityEngine.Application.OpenURL(get_url);
				}
				else if (result == 2)
				{
					string jhm = dlg.result_input_text;
					// Empty input is ignored and the dialog stays open.
					if (!string.IsNullOrEmpty(jhm))
					{
						string verify_url2 = FormatUrl_jhm(verify_url, account_info.account, jhm);
						WWWLoaderEx loader2 = new WWWLoaderEx(verify_url2);
						while (!loader2.IsDone)
						{
							yield return null;
						}
						if (loader2.HasError)
						{
							BaseApp.ShowLoadError("网络错误, 请重试", null, loader2);
						}
						else
						{
							Log.LogInfo("status:{0}", loader2.Text);
							Hashtable ht2 = MiniJSON.JsonDecode(loader2.Text) as Hashtable;
							int errid2 = HashtableUtils.GetInt(ht2, "err_id");
							if (errid2 == 0)
							{
								BaseMM.notice.ShowTip("激活码检测通过");
								yield break;
							}
							string errmsg = HashtableUtils.GetString(ht2, "err_msg");
							BaseMM.notice.ShowTip(errmsg);
						}
					}
				}
				// Reset so the same click is not handled again on the next frame.
				dlg.result_btn_idx = 0;
				yield return null;
			}
		}
	}

	/// <summary>
	/// For url V, account a1 and an empty code, this gives V?account=a1&amp;code=&amp;os_name=…
	/// with the build's channel and version appended.
	/// </summary>
	private static string FormatUrl_jhm(string url, string account, string code)
	{
		return string.Format("{0}?account={1}&code={2}&os_name={3}&ly_name={4}&version={5}", url, account, code, BuilderConfig.os_name, BuilderConfig.ly_name, BuilderConfig.local_version);
	}
}
