/*
 * Drives client startup from boot to a running game plugin. StartBase runs _StartBase as a task:
 * it shows the loading screen, sends reports, prepares the cache and shared assets, shows any
 * regional notices, and then hands off to the login module. LoginGameServer is then called with
 * the chosen account and server. It posts a login form, checks the response and platform config,
 * and stores the result in model. _InitGameServer then fetches the private assets and loads,
 * creates and starts the IGamePlugin. Restart re-enters this flow at login or at the game-server
 * step. _relogin_game_server holds the retry action that error panels call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.Reflection;
using resource;

public class BaseLoaderControl : Control
{
    public BaseLoaderModel model;

    /// <summary>
    /// Set once the plugin has been started. Restart refuses every type except ChangeAccount until
    /// this is true.
    /// </summary>
    bool _is_run_plugin = false;
    bool _has_load_shaders = false;
    BaseLoader.VersionPanel _ver_panel;
    /// <summary>
    /// Created lazily and reused. Its IsRunning state stops a second game-server login from
    /// starting while one is in progress.
    /// </summary>
    Task _login_task = null;
    /// <summary>
    /// Retry closure for the latest LoginGameServer call, passed to error and maintenance panels.
    /// It is cleared once the plugin is about to start.
    /// </summary>
    Action _relogin_game_server = null;
    /// <summary>
    /// Kept across restarts, so a later _InitGameServer reuses the same instance and only calls
    /// Start again.
    /// </summary>
    IGamePlugin _plugin;

    //全局主入口点
    public void StartBase()
    {
        Task.Run(_StartBase());
    }

    /// <summary>
    /// Steps run in a fixed order, and each awaited Task.Call finishes before the next begins.
    /// Login is started only after the cache, shared assets and notices are done.
    /// </summary>
    IEnumerator _StartBase()
    {
        Log.LogInfo("_StartBase");
        PlatformInfo info = MM.game_loader.model.platform;

        BaseMM.big_loading.ShowBigLoading(LocalLang.GetLang("stat_load_start_base"));
        BaseMM.big_loading.ShowHealthGame(true); //不玩游戏防沉迷提示
        App.DrawBigLoadingEnabled = false;

        this._ver_panel = new BaseLoader.VersionPanel();
        this._ver_panel.Show();

        // report
        BaseMM.report.InitPlatformReport(info);
        BaseMM.report.ReportSystemInfo();
        BaseMM.report.ReportPhase(GamePhase.Start_Base, null);

        KLCrashReport.TryReportCrash();

        // Builds a line such as "platform:x, sys_mem:4096, gph_mem:1024" and attaches it to crash
        // reports under "base_info".
        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("platform:{0}", info.name);
        sb.AppendFormat(", sys_mem:{0}", SystemInfo.systemMemorySize);
        sb.AppendFormat(", gph_mem:{0}", SystemInfo.graphicsMemorySize);
        KLCrashReport.AddCustomInfo("base_info", sb.ToString(), true);

        BaseMM.quality.SetDefaultQuality();

        //init cache
        yield return Task.Call(BaseAppLoader.InitCache());

        //buder shares asset
        resource.FileList.SetQuality(App.config.tex_quality);
        BaseMM.report.ReportPhase(GamePhase.Init_Share_Assets, null);
        yield return Task.Call(BaseAppLoader.UpdateShareAssets("1.02"));
        // On failure the retry button re-runs StartBase from the beginning. That repeats the
        // loading screen, the reports and the cache setup.
        if (!BaseAppLoader.InitSharedAssetsOK)
        {
            BaseMM.report.ReportPhase(GamePhase.Init_Share_Assets, "error");
            AppLoader.ShowLoadError(StartBase);
            yield break;
        }

        BaseMM.big_loading.SetLoadingTitle(LocalLang.GetLang("stat_parse_share_datas"));
        yield return Task.Call(LoadDataState.WaitData("ShareAssets"));

        // The notice is shown only for area "cn", and only when the build is not Majia, the
        // channel is not "dravirix" and the isyushi flag is off.
        if ((BuilderConfig.area_id == "cn" && !BaseApp.IsMajia && BuilderConfig.ly_name != "dravirix")
            && !BaseApp.isyushi)
        {
            yield return Task.Call(_ShowBanShuNotice());
        }

        if (BaseApp.IsKorea)
        {
            yield return Task.Call(_ShowKoreanItem());
        }

        // Everything from here on runs without waiting. StartLogin starts the login module, and
        // the audio settings and role-creation preload follow straight after it.
        BaseMM.notice.initNoticeView();

        // gameplay
        this.StartLogin();
        SoundManager.LoadAudioSettings();

        BaseAppLoader.PreloadCreateRoleRes(0.1f);
    }

    /// <summary>
    /// Shows a notice panel, holds it, then waits until its hide animation has finished. This keeps
    /// _StartBase from moving on while the panel is still visible.
    /// </summary>
    IEnumerator _ShowBanShuNotice()
    {
        mygui2.MyPanel2 obj;

        // The "dravirix_ios" channel gets its own panel class. All other qualifying builds use
        // BanShuNotice.
        if (BuilderConfig.ly_name == "dravirix_ios")
        {
            obj = new BaseLoader.BanShuNoticeJaltelin();
        }
        else
        {
            obj = new BaseLoader.BanShuNotice();
        }

        obj.Show();

        // Yields 1500 to the task runner between Show and PlayHide, so the notice stays up before
        // it starts hiding.
        yield return 1500;
        
        obj.PlayHide();

        while (obj.IsShow)
        {
            yield return null; 
        }
    }

    /// <summary>
    /// Shows the Korean item panel at most once per stored preference. The stored flag counts only
    /// when App.config._use_last_loc_lang is set; otherwise the panel is shown on every start.
    /// </summary>
    IEnumerator _ShowKoreanItem()
    {
        string key = "show_korean_item";
        bool b = MyPlayerPrefs.GetBoolean(key, false);
        if (!App.config._use_last_loc_lang) b = false;

        if (!b)
        {
            BaseLoader.KoreanItemPanel panel = new BaseLoader.KoreanItemPanel();
            panel.Show();

            while (panel.IsShow)
            {
                yield return null;
            }

            // The flag is written only after the user closes the panel. Quitting while it is open
            // means it shows again next time.
            MyPlayerPrefs.SetBoolean(key, true);
        }
    }

    void StartLogin()
    {
        Log.LogGameState("StartLogin");
        BaseMM.login.Start();
    }

    /// <summary>
    /// When the SDK is supported, the SDK's own quit dialog is used and the in-game QuitGamePanel
    /// is skipped.
    /// </summary>
    public void ShowQuitGamePanel()
    {
        if (App.sdk.IsSupported)
        {
            App.sdk.Quit(LocalLang.GetLang("is_quit_game"), LocalLang.GetLang("btn_cancel"), LocalLang.GetLang("btn_ok"));
            return;
        }

        Log.LogGameState("ShowQuitGamePanel");
        BaseLoader.QuitGamePanel panel = new BaseLoader.QuitGamePanel();
        panel.Show(LocalLang.GetLang("is_quit_game"), true);
    }

    public void Restart(RestartType type, bool is_from_sdk = false)
    {
        if (!_is_run_plugin && type != RestartType.ChangeAccount)
        {
            Log.LogError("cant Restart!");
            return;
        }
        // Calls within 3000 ms of a previous call (by the CheckFreq key "Restart") are dropped, so
        // repeated triggers cause only one restart.
        if (!TimeUtils.CheckFreq("Restart", 3000))
            return; //防止多次调用

        Log.LogGameState("Restart, type:{0}, is_from_sdk:{1}", type, is_from_sdk);
        AppLoader.HideLoadError(); //重新启动, 旧的重试不再有效
        BaseMM.big_loading.ShowBigLoading(Lang.GetString("loading_check_update"));

        BaseApp.FireRestart(type, is_from_sdk);
        BaseMM.report.ReportPhase(GamePhase.Restart, "type=" + type);

        // Account or server changes go back through the full login module. Character changes and
        // reconnects skip it and log into the game server again with the region data saved in
        // model. Any other type throws.
        switch (type)
        {
            case RestartType.ChangeAccount:
            case RestartType.ChangeServer:
                BaseApp.StartPlayBackSound();
                this.StartLogin();
                break;
            case RestartType.ChangeChar:
            case RestartType.Reconnect:
                this.LoginGameServer(this.model.account_region, this.model.server_region);
                break;
            default:
                throw new Exception("未知的类型:" + type);
        }
    }

    /// <summary>
    /// The retry closure is replaced before the running check. A rejected call still changes what a
    /// later retry will log into.
    /// </summary>
    public void LoginGameServer(AccountInfoRegion account, ServerInfoRegion server)
    {
        Log.LogInfo("LoginGameServer");
        AppLoader.HideLoadError(); //新的登录, 旧的重试不再有效
        _relogin_game_server = () => LoginGameServer(account, server);
        if (_login_task == null)
            _login_task = new Task(true);

        if (_login_task.IsRunning)
        {
            Log.LogError("LoginGameServer, is running! cancel.");
            return;
        }

        _login_task.Start(_LoginGameServer(account, server));
    }

    /// <summary>
    /// Refreshes platform info if it is stale, posts the login form, and decodes the JSON into a
    /// ServerInfoProxy. It then resolves the data path and versions from the platform config. Model
    /// is written only once every check has passed, and then _InitGameServer is awaited.
    /// </summary>
    IEnumerator _LoginGameServer(AccountInfoRegion account, ServerInfoRegion server)
    {
        string s = "_LoginGameServer, account:{0}, server:{1}";
        Log.LogInfo(s, account.account, server.title);
        PlatformInfo info = MM.game_loader.model.last_platform;

        // Both times are in seconds since startup. For example, config_time 100 at time 170 gives
        // pass 70, which is over 60, so platform info and the version check are fetched again.
        float pass = Time.realtimeSinceStartup - info.config_time;
        if (pass > 60)
        {
            BaseMM.big_loading.SetLoadingTitle(LocalLang.GetLang("stat_get_platform_info"));
            yield return Task.Call(MM.game_loader.UpdatePlatform());
            // A null platform after the update means the refresh failed. Retry goes through
            // _relogin_game_server, which starts this whole login again.
            if (MM.game_loader.model.platform == null)
            {
                BaseApp.ShowLoadError(MM.game_loader.UpdatePlatformError, _relogin_game_server, null, GamePhase.None);
                yield break;
            }
            //更新版本检测
 
            yield return Task.Call(MM.game_loader.CheckVersion1());
            if (MM.game_loader.CheckVersion1Error != null)
            {
                BaseMM.big_loading.SetErrorTitle(MM.game_loader.CheckVersion1Error);
                yield break;    
            }
        }

        BaseMM.big_loading.ShowBigLoading(LocalLang.GetLang("stat_login_game"));
        BaseMM.big_loading.ShowHealthGame(true); //不玩游戏防沉迷提示
        BaseMM.report.ReportPhase(GamePhase.Login_Game_Server, null);
        ServerInfoProxy svr_proxy = null;
		string log = "login game server, svr_id:{0}, svr_title:{1}, url:{2}, ip:{3}, account:{4} id:{5}";
		Log.LogInfo(log, server.server_id, server.title, server.login_url, server.login_ip, account.account, server.id);
        BaseMM.big_loading.SetLoadingTitle(Lang.GetString("loading_login_server"));
        WWWForm form = new WWWForm();
        form.AddField("account", account.account);
        form.AddField("region_token", account.region_token);
        form.AddField("os_name", BuilderConfig.os_name);
        form.AddField("ly_name", BuilderConfig.ly_name);
        form.AddField("lang_id", BuilderConfig.lang_id);
        form.AddField("kl_unition_id", BaseMM.login.unionid);
        form.AddField("version", BuilderConfig.local_version);
        form.AddField("systemLanguage", (int)Application.systemLanguage);
        form.AddField("country", App.GetDeviceLocationId());
        form.AddField("language", App.GetDeviceLangId());
        form.AddField("server_id", server.server_id);
        form.AddField("login_url", server.login_url);
        form.AddField("device_name", SystemInfo.deviceName);
        form.AddField("device_model", SystemInfo.deviceModel);
        form.AddField("pack_name", BuilderConfig.app_id_prefix);
        form.AddField("screen_width", Screen.width);
        form.AddField("screen_height", Screen.height);
        form.AddField("screen_dpi", Screen.dpi.ToString());

        Log.LogInfo("login url:{0}", server.login_url);
        // Posts the form to login_url, also passing login_ip, and polls every frame until the
        // request finishes.
        WWWLoaderEx www = new WWWLoaderEx(server.login_url, server.login_ip, form);
        while (!www.IsDone)
        {
            yield return null;
        }

        if (www.HasError)
        {
            string err = string.Format("login game server({0}) failed!", server.title);
            BaseApp.ShowLoadError(err, _relogin_game_server, www, GamePhase.Login_Game_Server);
            yield break;
        }

        try
        {
            Hashtable hash = MiniJSON.JsonDecode(www.Text) as Hashtable;
            //cn的pid必须为0,针对不规范的测试服设置
            if (BuilderConfig.area_id == "cn" || BuilderConfig.area_id == "cn2" || BuilderConfig.area_id == "cn3")
            {
                 // Forces pid to 0 for any cn area before conversion, whatever the server sent.
                 hash["pid"] = 0;
            }

            Log.LogInfo("login resp length:{0}", (www.Text ?? "").Length);
            ServerInfoProxy info2 = svr_proxy = ConvertUtils.ChangeType4Hashtable<ServerInfoProxy>(hash);

            // Error 404 is treated as server maintenance and shows the maintenance panel with the
            // retry action. A decode or conversion exception falls through to the generic load
            // error in the catch below.
            if (info2.err_id == 404)
            {
                NetworkStatusPanel.ShowMaintain(info2.err_msg, _relogin_game_server);
                yield break;
            }

        }
        catch (Exception ex)
        {
            string err = string.Format("login gs failed!, err:{0}, text:{1}", ex.Message, www.Text);
            BaseApp.ShowLoadError(err, _relogin_game_server, null, GamePhase.Login_Game_Server);
            yield break;
        }

        // Any other non-zero err_id puts the server's message in the loading title and offers a
        // retry.
        if (svr_proxy.err_id != 0)
        {
            BaseMM.big_loading.SetLoadingTitle(svr_proxy.err_msg);
            AppLoader.ShowLoadError(this._relogin_game_server);
            BaseMM.report.ReportPhase(GamePhase.Login_Game_Server, "err4:"+svr_proxy.err_msg);
            yield break;
        }

        Log.LogInfo("_LoginGameServer, ok, server_proxy:{0}", svr_proxy);

        if (App.sdk.IsSupported)
        {
            App.sdk.InitServerId(svr_proxy.voucher_aid.ToString());
        }

        //平台配置版本检查
        Dictionary<string, string> cfg = MM.game_loader.model.platform.config;
        // ParseConfig fills data_path, code_ver and res_ver on the proxy from the platform config
        // entry chosen by config_aid. On failure only an error title is shown, with no retry
        // action.
        if (!BaseApp.ParseConfig(cfg, svr_proxy.config_aid, out svr_proxy.data_path, out svr_proxy.code_ver, out svr_proxy.res_ver))
        {
            string err = string.Format("parse version config failed!, cfg_aid:{0}, path:{1}, code_ver:{2}, res_ver:{3}",
                svr_proxy.config_aid, svr_proxy.data_path, svr_proxy.code_ver, svr_proxy.res_ver);
            BaseMM.big_loading.SetErrorTitle(err);
            yield break;
        }

        Log.LogInfo("ParseConfig, cfg_aid:{0}, version:{1}, data_path:{2}", svr_proxy.config_aid,
            svr_proxy.code_ver, svr_proxy.data_path);
        // A server whose data path differs from the one already loaded in this session cannot be
        // switched to in place. The user is asked to quit and relaunch, and model keeps the old
        // server.
        if (this.model.server_proxy != null && this.model.server_proxy.data_path != svr_proxy.data_path)
        {
            this.ShowNeedRestart();
            yield break;
        }

        //init
        this.model.account_region = account;
        this.model.server_region = server;
        this.model.server_proxy = svr_proxy;

        KLCrashReport.AddCustomInfo("server", string.Format("{0}({1}){2}", server.server_id, server.title, server.id), true);

        yield return Task.Call(this._InitGameServer());
    }

    /// <summary>
    /// Uses the server_proxy saved by _LoginGameServer. It must run only after that method has
    /// stored a proxy in model.
    /// </summary>
    IEnumerator _InitGameServer()
    {
        Log.LogGameState("_InitGameServer");
        ServerInfoProxy svr_proxy = this.model.server_proxy;

        //init private assets
        BaseMM.report.ReportPhase(GamePhase.Init_Private_Assets, null);
        yield return Task.Call(BaseAppLoader.UpdatePrivateAssets(svr_proxy.data_path, svr_proxy.res_ver));
        if (!BaseAppLoader.InitPrivateAssetsOK)
        {
            // BaseAppLoader decides whether the failure needs a full relaunch. Otherwise the user
            // can retry the game-server login.
            if (BaseAppLoader.IsNeedRestart)
            {
                BaseMM.report.ReportPhase(GamePhase.Init_Private_Assets, "err1");
                this.ShowNeedRestart();
            }
            else
            {
                BaseMM.report.ReportPhase(GamePhase.Init_Private_Assets, "err2");
                AppLoader.ShowLoadError(this._relogin_game_server);
            }

            yield break;
        }

        //结束播放背景音乐
        BaseApp.CancelLoadBackShound();

        //load plugin
        bool is_run_ok = false;
        FileInfo finfo = null;
        // Runs when this task is left. If the plugin never started and it came from a download,
        // that cached file is invalidated so the next attempt downloads it again. Editor and
        // profile loads leave finfo null and are never invalidated.
        Task.SetLeave(delegate ()
        {
            if (!is_run_ok && finfo != null)
            {
                CacheManager.InvalidCache(finfo);
            }
        });

        if (this._plugin == null)
        {
            string s = Lang.GetString("loading_start_plugin");
            BaseMM.big_loading.SetLoadingTitle(s + " 1");
            string plugin_type_name = "GamePlugins.PluginMain";
            // Type.GetType finds the plugin type if it is already available in a loaded assembly.
            // In that case no DLL is read or downloaded.
            Type plugin_type = Type.GetType(plugin_type_name);
            BaseMM.report.ReportPhase(GamePhase.Load_Plugin, null);

            if (plugin_type == null)
            {
                string www_resname = "GamePlugins.gz";
                string dll_name = "GamePlugins.dll";
                string mdb_name = dll_name + ".mdb";
                DataFile df = new DataFile();
                bool flag = false;
                byte[] bytes;

                //1) editor debug
                if (Application.isEditor && App.config._use_local_dll_plugin && System.IO.File.Exists(dll_name))
                {
                    Log.LogGameState("load editor dll: {0}", dll_name);
                    bytes = System.IO.File.ReadAllBytes(dll_name);
                    df.AddData(dll_name, bytes);
                    if (System.IO.File.Exists(mdb_name))
                    {
                        Log.LogGameState("load editor symbol: {0}", mdb_name);
                        bytes = System.IO.File.ReadAllBytes(mdb_name);
                        df.AddData(mdb_name, bytes);
                    }
                    flag = true;
                }

                //2) editor profile
                if (!flag && Profiler.enabled)
                {
                    string dll_path = System.IO.Path.Combine(App.GetLocalSavePath(null), dll_name);
                    if (System.IO.File.Exists(dll_path))
                    {
                        Log.LogGameState("load local-profile dll: {0}", dll_path);
                        bytes = System.IO.File.ReadAllBytes(dll_path);
                        df.AddData(dll_name, bytes);
                        flag = true;
                    }
                }

                //3) web
                if (!flag)
                {
                    DownloadItem item = DownloadManager.GetDownload(www_resname, true);
                    finfo = item.info;
                    Log.LogGameState("load www dat:{0}", item.RelPathname);

                    while (!item.IsDone)
                    {
                        yield return null;
                    }

                    if (item.HasError)
                    {
                        BaseMM.big_loading.SetErrorTitle("Cant load plugin, info:" + (finfo != null ? finfo.VersionInfo : "lost") + ", error: " + item.Error);
                        yield break;
                    }

                    BaseMM.big_loading.SetLoadingTitle(s + " 2");
                    try
                    {
                        bytes = (item as DownloadItem).Bytes;
                        // The download holds compressed bytes. It is decompressed before being
                        // stored under the DLL name, so step 4 reads every source the same way.
                        bytes = ZipUtils.Decompress2(bytes);
                        df.AddData(dll_name, bytes);
                        flag = true;
                        BaseMM.big_loading.SetLoadingTitle(s + " 3");
                    }
                    catch
                    {
                        BaseMM.big_loading.SetErrorTitle("cant unzip plugin:" + plugin_type_name);
                        yield break;
                    }
                }

                //4) load library
                Assembly assembly = null;

                try
                {
                    Log.LogGameState("load assembly");
                    byte[] data1 = df.GetData2(dll_name);
                    byte[] data2 = df.GetData2(mdb_name);
                    // Loads the plugin assembly from memory, passing the symbol bytes as the
                    // second argument, and then looks up the entry type in it.
                    assembly = Assembly.Load(data1, data2);
                    plugin_type = assembly.GetType(plugin_type_name);
                    BaseMM.big_loading.SetLoadingTitle(s + " 4");
                }
                catch
                {
                    BaseMM.big_loading.SetErrorTitle("cant load plugin1:" + plugin_type_name);
                    yield break;
                }
            }

            if (plugin_type == null)
            {
                BaseMM.big_loading.SetErrorTitle("cant load plugin2:" + plugin_type_name);
                yield break;
            }

            try
            {
                // The as-cast yields null if the type does not implement IGamePlugin. Creation
                // errors show their own message.
                this._plugin = Activator.CreateInstance(plugin_type) as IGamePlugin;
                BaseMM.big_loading.SetLoadingTitle(s + " 5");
            }
            catch
            {
                BaseMM.big_loading.SetErrorTitle("cant create plugin:" + plugin_type_name);
                yield break;
            }
        }

        // Both are set before Start is called, so Restart is allowed and the old retry closure is
        // dropped even if Start throws.
        this._is_run_plugin = true;
        this._relogin_game_server = null;

        try
        {
            this._plugin.Start();
        }
        catch
        {
            BaseMM.big_loading.SetErrorTitle("cant run plugin");
            yield break;
        }

        // Set last so the leave handler keeps the downloaded plugin in the cache only when Start
        // returned normally.
        is_run_ok = true;
    }

    /// <summary>
    /// Shows QuitGamePanel with the relogin message and false as its second argument. It is used
    /// when the data path changes or asset loading reports that a restart is needed.
    /// </summary>
    private void ShowNeedRestart()
    {
        Log.LogGameState("ShowNeedRestart");
        BaseLoader.QuitGamePanel panel = new BaseLoader.QuitGamePanel();
        panel.Show(LocalLang.GetLang("quit_game_relogin"), false);
    }
}
