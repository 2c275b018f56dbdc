/*
 * Connects the game's plugin layer to the app loop. Init creates the pursue effect, the network
 * and the protobuf settings, subscribes handlers to app, scene and UI events, applies the config,
 * and then starts a watchdog thread. On each update event, OnUpdate bumps a counter, reapplies the
 * config to camera layers, ticks the subsystems unless logic is paused, and once per second fires
 * UpdatePer1sEvent and records memory info. The watchdog thread reads that same counter to detect
 * a stalled main thread. Escape, restart, quit and scene-change events lead to back navigation,
 * closing the connection, and clearing per-module temporary data.
 */
using System;
using Debug = UnityEngine.Debug;
using UnityEngine;
using System.Collections.Generic;

using mygui2;
using System.Runtime.CompilerServices;
using System.Threading;
using Net;


static partial class PluginApp
{
    public static HeadInfoPanel head_info_panel = null;
    public static FightTextPanel fight_text_panel = null;

    public static PursueEffectManager pursueEffect = null;

    public static Network network = null; // 网络管理

    /// <summary>
    /// Incremented at the very start of OnUpdate, before any early return, so the watchdog sees
    /// progress even while the app is not yet initialised or logic is paused.
    /// </summary>
    private static int _update_count = 0;
    private static Thread _thread = null;

    public static bool is_debug = false;

    /// <summary>
    /// Backing delegate for UpdatePer1sEvent. The accessors below swap it with compare-exchange so
    /// that subscribers on different threads cannot overwrite each other's changes.
    /// </summary>
    static Action _update_per_1s_handler;
    // 每秒调用一次
    public static event Action UpdatePer1sEvent
    {
        add
        {
            Action old_event, cur_event;

            for (; ; )
            {
                old_event = _update_per_1s_handler;
                cur_event = (Action)(Delegate.Combine(old_event, value));

                // The swap only succeeds if the field still holds the value read above. If another
                // thread changed it in between, the comparison fails and the loop rebuilds the
                // delegate from the fresh value.
                if (old_event == System.Threading.Interlocked.CompareExchange(ref _update_per_1s_handler, cur_event, old_event))
                {
                    break;
                }
            }
        }

        remove
        {
            Action old_event, cur_event;

            for (; ; )
            {
                old_event = _update_per_1s_handler;
                // Delegate.Remove drops the last matching occurrence; if value was never added the
                // combined delegate comes back unchanged.
                cur_event = (Action)(Delegate.Remove(old_event, value));

                if (old_event == System.Threading.Interlocked.CompareExchange(ref _update_per_1s_handler, cur_event, old_event))
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Counts how many times the one-second tick in OnUpdate has fired.
    /// </summary>
    public static int UpdatePer1sCount = 0;
    /// <summary>
    /// Time.time at which the next one-second tick fires; it starts at 0, so the first update after
    /// init fires it immediately.
    /// </summary>
    static float _time_update_per_1s;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Init()
    {
        Log.LogGameState("PluginApp Init");

        // In both branches this ends with is_debug set to true.
        CheckBuildOptions();

        pursueEffect = PursueEffectManager.CreateInstance("3D/UI3D_1/PursueEffectUI1");

        // 子系统
        network = new Network();

        // 数据协议初始化
        ResiterPBCPkgs();

        PBBase.CPBBase.PBDBG_ENABLE_TRACE_ENC_DEC_FIELD = App.config.trace_encdec_detail;
        PBBase.CPBBase.g_pIPBLogger = new PBLogger();

        ObjPart.InitCache();

        resource.BundleManager.SetSceneCacheSizeNew();

        bool is_editor = Application.isEditor;

        if (is_editor)
        {
            MapMaskRender mapMaskRender = App.main.gameObject.AddComponent<MapMaskRender>();
            mapMaskRender.enabled = false;
        }

        // Handlers are attached only after the network and caches exist, because OnUpdate and
        // OnQuit use them.
        InitEventHandlers();

        // Applies layer visibility once before the first update.
        UpdateConfig();

        // Started last; its first read of _update_count becomes the watchdog's baseline.
        _thread = new System.Threading.Thread(DeamonThread);
        _thread.Start();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void CheckBuildOptions()
    {
        if (!Application.isEditor)
        {
            Log.LogError("MIGHT_BE_CHEAT exist!!!! 禁止加载这个宏");
        }
        else
        {
            Log.LogWarning("SCMethod 不建议外网开启"); // 不建议外网开启

            Log.LogWarning("NEED_FULL_POINT_DEFINE 不建议外网开启");
        }

        is_debug = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void InitEventHandlers()
    {
        App.UpdateEvent += OnUpdate;
        App.LateUpdateEvent += OnLateUpdate;

        App.OnGUIEvent += OnGUI;

        App.OnApplicationQuitEvent += OnQuit;

        BaseApp.RestartEvent += OnRestart;
        BaseApp.PressSysKeyEvent += OnPressSysKey;

        mygui2.UIChain.HideSceneChangeEvent += OnHideSceneChange;

        PluginMM.scene.LeaveBehvaiourEvent += OnLeaveBehaviour;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void OnUpdate()
    {
        _update_count++;

        // Until the app is initialised, neither the config nor any subsystem is touched.
        if (!PluginMM.is_init_app)
        {
            return;
        }

        UpdateConfig();

        //测试用
        if (Input.GetKeyDown(KeyCode.Menu))
        {
            if (App.is_test_169)
            {
                PluginMM.gmt.ShowControlPanel(true);
            }
        }

        if (Input.GetKeyDown(KeyCode.F4))
        {
            PluginMM.gmt.ShowControlPanel(true);
        }

        // With logic paused, the subsystem ticks and the one-second tick stop, but the F4 and Menu
        // keys above still open the control panel.
        if (BaseApp.config.pause_logic)
        {
            return;
        }

        PluginMM.network.Update();
        PluginMM.scene.Update();
        PluginMM.obj.Update();
        PluginMM.mainRole.Update();
        PluginMM.scenario.Update();

        SceneTask.Update();

        PluginTest.Update();

        float time_now = Time.time;

        // The next tick is scheduled from the current time, not the previous target: time_now 10.3
        // against a target of 10 sets the next one to 11.3, so a long frame never causes a burst
        // of catch-up ticks.
        if (time_now >= _time_update_per_1s)
        {
            _time_update_per_1s = time_now + 1;
            UpdatePer1sCount++;
            if (_update_per_1s_handler != null)
            {
                _update_per_1s_handler();
            }

            string memory_str = MySystemInfo.GetMemoryStr();
            KLCrashReport.AddCustomInfo("SceneDBG", memory_str, true);
            Console.WriteLine("TrackMemoryInfo" + memory_str);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void UpdateConfig()
    {
        BaseConfig config = BaseApp.config;

        PBLoggerConsole.g_bDumpTableTxt = config.trace_protobuf;

        // The other-appearance setting only applies in the main city or newcomer scene; everywhere
        // else others are always shown.
        PluginMM.obj.OtherAppearVisibleSetting = PluginMM.scene.IsMainCityOrNewCommer ? config.show_other_appear : true;

        PluginMM.camera.SetLayerVisible(ObjLayer.SHADOW, config.show_shadow);

        PluginMM.camera.SetLayerVisible(ObjLayer.EX_EFFECT, config.show_ex_effect);

        // Both scene-thing layers follow one setting, while SCENE_EFFECT is forced on regardless
        // of config.
        PluginMM.camera.SetLayerVisible(ObjLayer.ONE_SCENE_THING, config.show_scene_things);
        PluginMM.camera.SetLayerVisible(ObjLayer.TWO_SCENE_THING, config.show_scene_things);

        PluginMM.camera.SetLayerVisible(ObjLayer.SCENE_EFFECT, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void OnGUI()
    {
        PluginTest.OnGUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void OnLateUpdate()
    {
        PluginMM.scene.LateUpdate();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void OnQuit()
    {
        network.Close("OnQuit 退出游戏");
        // The watchdog is not stopped; marking it a background thread lets the process exit
        // without waiting for its endless loop.
        _thread.IsBackground = true; // .NET 不支持 Thread.Abort: 守护线程随进程结束
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void OnRestart()
    {
        Log.LogGameState("OnRestartGame 关闭连接");

        PluginMM.FireOnRestart();

        network.Close("OnRestartGame 关闭连接");

        // Clears the receive-disable flag so that a restarted session receives again.
        Net.GameSocket.Debug_DisableRecv = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void OnPressSysKey(object info)
    {
        // Skips keys another handler already consumed, and only marks Escape as used when
        // OnPressBack reports it handled.
        if (((SysKeyInfo)info).used)
        {
            return;
        }

        if (((SysKeyInfo)info).code == KeyCode.Escape)
        {
            if (OnPressBack())
            {
                ((SysKeyInfo)info).used = true;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool OnPressBack()
    {
        // close_directly is true only outside the test mode when the GM panel has not been opened
        // in config; otherwise the control panel is shown, and back handling continues either way.
        bool close_directly = false;
        if (App.is_test_169)
        {
            close_directly = false;
        }
        else
        {
            close_directly = !(BaseApp.config.has_open_gmt);
        }

        if (!close_directly)
        {
            PluginMM.gmt.ShowControlPanel(true);
        }

        // Close
        if (mygui2.UIChain.OnPressBack())
        {
            Log.LogInfo("PluginApp 走Close流程");
            return true;
        }

        // Back
        if (!PluginMM.scene.IsEntering)
        {
            ISceneBehavior behaviour = PluginMM.scene.CurrentBehavior;

            bool handled = behaviour == null ? false : behaviour.OnPressBack();

            if (handled)
            {
                Log.LogInfo("PluginApp 走Back流程");
                return true;
            }
        }

        if (PluginMM.mainui.right_menu.IsExpand)
        {
            PluginMM.mainui.right_menu.PlayExpand(false);
            return true;
        }

        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ClearAllCaches()
    {
        Log.LogGameState("ClearAllCaches");

        resource.BundleManager.ClearCache(true);

        ItemCache.instance.ClearAll(false);

        GameObjectCache.ClearAllCaches();

        mygui2.UILogic.ClearPreload();

        DBUtils.ClearDB();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ClearAllLogs()
    {
        MyExpception.ClearLogs();
        Log.ClearLogs();
        task_guide.GuideManager.ClearLogs();
        scenario.TriggerManager.ClearLogs();
        GameObjectCache.ClearLogs();

        resource.DownloadManager.NameList.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void OnLeaveBehaviour(object bhv)
    {
        // Behaviours that are not a Control are ignored.
        Control c = bhv as Control;

        if (c == null)
        {
            return;
        }

        _ClearTmpData(c);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void OnHideSceneChange()
    {
        // Clears data only when the scene becomes hidden, not when it is shown again.
        if (!mygui2.UIChain.HideScene)
        {
            return;
        }

        foreach (var b in ModuleBase.ModuleList)
        {
            Control c = b as Control;
            if (c == null)
            {
                continue;
            }
            // Scene behaviours are skipped here; they are cleared through OnLeaveBehaviour when
            // left instead.
            if (c is ISceneBehavior)
            {
                continue;
            }
            _ClearTmpData(c);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void _ClearTmpData(object control)
    {
        ((ModuleBase)control).OnClearTmpData();

        // The model is read by reflection from the field named "_model"; when that yields null or
        // a non-Model, only the module itself is cleared.
        Model m = ReflectionUtils2.GetFieldValue(control, "_model") as Model;
        if (m == null)
        {
            return;
        }
        m.OnClearTmpData();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void DeamonThread()
    {
        int viewed = _update_count;

        for (;;)
        {
            // Checks every 3 seconds. If the counter has not advanced, it logs once and then polls
            // every second until the frame count moves. Example: baseline 500, still 500 after 3
            // s, so it logs, waits for 501, and the next pass adopts the new value as baseline.
            Thread.Sleep(3 * 1000);

            int curr = _update_count;

            if (curr <= viewed)
            {
                DumpDeadLoop();

                while (_update_count == viewed)
                {
                    Thread.Sleep(1 * 1000);
                }
                continue;
            }

            viewed = curr;
        }
    }

    // 主线程卡住：记下卡住时的帧计数
    static void DumpDeadLoop()
    {
        Debug.LogError("dead loop, update count " + _update_count);
    }

    /// <summary>
    /// Each profile flag registers its own group of packet ids with the network; with a flag off,
    /// that group is not registered.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void ResiterPBCPkgs()
    {
        // 移动包
        if (Net.NetConstant.PROFILE_ENABLE_MOVE_PKG_OPT)
        {
            Network.RegisterPBCBinPkgId(4022u);
            Network.RegisterPBCBinPkgId(4007u);
            Network.RegisterPBCBinPkgId(4023u);
            Network.RegisterPBCBinPkgId(4008u);
        }

        // 出现/消失包
        if (Net.NetConstant.PROFILE_ENABLE_APPEAR_DISAPPEAR_OPT)
        {
            Network.RegisterPBCBinPkgId(4005u);
            Network.RegisterPBCBinPkgId(4033u);
            Network.RegisterPBCBinPkgId(4004u);
        }

        // 战斗包
        if (Net.NetConstant.PROFILE_ENABLE_FIGHT_PKG_OPT)
        {
            Network.RegisterPBCBinPkgId(4163u);
            Network.RegisterPBCBinPkgId(4153u);
            Network.RegisterPBCBinPkgId(4154u);
            Network.RegisterPBCBinPkgId(4158u);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ShowPunish(int punish_type, object msg)
    {
        Log.LogInfo("PluginApp.ShowPunish type = {0}, msg = {1}", punish_type, msg);

        // Type 3 closes the connection at once, before the alert is even shown.
        if (punish_type == 3)
        {
            PluginApp.network.Close("Network Punish on client");
        }

        SimpleAlert p = new SimpleAlert();

        Action close_game = delegate
        {
            // On the button press, type 1 only hides the alert, type 2 also leaves the current
            // scene behaviour, and type 3 quits the application. Any other type does nothing, so
            // the alert stays up.
            switch (punish_type)
            {
                case 1:
                    p.Hide();
                    break;
                case 2:
                    p.Hide();
                    PluginMM.scene.LeaveCurrentBehaviour();
                    break;
                case 3:
                    Application.Quit();
                    break;
            }
        };

        // msg must be a string or null; any other type makes this cast throw.
        p.txt_desc = (string)msg;
        p.txt1 = "知道了";

        p.fn1 = close_game;

        // The alert stays until its button is pressed, even across a scene change.
        p.AutoHide = false;
        p.HideWhenLeaveScene = false;

        p.Show();
    }
}
