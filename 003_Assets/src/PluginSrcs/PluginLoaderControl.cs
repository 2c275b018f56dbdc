/*
 * Drives a plugin's startup and login lifecycle as a chain of coroutines run through Task.
 * StartPlugin runs _StartPlugin, which initialises app-wide data once and then connects through
 * ConnectToServer, whose callback OnConnectToServer opens role selection; EnterGame later waits
 * for data files and sends the login. The _has_restart flag, set by OnRestart, is rechecked after
 * each wait so that a restart midway abandons the flow, and model.state gates which steps may run.
 * Relogin logs out, waits briefly and asks the base loader to restart, while a background download
 * and a resource-update panel are managed alongside.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

internal class PluginLoaderControl : Control
{
	public PluginLoaderModel model;

	private bool _has_init_app;   // 是否已调用了初始化
	private bool _has_restart;     // 是否已经重启

	private bool _is_connected;     // 是否已经连接过服务器

	private Task _back_download;   // 是否后台下载

	private Task _pvupdate_task;      // 更新资源任务

	PVLoadPanel2 _pv_load_panel;


	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public void StartPlugin()
	{
		// Proceeds only while _is_connected is false; OnRestart clears it, so after a restart
		// StartPlugin can run again.
		if (true && !_is_connected)		
		{			
			BaseAppLoader.event_pv_updateres += OnPvUpdateRes;

			Task.Run(_StartPlugin());
		}		
		else
		{
			Log.LogError("开始插件失败：" + "网络还没连接好");
		}
	}



	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	private void OnPvUpdateRes(int pv,bool cancel_able)
	{
		// 正在更新时不重复启动
		if(null == _pvupdate_task || !_pvupdate_task.IsRunning)
		{
			// A new Task is created for each update, and while the previous one is still running
			// further events are ignored.
			_pvupdate_task = new Task(true);
			_pvupdate_task.Start(
				pv_UpdateRes(pv,cancel_able)
			);
		}
	}



	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public IEnumerator pv_UpdateRes(int pv, bool cancelable)
	{
		// The lambda resets BaseAppLoader.is_pv_updateres to false; it is handed to Task.SetLeave
		// rather than run here.
		Task.SetLeave(() =>
		{
			BaseAppLoader.is_pv_updateres = false;
		});

		// The panel is created lazily and kept in _pv_load_panel, so later updates reuse the same
		// instance.
		PVLoadPanel2 load_panel = _pv_load_panel;
		if (load_panel == null)
		{
			_pv_load_panel = load_panel = new PVLoadPanel2();
		}

		// If the panel is already showing, its want_pv and cancelable are left unchanged and this
		// coroutine only waits on it.
		if (!load_panel.IsShow)
		{
			load_panel.want_pv = pv;
			load_panel.cancelable = cancelable;

			load_panel.Show();
		}

		// The coroutine ends only once the panel hides, so _pvupdate_task stays running and blocks
		// new updates until then.
		while (load_panel.IsShow)
		{
			yield return 100;
		}
	}




	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	private void OnSdkLoginOut()
	{
		// An SDK logout before the plugin has started (state None) is ignored; otherwise it
		// triggers an account-change relogin without a prompt.
		if (model.state != PluginState.None)
		{
			Relogin(
				change_account: true,
				alert: false,
				is_from_sdk:true
			);
		}
	}
	

	
	// 系统会重启
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public override void OnRestart() // override
	{		
		// Setting _has_restart lets coroutines in flight notice the restart at their next check,
		// and resetting state to None makes OnSdkLoginOut ignore logouts.
		_has_restart = true;

		_is_connected = false;

		model.state = PluginState.None;

		// 停止下载
		if(_back_download != null)		
		{
			_back_download.Stop();
			_back_download = null;
		}
	}
	
	// 服务器通讯建立后
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public override void OnPostFirstEnterScene() // override
	{
		// The background download happens only in preview builds.
		if (!BaseApp.IsPreview)
		{
			return;
		}

		bool skip_back_download = false;
		// Example: a level 12 character starts the download, while level 13 or higher, or no
		// character at all, skips it.
		entity.Character ch = PluginMM.role.model.role;
		if (ch != null)
		{
			skip_back_download = ch.level >= 13;
		}
		else
		{			
			skip_back_download = true;
		}

		if (skip_back_download)
		{
			return;
		}

		Log.LogError("p1");

		// An existing Task is reused and started again with the check for the current preview
		// version.
		if (_back_download == null)
		{
			_back_download = new Task(true);
		}
		_back_download.Start(BaseAppLoader._CheckBackDownload(PluginAppLoader.GetPreviewVersion()));
	}

	// 停止后台下载
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public void StopBackDownload()
	{
		if (_back_download != null)
		{
			_back_download.Stop();
			_back_download = null;
		}
	}

	
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	private IEnumerator _StartPlugin()
	{
		Log.LogGameState("开始插件");
		// Reset on every start, so only a restart occurring after this point aborts the flow.
		_has_restart = false;
		BaseAppLoader.use_new_panel = true;

		// 只初始化一次
		if (!_has_init_app)
		{
			_has_init_app = true;
			BaseMM.report.ReportPhase(GamePhase.InitApp);
			PluginApp.Init();
			BaseMM.sdk.OnLoginOutEvent += OnSdkLoginOut;

			entity.DataEncoder.KEY = WWWLoaderEx.GetRandowVersion();
			// SCALE falls in [1, 10): with timeSinceLevelLoad = 20.5, 20.5 % 9 = 2.5 gives 3.5.
			entity.DataEncoder.SCALE = 1f + Time.timeSinceLevelLoad % 9f;
			entity.DataEncoder.UKEY = (uint)WWWLoaderEx.GetRandowVersion();

			BaseMM.big_loading.ShowBigLoading(Lang.GetString("wait_enter_game"));
			// FireOnAppInit is awaited, whereas LoadPluginDatas below runs without waiting;
			// _EnterGame later waits separately on the plugin_cr and plugin_en data states.
			yield return Task.Call(PluginMM.FireOnAppInit());

			Task.Run(PluginAppLoader.LoadPluginDatas());

			// A restart during the awaited init abandons startup before connecting.
			if (_has_restart)
			{
				Log.LogGameState("已经重启");
				BaseMM.big_loading.HideBigLoading();
				yield break;
			}
		}

		// StartPlugin is the state _EnterGame requires before it will proceed.
		model.state = PluginState.StartPlugin;
		model.login_ch = null;
		ConnectToServer();
	}

	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	private void ConnectToServer()
	{
		Log.LogGameState("准备连服");
		ServerInfoProxy serverinfo = BaseMM.base_loader.model.server_proxy;
		PluginMM.network.ConnectServer(serverinfo, OnConnectToServer);
	}

	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	private void OnConnectToServer()
	{
		_is_connected = true;
		Log.LogGameState("网络连上");

		// If OnRestart ran while connecting, role selection and server-time sync are not started.
		if (!_has_restart)
		{
			BaseAppLoader.StopLoadCreateRoleRes();

			// 进入选角色
			PluginMM.select_role.Start();

			PluginMM.timer.StartSyncServerTime();
		}
		else
		{
			Log.LogGameState("已经重启");
		}
	}

	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public void EnterGame(long gcid, int scene_id)
	{
		Task.Run( _EnterGame( gcid, scene_id) );
	}

	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	private IEnumerator _EnterGame(long gcid,int scene_id)
	{
		// Because this method sets state to EnterGame, a second call while the first is in
		// progress fails this check and shows a tip.
		if (model.state != PluginState.StartPlugin)
		{
			BaseMM.notice.ShowTip(Lang.GetString("download_fail"), false, false);
			Log.LogError("出错了 state:{0},gcid：{1}", model.state, gcid);
			yield break;
		}

		// 被踢了
		if (_has_restart)
		{
			Log.LogGameState("已经重启");
			yield break;
		}

		model.state = PluginState.EnterGame;
		Log.LogInfo("进入游戏 gcid:{0},scene_id:{1}", gcid, scene_id);

		if (BaseApp.IsPreview)
		{
			// Preview only: waits frame by frame until role selection has its list, then looks up
			// the chosen character; at level 15 or higher, a resource update is awaited before
			// entering.
			while( 
				PluginMM.select_role.model.role_list == null
			)
			{
				yield return null;		
			}

			entity.CharacterListBase info = PluginMM.select_role.model.role_list.Find(x=> x.gcid == gcid );
			if(info != null && info.level >= 15)
			{
				// 更新资源
				yield return Task.Call(
						BaseAppLoader.pv_UpdateRes(0,false)
					);
			}
		}

		// 加载数据文件
		if (!LoadDataState.IsLoaded("plugin_cr"))
		{
			BaseMM.big_loading.ShowBigLoading(Lang.GetString("wait_data_find_log_window"));
			yield return Task.Call(LoadDataState.WaitData("plugin_cr"));
		}

		if (!LoadDataState.IsLoaded("plugin_en"))
		{
			BaseMM.big_loading.ShowBigLoading(Lang.GetString("wait_data"));
			yield return Task.Call(LoadDataState.WaitData("plugin_en"));
		}

		// Rechecked because the data waits above can span a restart.
		if (_has_restart)
		{
			Log.LogGameState("已经重启");
			BaseMM.big_loading.HideBigLoading();
			yield break;
		}

		// Runs only after both data states are loaded.
		DB.PostLoad_CreateRole();
		DB.PostLoad_EnterGame();

		// Scene 0 gets the create-role loading title.
		if (scene_id == 0)
		{
			BaseMM.big_loading.SetLoadingTitle(Lang.GetString("loading_create_role"));
		}

		Log.LogGameState("发送进入游戏 gcid:{0},scene_id:{1}", gcid, scene_id);
		model.SendLogin(gcid,scene_id);

		PluginMM.player_action.LogDllVersion();
		BaseMM.report.InitGameReport(BaseMM.base_loader.model.server_region, gcid);
		BaseMM.report.ReportPhase(GamePhase.StartLoadScene);

		// 启动控制面板
		if (
			!UnityEngine.Application.isEditor &&
			UnityEngine.Profiler.enabled
		)
		{
			PluginMM.gmt.ShowControlPanel(true);
		}
	}
	

	#region 进入游戏相关的检测工作
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public bool CheckEnterScene(int scene_id)
	{
		// 已有登录角色
		if (model.login_ch != null)
		{
			return (true);
		}

		// 创角检查
		long gcid = PluginMM.create_role.model.created_gcid;
		Assert.AssertTrue(gcid != 0);
		EnterGame(gcid, scene_id);

		return false;
	}
	#endregion
	
	
	// 重启
	//  关闭游戏并重启
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public void Relogin(bool change_account, bool alert,bool is_from_sdk , Action on_click_ok = null)
	{		
		string content = change_account ? Lang.GetString("relogin_change") : Lang.GetString("quit_game");

		Action update = null;
		// With no on_click_ok, confirming the dialog calls Relogin again with alert false, so the
		// logout path runs; with one, confirming runs only that callback and no logout follows.
		update = () => 
		{
			if(on_click_ok == null)
			{				
				Relogin(change_account, false, is_from_sdk, null);
			}
			else
			{
				on_click_ok();
			}
		};

		// 要弹窗 
		if (alert)
		{
			CommonMessagePanel.ShowYesNo(null, content, update, null, "");
		}
		else
		{
			// Without a dialog, on_click_ok is invoked first, then the logout-and-restart
			// coroutine starts.
			if (on_click_ok != null)
			{
				on_click_ok();
			}
			Task.Run(_Relogin(change_account, is_from_sdk));
		}
	}

	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	private IEnumerator _Relogin(bool change_account,bool is_from_sdk)
	{
		mygui2.MyPanel2 simple_alert = SimpleAlert.Show(Lang.GetString("connectting_wait"));

		// 处理也只会等待一定时间
		float stop_wait_time = Time.unscaledTime + 3.0f;

		model.SendLogout();

		// 几秒钟后，会强行退出
		while (!model.logout_ok && Time.unscaledTime < stop_wait_time)
		{
			yield return null;
		}

		// Reached when logout_ok is set or, starting for example from unscaledTime 10.0, once 13.0
		// passes; unscaled time keeps the limit independent of Time.timeScale.
		simple_alert.Hide();

		// change_account selects a Relogin restart; otherwise the restart is of type Exit.
		RestartType type=change_account?RestartType.Relogin:RestartType.Exit;
		BaseMM.base_loader.Restart(type,is_from_sdk);
	}
}
