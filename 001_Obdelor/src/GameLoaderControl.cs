/*
 * Runs the client's startup path: it picks the area and language, fetches the list of platforms
 * (server groups), loads the chosen platform's config, checks GDPR and version, then loads the
 * GameBase assembly and starts it. Control runs StartGame → EnterGame → either the NA/BR iOS area
 * picker or _InitConfig on _task. It then goes _InitConfig → world or area config →
 * _GetPlatformInfo → optional _SelectPlatform → _EnterPlatform → _StartGameBase, with nested steps
 * run by Task.Call. The steps share the static BuilderConfig fields, model and _task, plus
 * error-string properties that a coroutine sets and its caller reads after Task.Call returns. A
 * failing step shows its message through SetLoadingStatus and ends with yield break, sometimes
 * with a retry callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UI = UnityEngine.UI;

public partial class GameLoaderControl
{
    
    /// <summary>
    /// Called by ReadConfig only after config.txt downloads without error and the select-area check
    /// has run.
    /// </summary>
    private Action onLoadOkAction;
    /// <summary>
    /// Set to true only by ReadConfig, when the device language id appears in the comma list under
    /// the "&lt;app id&gt;selectarea" key; nothing in this class sets it back to false.
    /// </summary>
    private bool exceplitarea = false;

    /// <summary>
    /// 故事开始的地方
    /// </summary>
    public GameLoaderModel model = new GameLoaderModel();
    /// <summary>
    /// The single Task that runs the top-level startup coroutines (_InitConfig, _GetPlatformInfo);
    /// the steps inside them run through Task.Call.
    /// </summary>
    Task _task = new Task(true);

    /// <summary>
    /// 进入游戏
    /// 1. 检查是否有更新(检查的文件又 GameLoader 自己处理)
    /// 2. 启动 gamebase
    /// </summary>
    public void StartGame()
    {
        EnterGame();
    }
    private void EnterGame()
    {
        // IsNa() is evaluated first and so runs on every platform; it has side effects, because it
        // loads prefs.ini and WorldConfig before the iOS check.
        if (IsNa() && BuilderConfig.is_ios)
        {
            // With no saved area or language this shows a selection panel and returns, so config
            // loading starts only once doSelectArea is called.
            SelectArea();
        }
        else
        {
            // The na_ios channel gets its SDK initialised before config loading; doSelectArea does
            // the same after it rewrites ly_name.
            if (BuilderConfig.ly_name == "na_ios")
                App.sdk.initSDK();
            _task.Start(_InitConfig());
        }
    }
    
    /// <summary>
    /// Fades out and destroys the loader's sound, then creates the GameBase entry type through its
    /// parameterless constructor and calls Start on it. If the type does not implement IGamePlugin,
    /// the `as` cast gives null and dm.Start() throws. That exception, like any thrown by the
    /// constructor or Start, is logged and shown as a status, and the coroutine ends normally in
    /// every case.
    /// </summary>
    IEnumerator _StartGameBase(Type base_type)
    {
        SetLoadingStatus(LocalLang.GetLang("stat_run_gamebase"));
        Log.LogGameState("start gamebase");
        
        // This must finish before the plugin starts, because it destroys the sound object this
        // loader created.
        yield return Task.Call(_StopSound());

        try
        {
            IGamePlugin dm = Activator.CreateInstance(base_type) as IGamePlugin;
            LianYunReport.ReportPhase(LianYunPhase.Begin_Base_Start);
            dm.Start();
            LianYunReport.ReportPhase(LianYunPhase.End_Base_Start);
            // Done is reported only when Start returned without throwing.
            LianYunReport.ReportPhase(LianYunPhase.Done);
        }
        catch (Exception e)
        {
            Log.LogError(e.ToString());
            SetLoadingStatus("运行 GameBase 失败:" + e.Message);
        }
        
    }
    /// <summary>
    /// Sets the language from the device and reloads LocalLang first, so the text is localized
    /// before either branch continues.
    /// </summary>
    private void SelectArea()
    {
        string lang_id = App.GetDeviceLangId();
        string location_id = App.GetDeviceLocationId();
        BuilderConfig.lang_id = WorldConfig.GetLandIdByDevice(lang_id, location_id);
        LocalLang.Load();
        
        string area_id = App.LoadAreaConfig();
        string lang_id2 = App.LoadLangConfig();
        // Either saved value is enough to skip the panel. If only the language was saved, area_id
        // is null, neither branch in doSelectArea matches, and the SDK call gets empty prod and
        // appid.
        if (area_id != null || lang_id2 != null)
        {
            doSelectArea(area_id);
            return;
        }
        SelectNaBrArea gui = new SelectNaBrArea();
        gui.showMode = 0;
        gui.Show();
        // Turned off while the selection panel is on screen.
        App.DrawBigLoadingEnabled = false;
    }

    /// <summary>
    /// 指定area_id 选择ly
    /// </summary>
    /// <param name="area_id">Area_id.</param>
    public void doSelectArea(string area_id)
    {
        string prod, appid, aliescheme;
        // The chained assignment sets all three to empty, so any field a branch does not set goes
        // to the SDK as "".
        prod = appid = aliescheme = string.Empty;
        if (area_id == "na")
        {
            BuilderConfig.area_id = "na";
            BuilderConfig.ly_name = "na_ios";
            BuilderConfig.lang_id = "en";
            BuilderConfig.app_name = "xwna";
            prod = "world-ru";
            appid = "4174";
        }
        else if (area_id == "br")
        {
            BuilderConfig.area_id = "br";
            BuilderConfig.ly_name = "br_ios";
            BuilderConfig.lang_id = "en";
            BuilderConfig.app_name = "xwbr";
            prod = "world";
            appid = "4175";
            // Only the br branch sets this scheme value; na sends an empty one.
            aliescheme = "world-br";
        }
        App.sdk.CallSDKFunc("InitConfigManual", BuilderConfig.app_name, prod, appid, BuilderConfig.ly_name, aliescheme);
        App.sdk.initSDK();
        _task.Start(_InitConfig());
    }

    /// <summary>
    /// Returns true whenever a saved area id is non-empty, whatever its value. Otherwise it needs
    /// both a build area of "na" or "br" and a device language of "pt" or "es". Example: build area
    /// "na", device language "en", no saved area → false. It loads prefs.ini and WorldConfig as a
    /// side effect.
    /// </summary>
    public bool IsNa()
    {
        string ini_path = Path.Combine(App.GetPersistentPath(), "prefs.ini");
        MyPlayerPrefs.Load(ini_path);
        WorldConfig.Load();
        string area_id = App.LoadAreaConfig();
        if (!string.IsNullOrEmpty(area_id))
        {
            return true;
        }
        string lang_id = App.GetDeviceLangId();
        bool inNa = (BuilderConfig.area_id == "na" || BuilderConfig.area_id == "br")
                    && (lang_id == "pt" || lang_id == "es");

        return inNa;
    }

    /// <summary>
    /// Polls a versioned download of config.txt once per frame. On error it records
    /// LoadPlatformConfigError and stops without calling onLoadOkAction.
    /// </summary>
    IEnumerator ReadConfig()
    {
        string fname = "config.txt";
        fname = WWWLoader.GetVersionedUrl(fname);
        var www = new WWWLoader(fname);
        while (www.IsDone == false)
            yield return null;
        if (www.HasError)
        {
            this.LoadPlatformConfigError = "cant load config_str: " + www.Error;
            yield break;
        }
        else
        {
            www.Dispose();
            // Example: if GetAppId() returns "abc", the INI key looked up is "abcselectarea".
            string selectarea = BuilderConfig.GetAppId() + "selectarea";
            string selectareastr = null;
            Dictionary<string, string> ckareacfg = TextParser.ParseIni(www.Text);
            string locationid = App.GetDeviceLangId();
            if (ckareacfg.TryGetValue(selectarea, out selectareastr))
            {
                string[] selectareacfglist = selectareastr.Split(',');
                if (selectareacfglist != null)
                {
                    for (int i = 0; i < selectareacfglist.Length; i++)
                    {
                        // An exact, case-sensitive match of each comma-separated entry against the
                        // device language id stored in locationid.
                        if (selectareacfglist[i] == locationid)
                        {
                            exceplitarea = true;
                            break;
                        }
                    }
                }
            }
            if (onLoadOkAction != null)
            {
                onLoadOkAction();
            }
        }
    }
    /// <summary>
    /// Resets App.config, loads the prefs file that matches the build type, and runs either the
    /// world or the area config step. A step fails by leaving a message in Task.SetReturnMsg, which
    /// stops the chain here. On success the language strings are reloaded and the platform-info
    /// request starts.
    /// </summary>
    IEnumerator _InitConfig()
    {
        // init desc config
        {
            Log.LogInfo("InitConfig");
            var config = App.config;
            config.Init();
            bool is_world = BuilderConfig.IsWorld;
            int is_shenhe = BuilderConfig.is_shenhe;

            Log.LogInfo(" ly_name:{0}, is_world:{1}, is_shenhe:{2}",
                BuilderConfig.ly_name, is_world, is_shenhe);
            // World builds read prefs_world.ini; the others read prefs.ini, the same file IsNa
            // loads.
            string pref_fname = is_world ? "prefs_world.ini" : "prefs.ini";
            string ini_path = Path.Combine(App.GetPersistentPath(), pref_fname);
            MyPlayerPrefs.Load(ini_path);
            if (is_world)
            {
                yield return Task.Call(_InitWorldConfig());
            }
            else
            {
                yield return Task.Call(_InitAreaConfig());
            }
        }
        // The return message is non-null only when the world or area step failed, for example when
        // WorldConfig.Load returned false.
        if (Task.GetReturnMsg() != null)
        {
            SetLoadingStatus(Task.GetReturnMsg());
            yield break;
        }
        // Reloaded because the config step may have changed BuilderConfig.lang_id.
        LocalLang.Load();
        StartGetPlatformInfo();
    }


    /// <summary>
    /// Saved values are used only when _use_last_loc_lang is set and both are non-null; if either
    /// is missing, both are derived again from the device. In that case the area found from the
    /// device location is only logged. The area actually used is then set to "world-sgp" through
    /// _selected_area_id. The result goes to the SDK location and is saved for the next launch.
    /// </summary>
    IEnumerator _InitWorldConfig()
    {
        Log.LogInfo("_InitWorldConfig");

        if (!WorldConfig.Load())
        {
            Task.SetReturnMsg("Cant load world-config");
            yield break;
        }
        string area_id = null;
        string lang_id = null;
        if (App.config._use_last_loc_lang)
        {
            area_id = App.LoadAreaConfig();
            lang_id = App.LoadLangConfig();
            Log.LogInfo("  load last config, area_id:{0}, lang_id:{1}", area_id, lang_id);
        }
        if (area_id == null || lang_id == null)
        {
            string device_location_id = App.GetDeviceLocationId();
            WorldConfig.AreaInfo info = WorldConfig.GetAreaByDevice(device_location_id);

            if (info != null)
            {
                area_id = info.id;
            }
            string device_lang_id = App.GetDeviceLangId();
            lang_id = WorldConfig.GetLandIdByDevice(device_lang_id, device_location_id);
            Log.LogInfo("  load default config, device_location_id:{0}, area_id:{1}, device_lang_id:{2}, lang_id:{3}", device_location_id, area_id, device_lang_id, lang_id);
            // Loaded here so later status text uses the language derived from the device.
            BuilderConfig.lang_id = lang_id;
            LocalLang.Load();
            _selected_area_id = "world-sgp";
            area_id = _selected_area_id;
            Log.LogInfo("  select, area_id:{0}, lang_id:{1}", area_id, lang_id);
        }

        // The SDK location id is the area id itself.
        string sdk_location_id = area_id;
        App.SetSdkLocation(sdk_location_id);

        BuilderConfig.area_id = area_id;
        BuilderConfig.lang_id = lang_id;
        App.SaveAreaConfig(area_id);
        App.SaveLangCofnig(lang_id);
        Log.LogInfo("  use, area_id:{0}, sdk_location_id:{1}, lang_id:{2}",
                    area_id, sdk_location_id, lang_id);
    }
    /// <summary>
    /// Looks up the build's area. A missing or closed area goes to _DoAreaClosed, which loops
    /// forever, so startup stays on the closed message. The language comes from, in rising
    /// priority: the area's own language, the device language (outside the listed areas), a channel
    /// override, and the saved language. An unsupported result falls back to the build default. For
    /// cn and cn2 the server domain can be overridden per channel.
    /// </summary>
    IEnumerator _InitAreaConfig()
    {
        Log.LogInfo("_InitAreaConfig");

        if (!WorldConfig.Load())
        {
            Task.SetReturnMsg("Cant load area-config");
            yield break;
        }

        WorldConfig.AreaInfo info = WorldConfig.GetAreaInfo(BuilderConfig.area_id);
        if (info == null || info.IsClosed)
        {
            yield return Task.Call(_DoAreaClosed(info));
            yield break;
        }

        string area_id = info.id;
        string lang_id = info.lang;
        Log.LogInfo("  use area config, lang_id:{0}", lang_id);
        // cn, cn2, cn3 and tw areas, and builds whose area is "ar", keep the area's configured
        // language; all others switch to the language derived from the device.
        if (area_id != "cn" && area_id != "cn2" && area_id != "cn3" && area_id != "tw" && BuilderConfig.area_id != "ar")
        {
            string device_location_id = App.GetDeviceLocationId();
            string device_lang_id = App.GetDeviceLangId();
            lang_id = WorldConfig.GetLandIdByDevice(device_lang_id, device_location_id);
            Log.LogInfo("  use device config, lang_id:{0}", lang_id);
        }

        if (BuilderConfig.ly_name == "yinghu" && BuilderConfig.app_id_prefix == "com.seltenor.smsy.kl")
        {
            lang_id = "cn1";
        }

        // A non-empty saved language replaces everything chosen above, but only when the config
        // flag allows it.
        if (App.config._use_last_loc_lang)
        {
            string last_lang_id = App.LoadLangConfig();
            if (!string.IsNullOrEmpty(last_lang_id) && last_lang_id != lang_id)
            {
                lang_id = last_lang_id;
                Log.LogInfo("  load last config, last_lang_id:{0}", last_lang_id);
            }
        }
        // Only the fallback is not checked against WorldConfig.GetLang.
        if (WorldConfig.GetLang(lang_id) == null)
        {
            Log.LogError("cant support id:{0}, lang:{1}", area_id, lang_id);
            lang_id = BuilderConfig.lang_id;
        }

        // On NA builds whose vercode is above this threshold, "en" is mapped to the separate "na"
        // language id.
        if (App.IsNa && BuilderConfig.vercode > 1509445184 && lang_id == "en")
        {
            lang_id = "na";
        }

        Log.LogInfo("  default, area_id:{0}, lang_id:{1}", area_id, lang_id);
        if (area_id == "cn")
        {
            // For cn the configured domain is cleared first and always replaced below. Each
            // channel branch also clears ips, except the iOS branch, which sets a fixed ip, and
            // the default branch, which keeps the area's ips.
            info.domain = null;
            if (BuilderConfig.ly_name == "qq" || BuilderConfig.ly_name == "caohua")
            {
                info.domain = "pl-yyb.game.example";
                info.ips = null;
            }
            else if (BuilderConfig.ly_name == "quicknssy_ios" || BuilderConfig.ly_name == "quickmycs_ios" || BuilderConfig.ly_name == "quicksmsz_ios" )
            {
                info.domain = "pl-quickios.game.example";
                info.ips = null;
            }
            else if (App.isyinhu || BuilderConfig.ly_name == "songshu_ios")
            {
                info.domain = "pl-ttzrios.game.example";
                info.ips = null;
            }
            else if (App.isyushi)
            {
                info.domain = "pl-sywj.game.example";
                info.ips = null;
            }
            else if (BuilderConfig.ly_name == "leishen")
            {
                info.domain = "pl-yhzj.game.example";
                info.ips = null;
            }
            else if (BuilderConfig.is_ios)
            {
                info.domain = "pl-ios.game.example";
                info.ips = "203.0.113.96";
            }
            else
            {
                info.domain = "pl.game.example";
            }
        }
        else if (area_id == "cn2")
        {
            // For cn2 the domain is not cleared, so a channel not listed here keeps the configured
            // domain.
            if (BuilderConfig.ly_name == "qy_ios" || 
                BuilderConfig.ly_name == "qy_lmzg_ios" || 
                BuilderConfig.ly_name == "tt_yhqs_ios" || 
                BuilderConfig.ly_name == "aq_lzqj_ios" || 
                BuilderConfig.ly_name == "ql_lqjy_ios" || 
                BuilderConfig.ly_name == "aq_mhqsjy_ios" || 
                BuilderConfig.ly_name == "ql_lyqs_ios" ||
                BuilderConfig.ly_name == "aq_rxqszz_ios" ||
                BuilderConfig.ly_name == "tt_lmsj_ios" ||
                BuilderConfig.ly_name == "ql_lzqs_ios")
            {
                info.domain = "pl-lmqs.game.example";
                info.ips = null;
            }
            else if (App.isqtld)
            {
                info.domain = "pl-qtld.game.example";
                info.ips = null;
            }
        }
        // Saved so a later launch with _use_last_loc_lang can reuse them.
        BuilderConfig.area_id = area_id;
        BuilderConfig.lang_id = lang_id;
        App.SaveAreaConfig(area_id);
        App.SaveLangCofnig(lang_id);
        Log.LogInfo("  use, area_id:{0}, lang_id:{1}", area_id, lang_id);
    }
    /// <summary>
    /// Checks the chosen language against the platform config key "&lt;area&gt;-langs". Example:
    /// key "na-langs" = "en,pt" with lang "es" → the language becomes "en", the first entry.
    /// model.supported_langs is set only when the key exists. An empty value splits into a single
    /// empty entry, so an unmatched language becomes "". The final language is saved and passed to
    /// the SDK.
    /// </summary>
    void _InitLangConfig(PlatformInfo pi)
    {
        string cfg = null;
        string area_id = BuilderConfig.area_id;
        string lang_id = BuilderConfig.lang_id;
        string key = area_id + "-langs";
        if (pi.config.TryGetValue(key, out cfg))
        {
            var list = model.supported_langs = cfg.Split(',');
            if (list.Length > 0 && Array.IndexOf(list, lang_id) < 0)
            {
                Log.LogError("  platform-config not support lang:{0}", lang_id);
                lang_id = list[0];
            }
        }
        
        Log.LogInfo("_InitLangConfig, area_id:{0}, langs:{1}, lang_id:{2}=>{3}", area_id, cfg, BuilderConfig.lang_id, lang_id);
        BuilderConfig.lang_id = lang_id;
        App.SaveLangCofnig(lang_id);
        string sdk_lang_id = WorldConfig.GetSdkLangId(lang_id);
        // The SDK language is set only outside the cn areas; sdk_lang_id is still computed for the
        // log.
        if (area_id != "cn" && area_id != "cn2" && area_id != "cn3")
        {
            App.SetSdkLangId(sdk_lang_id);
        }
        // World builds initialise the SDK here, after SetSdkLangId, so init sees the final
        // language.
        if (BuilderConfig.IsWorld)
        {
            LianYunReport.ReportPhase(LianYunPhase.Begin_Sdk_InitSdk);
            App.sdk.initSDK();
            LianYunReport.ReportPhase(LianYunPhase.End_Sdk_InitSdk);
            Log.LogInfo("_InitLangConfig, initSdk, sdk_lang_id:{0}", sdk_lang_id);
        }
    }
    /// <summary>
    /// Shows a closed-area dialog with the area's own text and URL, or built-in fallbacks when info
    /// is null. It appends the device location and language to the text and never leaves its loop.
    /// DefaultSdk.FacebookUrl is set before the dialog so its "open_facebook" action has a target.
    /// </summary>
    IEnumerator _DoAreaClosed(WorldConfig.AreaInfo info)
    {
        Log.LogError("_DoAreaClosed, info:{0}, IsClosed:{1}", info, (info != null && info.IsClosed));
        string txt_closed;
        string txt_facebook_url;
        txt_closed = info == null ? "Oops. It is not open in your area yet. Please visit our fanpage for further information." : info.closed_info;
        txt_facebook_url = info == null ? "http://www.fanpage.example/" : info.closed_url;
        txt_closed += string.Format("\n:location:{0}, language:{1}", App.GetDeviceLocationId(), App.GetDeviceLangId());
        DefaultSdk.FacebookUrl = txt_facebook_url;
        App.sdk.CallSDKFunc("ShowDialog", "false", string.Empty, txt_closed, "View", "Quit", string.Empty, "open_facebook");
        SetLoadingStatus(txt_closed);
        while (true)
            yield return 10000;
    }

    /// <summary>
    /// Shows the area panel and waits until it is visible. It then starts the loader's background
    /// sound and hooks the UI click sound, and raises the frame rate to 60 while the panel
    /// animates. It polls until the player picks an area, then hides the panel. Finally it restores
    /// the frame rate and unhooks the sound handler, and stores the choice in _selected_area_id.
    /// </summary>
    IEnumerator _SelectArea(string def_area_id)
    {
        SelectAreaPanel panel = new SelectAreaPanel();
        panel.def_area_id = def_area_id;
        panel.Show();
        while (!panel.Visible)
            yield return null;
        // This _sound is the one _StopSound fades out and destroys before GameBase starts.
        _sound = SimpleUtils.CreateFromResource<SimpleSound>("sound/simple_sound", true);
        _sound.as_bg.Play();
        Task.RunSubTask(
          SimpleUtils.ChangeVolume(_sound.as_bg, 0, 1f, 1f));
        // PlayUISound uses _sound.as_click, which is created just above, before the handler is
        // subscribed.
        UnityEngine.EventSystems.UIBehaviour.BordcastEvent += PlayUISound;

        var frame_rate = Application.targetFrameRate;
        Application.targetFrameRate = 60;
        App.DrawBigLoadingEnabled = false;
        yield return Task.Call(panel.PlayShow());
        while (panel.selected_area_id == null)
            yield return null;
        yield return Task.Call(panel.PlayHide());
        // The big loading overlay is turned back on and its alpha changed before panel.Hide(), so
        // the overlay is in place when the panel goes.
        App.DrawBigLoadingEnabled = true;
        yield return Task.Call(
          App.ChangeBigLoadingAlpha(0, 1f, 0.8f));
        panel.Hide();
        UnityEngine.EventSystems.UIBehaviour.BordcastEvent -= PlayUISound;
        Application.targetFrameRate = frame_rate;
        _selected_area_id = panel.selected_area_id;
    }

    private SimpleSound _sound;
    /// <summary>
    /// Does nothing when no sound was created; otherwise it fades the volume out, then stops and
    /// destroys the sound object.
    /// </summary>
    IEnumerator _StopSound()
    {
        if (_sound != null)
        {
            yield return Task.Call(
              SimpleUtils.ChangeVolume(_sound.as_bg, 1f, 0f, 1f));
            _sound.as_bg.Stop();
            UnityEngine.Object.Destroy(_sound.gameObject);
        }
    }

    private void PlayUISound(UnityEngine.EventSystems.UIBehaviour sender, string type, UnityEngine.EventSystems.UIEventData eventData)
    {
        // 播放通用按钮声音
        if (type == "Up")
        {
            string name = sender.name;
            // Senders whose object name starts with "ui_" are skipped, and a click plays only for
            // an interactable Selectable.
            if (!name.StartsWith("ui_"))
            {
                UI.Selectable ui = sender as UI.Selectable;
                if (ui != null && ui.interactable)
                {
                    _sound.as_click.Play();
                }
            }
        }
    }
    /// <summary>
    /// All progress and error text in this class reaches the screen through App.BigLoadingMessage.
    /// </summary>
    private void SetLoadingStatus(string msg)
    {
        App.BigLoadingMessage = msg;
    }

    private string _selected_area_id;

    /// <summary>
    /// Builds the download URL and opens the SDK dialog whose "download_app" action uses
    /// DefaultSdk.DownloadAppUrl. A null url becomes res_url + "bin/" + the app binary name for
    /// ver. A "./x.apk" url becomes res_url + "bin/x.apk", since Substring(1) keeps the slash. Any
    /// other url is used as given. A null title or desc falls back to localized text.
    /// </summary>
    public void ShowDownload(string ver, string url = null, string title = null, string desc = null)
    {
        if (url == null)
        {
            url = Config.res_url + "bin/" + BuilderConfig.GetAppBinName(ver);
        }
        else if (url.StartsWith("./"))
        {
            url = Config.res_url + "bin" + url.Substring(1);
        }
        if (title == null)
        {
            title = LocalLang.GetLang("txt_new_app_title");
        }
        if (desc == null)
        {
            desc = LocalLang.GetLang("txt_new_app_desc");
        }
        string download = LocalLang.GetLang("btn_download");
        string exit = LocalLang.GetLang("btn_exit");
        DefaultSdk.DownloadAppUrl = url;
        App.sdk.CallSDKFunc("ShowDialog", "false", title, desc, download, exit, string.Empty, "download_app"
      );  

    }


    /// <summary>
    /// Also passed to AppLoader.ShowLoadError as the retry callback, so a retry restarts from the
    /// platform list.
    /// </summary>
    void StartGetPlatformInfo()
    {
        _task.Start(_GetPlatformInfo());
    }

    /// <summary>
    /// A null or empty platform list shows LoadPlatformError and offers a retry. A single platform
    /// is entered directly, and two or more go to the selection screen.
    /// </summary>
    IEnumerator _GetPlatformInfo()
    {
        SetLoadingStatus(LocalLang.GetLang("stat_get_platform_info"));

        yield return Task.Call(_LoadPlatformInfo());
        List<PlatformInfo> list = model.platform_list;
        if (list == null || list.Count == 0)
        {
            SetLoadingStatus(LoadPlatformError);
            AppLoader.ShowLoadError(StartGetPlatformInfo);
            yield break;
        }
        if (list.Count == 1)
        {
            yield return Task.Call(_EnterPlatform(list[0]));
            yield break;
        }
        yield return Task.Call(_SelectPlatform(list));
    }

    public string LoadPlatformError { get; private set; }

    static string GetAreaUrl(WorldConfig.AreaInfo info)
    {
        string file_name = "servinfo";
        file_name += ".php";
        string param = string.Format("os_name={0}&ly_name={1}&version={2}&kl_unition_id={3}&dev_loc_id={4}",
                             BuilderConfig.os_name, BuilderConfig.ly_name, BuilderConfig.local_version, BuilderConfig.ly_id, App.GetDeviceLocationId());
        string url = info.domain;
        if (!url.StartsWith("http"))
        {
            url = "http://" + url;
        }
        if (url.Contains(".php") == false)
        {
            url = url + "/" + file_name + "?" + param;
        }
        else if (url.Contains("?") == false)
        {
            url = url + "?" + param;
        }
        else
        {
            url = url + "&" + param;
        }


        if (BuilderConfig.is_app_store)
            url = url.Replace("http:", "https:");
        return url;
    }

    /// <summary>
    /// Draws platform buttons, a texture-quality toggle row and a language toggle row through an
    /// immediate-mode GUI callback registered on App.OnGUIEvent2. The callback runs on each GUI
    /// event, and a button click stores the chosen platform in result. The coroutine polls result
    /// once per frame, unregisters the callback, applies the changed settings, and enters the
    /// platform.
    /// </summary>
    IEnumerator _SelectPlatform(List<PlatformInfo> list)
    {
        Log.LogGameState("_SelectPlatform, count:{0}", list.Count);

        string str = string.Format(": {0}/{1} => {2}/{3}",
                                   App.GetDeviceLocationId(), App.GetDeviceLangId(), BuilderConfig.area_id, BuilderConfig.lang_id);
        SetLoadingStatus(LocalLang.GetLang("stat_select_platform") + str);

        PlatformInfo result = null;

        int btn_w = GUIScale.Scale(200);
        int btn_h = GUIScale.Scale(40);
        int btn_spacing = GUIScale.Scale(10);
        // Button texts follow list order, so the clicked index maps straight back to
        // list[btn_idx].
        var btn_textss = list.ConvertAll(x => x.name).ToArray();

        int tog_w = GUIScale.Scale(120);
        int tog_h = GUIScale.Scale(30);
        int tog_spacing = GUIScale.Scale(10);
        var tog_texts = new[] {"自动", "高画质", "低画质"};

        int tog_w2 = GUIScale.Scale(40);
        int tog_h2 = GUIScale.Scale(30);
        int tog_spacing2 = GUIScale.Scale(5);
        // Language ids are sorted, and lang_index is the current language's position, which is -1
        // when it is not in the list.
        var tog_texts2 = WorldConfig.GetLangList().OrderBy(x => x.id).Select(x => x.id).ToArray();
        int tex_quality_index = 0;
        int lang_index = Array.IndexOf(tog_texts2, BuilderConfig.lang_id);
        int last_lang_index = lang_index;

        Action _onGUILoadOk = delegate
        {
            var screen_rect = new Rect(0, 0, Screen.width, Screen.height);
            Rect btn_rect;
            Rect tog_rect, tog_rect2;

            float _y = 0;
            _y = GUIScale.Scale(50);
            int btn_idx = DrawButtonList(screen_rect, _y, btn_textss, btn_w, btn_h, btn_spacing, out btn_rect);
            if (btn_idx >= 0)
            {
                result = list[btn_idx];
            }

            // Each row is placed below the rectangle the previous row returned.
            _y = btn_rect.yMax + btn_spacing;
            tex_quality_index = DrawToggleList(screen_rect, _y, tex_quality_index, tog_texts, tog_w, tog_h, tog_spacing, out tog_rect);

            _y = tog_rect.yMax + btn_spacing;
            lang_index = DrawToggleList(screen_rect, _y, lang_index, tog_texts2, tog_w2, tog_h2, tog_spacing2, out tog_rect2);
        };
        App.OnGUIEvent2 += _onGUILoadOk;

        while (result == null)
            yield return null;
        App.OnGUIEvent2 -= _onGUILoadOk;

        // The language is saved and reloaded only when the toggle moved from its starting index.
        if (lang_index != last_lang_index)
        {
            BuilderConfig.lang_id = tog_texts2[lang_index];
            App.SaveLangCofnig(BuilderConfig.lang_id);
            LocalLang.Load();
        }

        // Index 0 is the first quality toggle; choosing it leaves the existing tex_quality
        // unchanged.
        if (tex_quality_index > 0)
        {
            App.config.tex_quality = tex_quality_index;
            App.SaveTexQualityConfig(tex_quality_index);
        }
        Log.LogGameState("_SelectPlatform, tex_quality:{0}, lang_id:{1}", App.config.tex_quality, BuilderConfig.lang_id);

        yield return Task.Call(_EnterPlatform(result));


    }


    /// <summary>
    /// Records the platform in the model and globals, loads its config, settles the language, and
    /// runs the GDPR and version checks. It then loads GameBase, unless the type BaseMain already
    /// resolves, and starts it. A missing config offers a retry, while a version mismatch stops
    /// with the message set by CheckVersion1.
    /// </summary>
    IEnumerator _EnterPlatform(PlatformInfo pi)
    {
        Log.LogInfo("_EnterPlatform, name:{0}, res_url:{1}, res_ip:{2}", pi.name, pi.res_url, pi.res_ip);
        SetLoadingStatus(LocalLang.GetLang("stat_load_gamebase"));
        model.platform = pi;
        model.last_platform = pi;
        Config.res_url = pi.res_url;
        // is_test_169 is computed from the platform's res_url before any local override below.
        App.is_test_169 = pi.res_url.Contains("192.168.0.169") || pi.res_url.Contains("192.168.1.169");
        App._hide_error = (pi.hide_error != 0);
        App.is_shenhe = pi.is_shenhe == 1;
        if (LocalConfig.res_url != null)
        {
            Log.LogInfo("use local res_url:{0}", LocalConfig.res_url);
            Config.res_url = LocalConfig.res_url;
        }

        yield return Task.Call(_LoadPlatformConfig(pi));
        if (pi.config == null)
        {
            SetLoadingStatus(LoadPlatformConfigError);
            AppLoader.ShowLoadError(StartGetPlatformInfo);
            yield break;
        }

        string last_lang_id = BuilderConfig.lang_id;
        _InitLangConfig(pi);
        // LocalLang is reloaded only when _InitLangConfig changed the language.
        if (last_lang_id != BuilderConfig.lang_id)
            LocalLang.Load();

        yield return Task.Call(CheckGdpr());
        yield return Task.Call(CheckVersion1());
        if (CheckVersion1Error != null)
        {
            SetLoadingStatus(CheckVersion1Error);
            yield break;
        }

        // 检测 GameBase 更新
        string local_dir = App.GetLocalSavePath();
        // If reading the local version.txt fails, an IO error is shown and startup stops.
        LocalIniFile local_vi = AppLoader.local_version_info = new LocalIniFile();
        string ver_fname = Path.Combine(local_dir, "version.txt");
        Log.LogInfo("load local version:{0}", ver_fname);
        try
        {
            local_vi.Load(ver_fname);
        }
        catch (Exception e)
        {
            HandleIOError(local_vi.Pathname, true, e);
            yield break;
        }

        RemoteIniFile remote_vi = AppLoader.remote_version_info1 = new RemoteIniFile();
        remote_vi.Load(Config.ShareAssetPath, pi.config);

        string base_dat_fname = "GameBase.dll.gz";
        string base_type_name = "BaseMain";
        // If BaseMain already resolves from the loaded assemblies, the whole dynamic load below is
        // skipped.
        Type base_type = Type.GetType(base_type_name);
        if (base_type == null)
        {
            {
                string dll_name = "GameBase.dll";
                string symbol_name = dll_name + ".mdb";
                DataFile df = new DataFile();
                Action update_act = null;
                string browser_version = null;

                // Sources are tried in order: an editor-local GameBase.dll (plus .mdb symbols)
                // when the config flag allows it, then a copy in the save path while the profiler
                // is enabled, then the compressed .dat, either cached locally or downloaded.
                bool loaded = false;
                if (!loaded && UnityEngine.Application.isEditor &&
                    App.config._use_local_dll_base && File.Exists(dll_name))
                {
                    Log.LogGameState("load editor dll: {0}", dll_name);
                    byte[] dll_data = File.ReadAllBytes(dll_name);
                    df.AddData(dll_name, dll_data);
                    // add symbol file
                    if (File.Exists(symbol_name))
                    {
                        Log.LogGameState("load editor symbol: {0}", symbol_name);
                        dll_data = File.ReadAllBytes(symbol_name);
                        df.AddData(symbol_name, dll_data);
                    }
                    loaded = true;
                }

                if (!loaded && UnityEngine.Profiler.enabled)
                {
                    string read_pathname = Path.Combine(App.GetLocalSavePath(), dll_name);
                    if (File.Exists(read_pathname))
                    {
                        Log.LogGameState("load local-profile dll: {0}", read_pathname);
                        byte[] bytes = File.ReadAllBytes(read_pathname);
                        df.AddData(dll_name, bytes);
                        loaded = true;
                    }
                }
                if (!loaded)
                {
                    byte[] zip_data = null;

                    string remote_version_num = remote_vi.GetDllVer();
                    browser_version = local_vi.GetDllVer();

                    var local_dat_fname = Path.Combine(local_dir, base_dat_fname);
                    Log.LogInfo("use www, remote_version:{0}, local_version:{1}, dat_fname:{2}", remote_version_num, browser_version, base_dat_fname);
                    // The cache is used only when the file exists and the locally recorded version
                    // equals the remote one; a null local version forces a download.
                    if (File.Exists(local_dat_fname) &&
                        browser_version != null && browser_version == remote_version_num)
                    {
                        // load from local
                        Log.LogInfo("load local dat:{0}", local_dat_fname);
                        zip_data = File.ReadAllBytes(local_dat_fname);
                    }
                    else
                    {
                        string rel_url = Config.ShareAssetbundlesUrl;
                        string rel_pathname = "share_data/plugins/" + base_dat_fname;
                        string url = WWWLoader.GetVersionedUrl(rel_url, rel_pathname, remote_version_num);
                        var www = new WWWLoader(url);
                        Log.LogInfo("load remote dat:{0}", url);
                        while (www.IsDone == false)
                            yield return null;

                        if (www.HasError)
                        {
                            SetLoadingStatus("load www failed:" + rel_pathname);
                            AppLoader.ShowLoadError(StartGetPlatformInfo);
                            yield break;
                        }
                        zip_data = www.Bytes;
                        www.Dispose();
                        // The cache write is deferred and runs only after BaseMain has loaded, so
                        // a download whose assembly fails to load is not written to the cache.
                        update_act = delegate
                        {
                            Log.LogInfo("save lcoal dat, fname:{0}", local_dat_fname);
                            ZipUtils.DecompressFast(zip_data);
                            File.WriteAllBytes(local_dat_fname, zip_data);
                            local_vi.SetDllVer(remote_version_num);
                        };
                    }
                    try
                    {
                        // Two decompression passes produce the raw dll bytes; any exception stops
                        // startup with a status message.
                        zip_data = ZipUtils.DecompressFast(zip_data);
                        byte[] dll_data = ZipUtils.Decompress(zip_data);
                        df.AddData(dll_name, dll_data);
                    }
                    catch (Exception)
                    {
                        SetLoadingStatus("Decompress GameBase Failed!");
                        yield break;
                    }

                    // Recorded as the local version once the assembly loads below.
                    browser_version = remote_version_num;
                    loaded = true;
                }
                Log.LogInfo("load assembly");

                SetLoadingStatus(LocalLang.GetLang("stat_init_gamebase"));
                try
                {
                    // "0" is written before Assembly.Load, so an interrupted load leaves "0"
                    // recorded, which at the cache check matches only a remote version of "0". If
                    // the write fails, an IO error is shown.
                    local_vi.SetDllVer("0");
                }
                catch (Exception e)
                {
                    HandleIOError(local_vi.Pathname, false, e);
                    yield break;
                }
                Assembly assembly = null;
                try
                {
                    var dll_data = df.GetData2(dll_name);
                    var symbol_data = df.GetData2(symbol_name);
                    assembly = Assembly.Load(dll_data, symbol_data);
                    base_type = assembly.GetType(base_type_name);
                }
                catch (Exception e)
                {
                    // Load errors are only logged; what the user sees is the "Cant load type"
                    // status below.
                    Log.LogError(e.Message);
                }
                if (base_type == null)
                {
                    SetLoadingStatus("Cant load type:" + base_type_name);
                    yield break;
                }
                // browser_version is null on the editor and profiler paths, so for those loads the
                // recorded version stays "0".
                if (browser_version != null)
                {
                    local_vi.SetDllVer(browser_version);
                }

                if (update_act != null)
                {
                    update_act();
                    update_act = null;
                }
            }
        }



        yield return Task.Call(_StartGameBase(base_type));
    }

    /// <summary>
    /// Formats the localized "err_io" template with the file name and exception message, and shows
    /// it.
    /// </summary>
    void HandleIOError(string fname, bool is_read, Exception e)
    {
        string err = LocalLang.GetLang("err_io", fname, e.Message);
        SetLoadingStatus(err);
    }


    /// <summary>
    /// 是否显示Gdpr对话框
    /// </summary>
    public IEnumerator CheckGdpr()
    {
        // Applies only to NA builds without a "GDPR" PlayerPrefs key. If ShowGdpr opened a dialog,
        // this polls once per frame: cancel re-opens the dialog, and ShowGdpr clears both flags
        // again, while OK ends the wait. With no GDPR config entry it returns at once.
        if (App.IsNa)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("GDPR"))
            {
                bool isShowDialog = ShowGdpr();
                if (isShowDialog)
                {
                    while (true)
                    {
                        if (DefaultSdk.isGdprDialogCancelClicked)
                        {
                            ShowGdpr();
                        }
                        else if (DefaultSdk.isGdprDialogOkClicked)
                        {
                            break;
                        }
                        yield return null;
                    }
                }
            }
        }
    }


    /// <summary>
    /// 显示gdpr对话框
    /// </summary>
    public bool ShowGdpr()
    {
        // Looks up the language-specific key, then the English one. Example: os "android", lang
        // "pt" → "GDPR-android--lpt", then "GDPR-android--len". The value is parsed as query-style
        // key=value pairs, and the click flags are reset before the dialog opens, so CheckGdpr
        // sees only new clicks.
        var config = MM.game_loader.model.platform.config;
        string key = "GDPR-" + BuilderConfig.os_name + "--l" + BuilderConfig.lang_id;
        string key2 = "GDPR-" + BuilderConfig.os_name + "--len";
        string config_str = string.Empty;
        if (config.TryGetValue(key, out config_str)
          || config.TryGetValue(key2, out config_str))
        {
            var kv = TextParser.ParseUrl(config_str);
            string title;
            string desc;
            string url;
            string cancel_str, confirm_str;
            kv.TryGetValue("title", out title);
            kv.TryGetValue("desc", out desc);
            kv.TryGetValue("url", out url);
            kv.TryGetValue("cancel", out cancel_str);
            kv.TryGetValue("ok", out confirm_str);
            DefaultSdk.GDPR_Url = url;
            DefaultSdk.isGdprDialogCancelClicked = false;
            DefaultSdk.isGdprDialogOkClicked = false;
            Log.LogInfo(" CheckGdpr, cancel_str:{0}, title:{1}, desc:{2}, url:{3}, ok: {4}", cancel_str, title, desc, url, confirm_str);
            App.sdk.CallSDKFunc("ShowSeltenorDialog", "false", title, desc, confirm_str, cancel_str, string.Empty, "open_gdpr");
            return true;
        }
        return false;
    }


    /// <summary>
    /// 检测配置中的版本是否和当前版本一致
    /// </summary>
    public IEnumerator CheckVersion1()
    {
        // Cleared first so a stale error from an earlier run does not stop this one.
        CheckVersion1Error = null;

        Log.LogGameState("CheckVersion1, ly_name:{0}, local_version:{1}", BuilderConfig.ly_name, BuilderConfig.local_version);
        var local_ver = new VersionNum(BuilderConfig.local_version);
        var config = MM.game_loader.model.platform.config;
        string prefix = BuilderConfig.GetAppId() + "-" + BuilderConfig.os_name;
        string config_str;

        // Channel-specific entries are tried in order: the ly_name_id key, then the
        // version-and-channel key, then "<app id>-<os>"; the first one found wins.
        if (config.TryGetValue(BuilderConfig.ly_name_id, out config_str) ||
          config.TryGetValue(BuilderConfig.GetVersionAndLianYun(), out config_str) ||
          config.TryGetValue(prefix, out config_str))

        {
            var kv = TextParser.ParseUrl(config_str);
            string ver_str;
            string title;
            string desc;
            string url;
            kv.TryGetValue("version", out ver_str);
            kv.TryGetValue("title", out title);
            kv.TryGetValue("desc", out desc);
            kv.TryGetValue("url", out url);
            Log.LogGameState(" check ly-config, version:{0}, title:{1}, desc:{2}, url:{3}",
                          ver_str, title, desc, url);
            if (!string.IsNullOrEmpty(ver_str))
            {
                var ver = new VersionNum(ver_str);
                // Only major and minor are compared, in both directions. Example: local 1.2.5
                // against config 1.2.9 passes; against 1.3.0 it sets the error and shows the
                // download dialog with the entry's url, title and desc.
                if (!local_ver.IsMajorMinorEqual(ver))
                {
                    CheckVersion1Error = string.Format(LocalLang.GetLang("err_version_imcompare"), local_ver, ver);
                    ShowDownload(ver_str, url, title, desc);
                }
            }
        }
        else
        {
            // Without a channel entry, only a local major.minor below "oldest_version" fails. The
            // download dialog then uses "default_version" for the binary name, while the error
            // message shows the oldest version.
            string low_ver_str = ConfigFileUtils.GetOldestVersion(config, "oldest_version");
            if (!string.IsNullOrEmpty(low_ver_str))
            {
                var low_ver = new VersionNum(low_ver_str);
                if (local_ver.IsMajorMinorLess(low_ver))
                {
                    low_ver_str = ConfigFileUtils.GetOldestVersion(config, "default_version");
                    CheckVersion1Error = string.Format(LocalLang.GetLang("err_version_imcompare"), local_ver, low_ver);
                    ShowDownload(low_ver_str);
                }
            }
        }
        // Runs synchronously; the IEnumerator form only lets callers use Task.Call.
        yield break;
    }



    public string CheckVersion1Error { get; private set; }
    /// <summary>
    /// Clears config and config_time first, so on failure pi.config is null, which callers check.
    /// The config text carried in the platform info is used unless it is empty or local res_url
    /// mode is on; otherwise it is downloaded from ServerVersionConfigUrl. The text is parsed as
    /// INI and stamped with realtimeSinceStartup.
    /// </summary>
    IEnumerator _LoadPlatformConfig(PlatformInfo pi)
    {
        pi.config = null;
        pi.config_time = 0;
        LoadPlatformConfigError = null;
        string config_str = pi.config_str;
        if (LocalConfig.use_local_res_url)
        {
            config_str = null;
        }
        if (string.IsNullOrEmpty(config_str))
        {
            // The missing-field error is not logged for test-169 servers.
            if (!App.is_test_169)
            {
                Log.LogError("平台信息中缺少 config_str 字段");
            }
            string filename = Config.ServerVersionConfigUrl;
            filename = WWWLoader.GetVersionedUrl(filename);
            var www = new WWWLoader(filename);
            Log.LogGameState("load config, url:{0}", filename);
            while (www.IsDone == false)
                yield return null;
            if (www.HasError)
            {
                LoadPlatformConfigError = "cant load config_str: " + www.Error;
                yield break;
            }
            else
            {
                config_str = www.Text;
                www.Dispose();
            }
        }
        {
            var kv = TextParser.ParseIni(config_str);
            Log.LogInfo("_LoadPlatformConfig, count:{0}, text:\n{1}", kv.Count, config_str);
            pi.config = kv;
            pi.config_time = Time.realtimeSinceStartup;
        }

    }

    public string LoadPlatformConfigError { get; private set; }

    /// <summary>
    /// Reloads the platform list and the config of the platform entered last, matched by name, and
    /// stores it back in the model only if all steps succeed. The last platform is captured before
    /// model.Clear(), and a previous platform must exist. Failures are reported through
    /// UpdatePlatformError rather than on screen.
    /// </summary>
    public IEnumerator UpdatePlatform()
    {
        PlatformInfo pi = model.last_platform;
        model.Clear();
        UpdatePlatformError = null;
        yield return Task.Call(_LoadPlatformInfo());
        List<PlatformInfo> list = model.platform_list;
        if (list == null)
        {
            UpdatePlatformError = LoadPlatformError;
            yield break;
        }
        // Matching is by name, so a platform renamed on the server is reported as not found.
        PlatformInfo pi1 = list.Find(x => x.name == pi.name);
        if (pi1 == null)
        {
            UpdatePlatformError = "Cant find platform:" + pi.name;
            yield break;
        }
        yield return Task.Call(_LoadPlatformConfig(pi1));
        if (pi1.config == null)
        {
            UpdatePlatformError = "Cant load platform-config";
            yield break;
        }
        model.platform = pi1;
        model.last_platform = pi1;
    }

    public string UpdatePlatformError { get; private set; }
}
