/*
 * Bootstraps and drives app-wide services through static state and the host App's events. Init
 * starts subsystems in a fixed order, subscribes to App's frame and lifecycle events, pushes
 * BaseConfig values into the subsystems, and seeds the focus and pause state. On each frame,
 * OnUpdate schedules garbage collection, advances time, saves prefs, runs one-shot callbacks,
 * handles the Escape key and re-syncs the config. The GC schedule, focus and pause timestamps,
 * restart type and error-dump callback are all shared static fields. The remaining members are
 * helpers: the version overlay, the load-error dialog, id-range config parsing, and channel checks
 * on BuilderConfig.ly_name.
 */
using mygui2;
using resource;
using scenario;
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.UI;


public static class BaseApp
{
    // 宠物装备面板的装备页签 (任务特殊目标 155 打开它; as PetBasicInfoUILogic)
    public static class mcg_char_pkg
    {
        public const string key = "tab_equip";
    }

    /// <summary>
    /// Handlers run at most once: the next OnUpdate invokes them and then drops every subscriber.
    /// </summary>
    public static event Action NextUpdateEvent;
    public static event Action RestartEvent;

    /// <summary>
    /// Raised by both OnAppFocus and OnAppPause, so subscribers read is_app_focus and is_app_pause
    /// rather than an argument.
    /// </summary>
    public static event Action OnAppFocusPauseEvent;

    /// <summary>
    /// Handlers receive the SysKeyInfo for Escape; OnPressBack skips its UI and quit fallbacks when
    /// a handler sets used.
    /// </summary>
    public static event SysKeyHandler PressSysKeyEvent;

    public static bool DrawVersionEnabled = true;

    public static bool need_load_font = false;
    public static string font_name = null;

    public static bool is_debug = false;

    public static bool is_app_focus = false;
    public static bool is_app_pause = false;
    public static bool pause_play = false; // 暂停表现 (运动的协程等着)
    public static MoveEffectUI UI = new MoveEffectUI(); // 移动目标点的特效
    /// <summary>
    /// Client-time milliseconds recorded at the last focus change and the last pause change.
    /// </summary>
    public static long time_app_focus = 0;
    public static long time_app_pause = 0;

    public static bool hide_error = false;

    public static RestartType restart_type = RestartType.None;

    public static FpsEx fps;

    public static BaseConfig config;

    public static BaseLocalConfig local_config = new BaseLocalConfig();

    public static SimpleEffectManager simpleEffect;

    /// <summary>
    /// MyPlayerPrefs key that holds the first-launch timestamp written by SaveFirstRunTime.
    /// </summary>
    private const string KEY_FRT = "time_first_run";
    public static int cur_scene_id = 0;

    internal static void Init()
    {
        Log.LogGameState("BaseApp.Init");

        if (Log.EnableGameState)
        {
            MySystemInfo.DumpAllInfo();
        }

        // Runs before any subsystem starts, so its log lines precede all init output.
        CheckBuildOptions();
        SaveFirstRunTime();

        // 设置主摄像机
        CameraUtils.SetMainCamera(Camera.main);

        DownloadManager.Init();
        BundleManager.Init();

        ShaderManager.Init();

        TimeUtils.Init();

        SoundManager.Init();

        UIChain.Init();
        // The item cache is built on UIResPool, and List items share this same instance.
        ItemCache.instance.Init(UIResPool.instance);
        UnityEngine.UI.List.item_cache = ItemCache.instance;
        UISoundHelper.Init();
        InitSkin();

        fps = new FpsEx(150);

        // BaseConfig lives as a component on App.main's object; it must exist before UpdateConfig
        // below reads it.
        config = App.main.gameObject.AddComponent<BaseConfig>();
        simpleEffect = SimpleEffectManager.CreateInstance("_Simple Effect");

        var id = SystemInfo.deviceUniqueIdentifier;

        // Reads App's private static field _hide_error by reflection, falling back to false when
        // it cannot be read.
        hide_error = ReflectionUtils2.GetStaticField<bool>(typeof(App),"_hide_error",false);

        // Handlers are hooked before the first UpdateConfig, so from the next frame OnUpdate keeps
        // the config in sync.
        InitEventHandlers();
        UpdateConfig();

        // Seeds focus and pause state and their timestamps; OnAppFocusPauseEvent fires once per
        // call here.
        OnAppFocus(true);
        OnAppPause(false);
    }

    /// <summary>
    /// Writes the current time only when no value exists yet, so the stored value stays the time of
    /// the very first launch.
    /// </summary>
    private static void SaveFirstRunTime()
    {
        string str = GetFirstRunTime();
        if (str == null)
        {
            str = TimeUtils.ToDateTimeStr(DateTime.Now);
            MyPlayerPrefs.SetString(KEY_FRT, str);
        }
    }

    public static string GetFirstRunTime()
    {
        string str = MyPlayerPrefs.GetString(KEY_FRT, null);
        return str;
    }

	/// <summary>
	/// Logs build-context messages: two warnings when running in the editor, one error otherwise.
	/// </summary>
	private static void CheckBuildOptions() {
        string s;
        if (Application.isEditor)
        {
            s = "editor, 丢失 ENABLE_PROFILER";
            Log.LogWarning(s);
            s = "editor, 丢失 UNITY_EDITOR";
            Log.LogWarning(s);
        }
        else
        {
            s = "runtime, 不支持 DEBUG";
            Log.LogError(s);
        }

        is_debug = true;
    }

    /// <summary>
    /// Outside the editor, the skin font is checked for glyphs; if it lacks them, need_load_font is
    /// set and font_name is built from the language id (lang "th" gives "font_th"), and InitFont is
    /// not called here.
    /// </summary>
    private static void InitSkin()
    {
        var skin = App.skin;

        var font = skin.font;
        need_load_font = false;
        if (!Application.isEditor)
        {
            if (!IsSupportChinese(font))
            {
                need_load_font = true;
                font_name = "font_" + BuilderConfig.lang_id;
                Log.LogWarning("InitSkin, not support chinese! load font:{0}", font_name);
            }
        }

        if(!need_load_font) {
            InitFont(font, false);
        }
    }

    /// <summary>
    /// With is_load false only UIResPool's default font changes; with true the skin font and every
    /// Text also switch to it.
    /// </summary>
    public static void InitFont(Font font, bool is_load)
    {
        Log.LogGameState("InitFont, font:{0}",font);
        
        UIResPool.SetDefaultFont(font);

        if (is_load)
        {
            App.skin.font = font;
            Text.SetAllFonts(font);
        }
    }

    /// <summary>
    /// Thai and Vietnamese return false without testing the font. Otherwise the glyphs of one
    /// localized string are rasterized, and any character with no info or zero width fails the
    /// check.
    /// </summary>
    private static bool IsSupportChinese(Font font)
    {
        if(BuilderConfig.lang_id == "th")
        {
            return false; //thai not support chinese
        }

        if (BuilderConfig.lang_id == "vi")
        {
            return false;
        }

        var str = LocalLang.GetLang("quit_game_relogin");
        // A missing string or font counts as unsupported, which makes InitSkin request a font
        // load.
        if (str == null || font == null)
        {
            Log.LogError("IsSupportChinese, false! font:{0}, str:{1}", font, str);
            return false;
        }

        font.RequestCharactersInTexture(str);
        CharacterInfo info;
        foreach(char c in str)
        {
            if (!font.GetCharacterInfo(c, out info) || info.width <= 0)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Records the restart type and origin, resets UI flags, panels, the loading title and toggle
    /// selections, then raises RestartEvent. Exceptions go to MyExpception.HandleException and are
    /// rethrown only when it returns false.
    /// </summary>
    internal static void FireRestart(RestartType type,bool is_from_sdk)
    {
        try {
            restart_type = type;
            BaseApp.is_from_sdk = is_from_sdk;

            UILogic.ResetFlags();
            MyPanel2.HideByLeaveScene();
            BaseMM.big_loading.SetErrorTitle(null);
            mygui_ext.ClearToggleGroupSelection();

            if (RestartEvent != null) RestartEvent();
        }
        catch (Exception e) {
            if(!MyExpception.HandleException(e))
                throw;
        }
    }

    private static void InitEventHandlers()
    {
        App.PrepUpdateEvent += OnPrepUpdate;
        App.UpdateEvent += OnUpdate;
        App.LateUpdateEvent += OnLateUpdate;
        App.OnGUIEvent += OnGUI;

        App.OnApplicationFocusEvent += OnAppFocus;
        App.OnApplicationPauseEvent += OnAppPause;
        App.OnApplicationQuitEvent += OnAppQuit;
    }

    private static void OnPrepUpdate() {

    }

    private static void OnUpdate()
    {
        // The dump callback is cleared at the start of every frame, so a callback set via
        // SetErrorDump only lasts until the next OnUpdate.
        SetErrorDump(null);
        CheckGC();
        TimeUtils.UpdateFrame();
        fps.Update();
  
        MyPlayerPrefs.Save();

        if (NextUpdateEvent != null)
        {
            // Copying and nulling before the invoke means subscribers added during cb wait for the
            // following frame instead of running now.
            Action cb = NextUpdateEvent;
            NextUpdateEvent = null;
            cb();
        }
        BaseMM.report.Update();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnPressBack();
        }

        // Re-applied every frame, so changes to BaseConfig fields take effect on the next update
        // without any notification.
        UpdateConfig();
    }

    private static void UpdateConfig()
    {
        var app_cfg = App.config;
        var cfg = config;

        SoundManager.MusicEnable = cfg.music_enable;
        SoundManager.SoundEnable = cfg.sound_enable;

        ScenarioHelper.EnableDrawing = cfg.draw_scenario;
        List.enable_fly_anim = cfg.list_fly_anim;
        SceneBundle2.use_fog = cfg.use_fog;
        // Fog is on only when the config allows it and the current scene bundle has fog.
        RenderSettings.fog = SceneBundle2.use_fog && SceneBundle2.has_fog;

        CanvasUpdateRegistry.TraceUpdate = cfg.trace_layout;
        WWWLoaderEx.EnableInfo = app_cfg.trace_www;

        // Showing extra effects clears no mask bits; hiding them applies the fixed nonzero mask.
        PrefabBundle.clear_mask = cfg.show_ex_effect ? 0U : 262144U;
    }

    /// <summary>
    /// With auto_hide_ui, Escape only toggles UI visibility. Otherwise three stages run in order,
    /// each only while info.used is still false: PressSysKeyEvent subscribers, then UIChain closing
    /// a panel, then the quit-game panel.
    /// </summary>
    public static void OnPressBack()
    {
        if (config.auto_hide_ui)
        {
            Log.LogInfo("BaseApp.OnPressBack, auto_hide_ui");

            // 显示或隐藏ui
            UIChain.HideUI = !UIChain.HideUI;
        }
        else
        {
            SysKeyInfo info = new SysKeyInfo();
            info.code = UnityEngine.KeyCode.Escape;
            info.used = false;
            if (PressSysKeyEvent != null)
            {
                PressSysKeyEvent(info);
            }

            if (!info.used)
            {
                // 如果有全屏的面板，则隐藏它
                if (UIChain.OnPressBack())
                {
                    Log.LogInfo("BaseApp.OnPressBack, ui");
                    info.used = true;
                }
            }
            if (!info.used)
            {
                // 退出游戏？
                Log.LogInfo("BaseApp.OnPressBack, leave_game");
                info.used = true;

                var p = BaseMM.base_loader;
                p.ShowQuitGamePanel();
            }
        }
    }

    private static void OnLateUpdate()
    {
        UILogic.LateUpdate();
        UIManager.LateUpdate();
        AssetDestroyer.Update();
        AssetBundleManager.Update();
    }

    private static void OnGUI()
    {
        DrawVersion();
    }

    private static void OnAppFocus(bool focus)
    {
        Log.LogInfo("OnAppFocus, focus=" + focus);

        is_app_focus = focus;
        time_app_focus = TimeUtils.GetClientTimeMs();

        if (OnAppFocusPauseEvent != null) OnAppFocusPauseEvent();
    }
    private static void OnAppPause(bool pause)
    {
        Log.LogInfo("OnAppPause, pause=" + pause);

        is_app_pause = pause;
        time_app_pause = TimeUtils.GetClientTimeMs();

        if (OnAppFocusPauseEvent != null) OnAppFocusPauseEvent();
    }

    /// <summary>
    /// Shutdown order: cancel downloads, clear bundles, flush pending destroys, then persist config
    /// and prefs.
    /// </summary>
    private static void OnAppQuit()
    {
        Log.LogInfo("OnAppQuit");
        DownloadManager.CancelAll();
        AssetBundleManager.Clear();
        AssetDestroyer.Update();

        config.SaveConfig();
        MyPlayerPrefs.Save();
    }

    /// <summary>
    /// Starts at 0, so the first frame with Time.time above zero triggers a collection.
    /// </summary>
    private static float _time_next_gc = 0f;

    /// <summary>
    /// Runs each frame from OnUpdate; the coroutine moves _time_next_gc ahead, so a collection only
    /// starts again once that time passes.
    /// </summary>
    public static void CheckGC()
    {
        if (Time.time > _time_next_gc)
        {
            Task.Run(UnloadUnusedAndGC());
        }
    }

    public static IEnumerator UnloadUnusedAndGC()
    {
        float start = Time.time;
        // Low-memory devices collect every 60 s and others every 180 s; a start at 100 s on a
        // normal device schedules the next run at 280 s.
        int delay = QualityUtils.IsLowMem ? 60 : 180;
        _time_next_gc = start + delay;

        var sb = new StringBuilder();
        sb.Append("UnloadUnusedAndGC");
        sb.Append(GetMemoryInfo(", mem1:"));

        GC.Collect();

        // Cached list items are dropped only while the scene is visible.
        if (!UIChain.HideScene)
            ItemCache.instance.ClearByMoveScene();

        // Frames are yielded until the unload completes, so the logged mem2 and time reflect the
        // finished unload.
        var op = Resources.UnloadUnusedAssets();
        while (!op.isDone)
        {
            yield return null;
        }

        sb.Append(GetMemoryInfo(", mem2:"));
        sb.AppendFormat(", time:{0}", Time.time - start);
        Log.LogInfo(sb.ToString());
    }

    /// <summary>
    /// Resets the same schedule but, unlike the coroutine, does not wait for the unload, clear the
    /// item cache or log anything.
    /// </summary>
    public static void UnloadUnusedAndGC_Fast()
    {
        float cur = Time.time;
        int delay = QualityUtils.IsLowMem ? 60 : 180;
        _time_next_gc = cur + delay;

        GC.Collect();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Produces prefix + managed MB, then allocated/reserved MB, all by integer division;
    /// 52,428,800 bytes shows as 50.
    /// </summary>
    public static string GetMemoryInfo(string prefix)
    {
        int n = 1024 * 1024;
        return string.Format("{0}{1},{2}/{3}", prefix,
            (long)System.GC.GetTotalMemory(false) / n,
            (long)Profiler.GetTotalAllocatedMemory() / n,
            (long)Profiler.GetTotalReservedMemory() / n);
    }


    private static GUIStyle _ver_style = null;
    private static string _fps_prefix = null;
    /// <summary>
    /// Unscaled bottom inset for the version label; DrawVersion scales it with GUIScale.
    /// </summary>
    public static int VersionBottomSpace = 0;

    private static void DrawVersion()
    {
        // When disabled, a fully transparent 10x10 box is drawn and GUI.color is restored
        // afterwards.
        if (!DrawVersionEnabled)
        {
            var save = GUI.color;
            GUI.color = Color.clear;
            GUI.Box(new Rect(0, 0, 10, 10), "");
            GUI.color = save;
            return;
        }

        App.DrawVersionEnabled = false;

        if (_ver_style == null)
        {
            var o = new GUIStyle(App.skin.label);
            o.alignment = TextAnchor.LowerLeft;
            _ver_style = o;
        }
        // The version prefix is built once and cached; only the fps number changes per frame.
        if (_fps_prefix == null)
            _fps_prefix = BuilderConfig.GetVersionAndLianYun() + ", fps:";

        var fps_text = _fps_prefix + fps.Fps;
        int bottom = GUIScale.Scale(VersionBottomSpace);
        // The label is anchored lower-left in a screen rect shortened by the scaled bottom inset.
        Rect r = new Rect(0, 0, Screen.width, Screen.height - bottom);
        if (BuilderConfig.is_shenhe==0)
        {
            GUI.Label(r, fps_text, _ver_style);
        }
    }

    public static bool IsAndroid = true;
    public static bool IsIos = false;

	/// <summary>
	/// One Task is created lazily and reused for every background-music start.
	/// </summary>
	private static Task _task_play_back_shound;
	/// <summary>
	/// Does nothing when music is disabled in BaseConfig.
	/// </summary>
	public static void StartPlayBackSound()
    {
        if (!config.music_enable) return;

        if (_task_play_back_shound == null)
			_task_play_back_shound = new Task(true);

		_task_play_back_shound.Start (_PlayBackShound());
	}
    /// <summary>
    /// Waits frame by frame until the audio resource download reports IsDone, then starts
    /// background playback of that sound id.
    /// </summary>
    private static IEnumerator _PlayBackShound()
    {
        int nid = 90008;
        string res_name = AudioBundle.GetResName(nid);
        var item = DownloadManager.GetDownload(res_name, false);
        while (!item.IsDone)
        {
            yield return null;
        }
        SoundManager.PlayBackground(nid, true);
    }
    public static void CancelLoadBackShound()
    {
        if (_task_play_back_shound != null)
            _task_play_back_shound.Stop();
    }


    /// <summary>
    /// Builds the path from App's save root plus sub_dir_name, creating the directory when absent,
    /// and returns the combined path.
    /// </summary>
    public static string GetLocalSavePath(string sub_dir_name)
    {
        string ps = App.GetLocalSavePath(null);
        string subps = System.IO.Path.Combine(ps, sub_dir_name);
        if(!System.IO.Directory.Exists(subps))
            System.IO.Directory.CreateDirectory(subps);
        return subps;
    }

    /// <summary>
    /// Replaces the last path segment before ".php" with the tool path, so "a/b/list.php?x" becomes
    /// "a/b/tools/getCharacterInfo.php?x". A URL with no '/' or ".php" after it throws; the
    /// exception is handled and null is returned.
    /// </summary>
    public static string GetPlatform_CharacterInfoUrl()
    {
        try
        {
            string url = MM.game_loader.model.platform.servlist_url;
            int n1 = url.LastIndexOf('/');
            int n2 = url.IndexOf(".php", n1);
            string tool = "tools/getCharacterInfo";
            string s = url.Substring(0, n1 + 1) + tool + url.Substring(n2);
            return s;
        }
        catch (Exception e)
        {
            MyExpception.HandleException(e);
            return null;
        }
    }

    /// <summary>
    /// Read by reflection; gives null when the field value is not a string.
    /// </summary>
    public static string GetPlatform_ServerListIp()
    {
        
        return ReflectionUtils2.GetFieldValue(MM.game_loader.model.platform, "servlist_ip") as string;
    }

    public static string GetPlatform_ResIp()
    {

        return ReflectionUtils2.GetFieldValue(MM.game_loader.model.platform, "res_ip") as string;
    }

    /// <summary>
    /// Keys are "default", a single id such as "5", or a range such as "3-7"; keys whose parts are
    /// not integers are ignored. The first range containing id wins, and default is used otherwise.
    /// Values are "path,code_ver[,res_ver]", with res_ver defaulting to "0". For id 5 with
    /// {"default":"p0,1","3-7":"p1,2,9"} the result is p1, 2, 9.
    /// </summary>
    public static bool ParseConfig(System.Collections.Generic.Dictionary<string,string> dict,int id,out string out_path,out string out_code_ver,out string out_res_ver)
    {
        out_res_ver = out_code_ver = out_path = null;
        string value1 = null;
        string value2 = null;
        foreach(var pair in dict)
        {
            var key = pair.Key;
            var value = pair.Value;

            if(key == "default")
            {
                value1 = value;
                continue;
            }

            int n3 = key.IndexOf('-');
            string id1_txt, id2_txt;
            if (n3 >= 0)
            {
                id1_txt = key.Substring(0, n3);
                id2_txt = key.Substring(n3 + 1);
            }
            else
            {
                id1_txt = id2_txt = key;
            }
            int id1, id2;
            if (int.TryParse(id1_txt, out id1) && int.TryParse(id2_txt, out id2))
            {
                if (id1 <= id && id <= id2)
                {
                    value2 = value;
                    break;
                }
            }
        }

        string value_txt = value2 != null ? value2 : value1;
        if (value_txt == null) return false;

        string[] txts = value_txt.Split(',');
        // A value without at least a path and a code version fails the parse, although the out
        // values stay null.
        if (txts.Length < 2) return false;

        out_path = txts[0];
        out_code_ver = txts[1];
        if (txts.Length > 2)
            out_res_ver = txts[2];
        else
            out_res_ver = "0";

        return true;
    }

    /// <summary>
    /// The dialog shows title plus the loader dump cut to 500 characters with "(...)", while Copy
    /// puts the untruncated text on the clipboard. Retry hides the panel before calling next. The
    /// full text is also reported when a phase is given.
    /// </summary>
    public static void ShowLoadError(string title, Action next,WWWLoaderEx loader = null,GamePhase phase = GamePhase.None)
    {
        Log.LogError("ShowLoadError, title:{0}", title);

        int n = 500;
        string full_msg = title;
        if (loader != null) full_msg = full_msg + "\n" + loader.GetWWWDumpInfo();

        string txt = full_msg;
        if (txt.Length > n)
        {
            txt = txt.Substring(0, n) + "(...)";
        }
        

        var p = new BaseMessagePanel();
        p.auto_close = false;
        p.depth = 8000;
        p.btn1 = GetLang("btn_retry", "Retry");
        p.func1 = ()=>
        {
            p.PlayHide();
            if (next != null)
                next();
        };
        p.btn2 = GetLang("btn_copy", "Copy");
        p.func2 = () =>
        {
            AppUtils.SetClipboard(full_msg);
        };
        p.title = GetLang("network_error","Network Error");
        p.content = txt;
        p.content_align = TextAnchor.MiddleLeft;
        p.Show();

        if(phase != GamePhase.None)
        {
            BaseMM.report.ReportPhase(phase, "err:" + full_msg);
        }
    }

    /// <summary>
    /// Falls back to dft when the key is missing, empty or starts with '{'.
    /// </summary>
    private static string GetLang(string key,string dft)
    {
        var msg = LocalLang.GetLang(key);
        if (msg == null || msg.Length == 0 || msg[0] == '{')
            msg = dft;
        return msg;
    }

    public static bool IsLangCnOrTw()
    {
        return BuilderConfig.lang_id == "cn" || BuilderConfig.lang_id == "tw";
    }

    /// <summary>
    /// Supplies extra text for GetErrorDump; OnUpdate resets it to null every frame.
    /// </summary>
    private static Func<string> _dump_err_fn;

    public static void SetErrorDump(Func<string> dump_err)
    {
        _dump_err_fn = dump_err;
    }

    /// <summary>
    /// Returns "" when no callback is set, and the exception message if the callback throws.
    /// </summary>
    public static string GetErrorDump()
    {
        string txt = "";
        try
        {
            if (_dump_err_fn != null)
                txt = _dump_err_fn();
        }
        catch (Exception e)
        {
            txt = e.Message;
        }
        return txt;
    }

    /// <summary>
    /// The channel checks from here on compare BuilderConfig.ly_name against fixed channel names.
    /// </summary>
    public static bool IsLyTw
    {
        get
        {
            var ly = BuilderConfig.ly_name;
            return ly == "tw_kl" || ly == "tw_kimi" || ly == "tw2_kl" || ly == "tw2_kimi";
        }
    }

    /// <summary>
    /// Always false on iOS builds, whatever the channel.
    /// </summary>
    public static bool IsLyTwgg
    {
        get
        {
            if (BuilderConfig.os_name == "ios")
                return false;

            var ly = BuilderConfig.ly_name;
            return ly == "tw_kl" || ly == "tw2_kl";
        }
    }

    public static bool IsLyTw3th
    {
        get
        {
            var ly = BuilderConfig.ly_name;
            return ly == "tw_kimi" || ly == "tw2_kimi";
        }
    }

    public static bool IsEurope
    {
        get
        {
            var ly = BuilderConfig.ly_name;
            return ly == "world" 
                || ly == "world2"
                || ly == "ar2" 
                || ly == "ru2" 
                || ly == "na" 
                || ly == "sgp" 
                || ly == "ru" 
                || ly == "ar_ios" 
                || ly == "ar" 
                || ly == "eu_gg"
                || ly == "na_ios" 
                || ly == "sgp_ios" 
                || ly == "sgp" 
                || ly == "ru_ios" 
                || ly == "br_gg"
                || ly == "br_huawei" 
                || ly == "br2" 
                || ly == "br_ios" 
                || ly == "eu_ios"
                || ly == "amazon" 
                || ly == "world_huawei"
                || ly == "world_uc"
                ;
        }
    }
    public static bool isEurope2
    {
        get
        {
            var ly = BuilderConfig.ly_name;
            return  ly == "br2"
                 || ly == "world2"
                 || ly == "ru2"
                 || ly == "ar2"
                ;
        }
    }

    public static bool IsEu
    {
        get
        {
            var ly = BuilderConfig.ly_name;
            return ly == "eu_gg" || ly == "eu_ios";
        }
    }

    public static bool IsKorea
    {
        get
        {
            var ly = BuilderConfig.ly_name;
            return ly == "kr_gg" || ly == "kr_os" || ly == "kr"|| ly == "kr_ios";
        }
    }

    public static bool IsKoreaOneStore
    {
        get
        {
            var ly = BuilderConfig.ly_name;
            return  ly == "kr_os";
        }
    }
    public static bool IsKoreaGoogle
    {
        get
        {
            var ly = BuilderConfig.ly_name;
            return ly == "kr_gg";
        }
    }
    public static bool Isth
    {
        get
        {
            var ly = BuilderConfig.ly_name;
            return ly == "th_gg" || ly=="th" ||ly=="th_ios";
        }
    }

    public static bool isvn
    {
        get
        {
            var ly = BuilderConfig.ly_name;
            return ly == "vn_gg" || ly == "vn" || ly == "vn_ios";
        }
    }

    public static bool istvcn
    {
        get
        {
            var ly = BuilderConfig.ly_name;
            return ly == "tvcn_gg" || ly == "tvcn_ios";
        }
    } 
    /// <summary>
    /// False on any non-iOS build; on iOS it is true only for app ids in the fixed list.
    /// </summary>
    public static bool IsMajia
    {
        get
        {
            var app_id = BuilderConfig.GetAppId();
           if (BuilderConfig.os_name != "ios") return false;
            else return  app_id =="com.gamemania.hoccn" || app_id =="com.wanglan.ssmy"  || app_id =="com.wmzh.szsycn" 
                || app_id =="com.yuxin.hoccn"  || app_id =="com.quicksdk.mycs.wsw"  || app_id =="com.quicksdk.smzh.lijie" ||app_id =="com.quicksdk.nssy.wswei"
                || app_id =="com.ljz.tqz" || app_id =="com.mlh.tyzj" || app_id == "com.qtt.syz" || app_id == "com.sansheng.nsfzcn";
        }
    }

    public static bool isyinhu
    {
        get
        {
            var ly = BuilderConfig.ly_name;
            return ly == "yinghu_ios" || ly == "tqz_ios" || ly == "tyzj_ios" || ly == "yinghu" || ly == "syz_ios";
        }
    }

    public static bool isru
    {
        get
        {
            var ly = BuilderConfig.ly_name;
            return ly == "ru" ||ly =="ru_ios";
        }
    }
    public static bool IsRuGoogle
    {
        get
        {
            var ly = BuilderConfig.ly_name;
            return ly == "ru";
        }
    }

    public static bool IsJP
    {
        get
        {
            var ly = BuilderConfig.ly_name;
            return ly == "jp" || ly == "jp_ios";
        }
    }

    public static bool isyushi
    {
        get
        {
            var ly = BuilderConfig.ly_name;
            return ly == "sywj_ios" || ly == "ys" || ly == "ys_zsjl" || ly == "ys_syjh" || ly == "zsjl_ios" || ly == "syjh_ios" || ly == "yxm" || ly == "yxm_syjh" || ly == "yxm_ios";
        }
    }

    /// <summary>
    /// Stored in App.config's preview_version field through reflection, with 0 when absent; setting
    /// it saves the config immediately.
    /// </summary>
    public static int PreviewVersion
    {
        get{
            return ReflectionUtils2.GetFieldValue<int>(App.config, "preview_version", 0);
        }
        set
        {
            ReflectionUtils2.SetFieldValue(App.config, "preview_version", value);
            App.config.SaveConfig();
        }
    }

    public static bool IsPreview
    {
        get
        {
            return PreviewVersion > 0;
        }
    }

    /// <summary>
    /// No current preview (0) is never out of preview, and a file with preview 0 always is.
    /// Otherwise it is out only when the file's preview is newer: cur 3 with file 5 gives true, and
    /// with file 2 gives false.
    /// </summary>
    public static bool IsOutOfPreview(int cur_pv, int file_pv)
    {
        if (cur_pv == 0)
            return false;

        if (file_pv == 0)
            return true;

        return file_pv > cur_pv;
    }

    /// <summary>
    /// Set by FireRestart from its is_from_sdk argument.
    /// </summary>
    public static bool is_from_sdk;
}
