/*
 * Draws a block of developer test controls with Unity's immediate-mode GUILayout, so the whole
 * method runs again on every GUI pass and each button's action runs in the pass that reports its
 * click. Values typed into ValueFieldButton fields are held in the class's own fields, such as
 * dump_aoi_id, qualit_level and unity_adid, so they survive between passes. Controls are grouped
 * into rows by BeginHorizontal/EndHorizontal pairs. The SDK-bound controls at the end are only
 * drawn when App.sdk reports support.
 */
using System;
using UnityEngine;

namespace gmt
{
    internal partial class GMTControlPanel
    {
        /// <summary>
        /// Each row is opened and closed within one straight run of calls, and the early return
        /// below sits between rows, so no horizontal group is left open when it leaves.
        /// </summary>
        private void DrawTestOthers()
        {
            // Opens a row that must be closed by the matching EndHorizontal; an unbalanced pair
            // breaks GUILayout's layout for the pass.
            UnityEngine.GUILayout.BeginHorizontal(new GUILayoutOption[0]);
            if (GUILayout.Button("测试内存dump", new GUILayoutOption[0]))
            {
                resource.BundleManager.TestSceneBundleMemory();
            }
            if (GUILayout.Button("1", new GUILayoutOption[0]))
            {
                PluginMM.tollgate.TestCallEnterScene();
            }
            UnityEngine.GUILayout.EndHorizontal();

            UnityEngine.GUILayout.BeginHorizontal(new GUILayoutOption[0]);
            GUILayout.Label("自动挂机", new GUILayoutOption[0]);
            // GUILayout.Toggle returns the new state, so writing it straight back into the static
            // flags applies a click in the same pass.
            AutoSellaTor.auto_fight_tollgate = GUILayout.Toggle(AutoSellaTor.auto_fight_tollgate, "关卡", new GUILayoutOption[0]);
            AutoSellaTor.auto_fight_subline = GUILayout.Toggle(AutoSellaTor.auto_fight_subline, "支线", new GUILayoutOption[0]);
            AutoSellaTor.auto_open_ui = GUILayout.Toggle(AutoSellaTor.auto_open_ui, "打开UI", new GUILayoutOption[0]);
            // The caption is read from IsRuning on every pass, so after StartOrStop flips the
            // state the next pass shows the other word.
            string autoPlayLabel = AutoSellaTor.IsRuning ? "停止" : "开始";
            if (GUILayout.Button(autoPlayLabel, new GUILayoutOption[0]))
            {
                AutoSellaTor.StartOrStop();
            }
            UnityEngine.GUILayout.EndHorizontal();

            UnityEngine.GUILayout.BeginHorizontal(new GUILayoutOption[0]);
            if (GUILayout.Button("makecrash", new GUILayoutOption[0]))
            {
                // The cast gives the null argument the byte[] type, which fixes which MakeCrash
                // overload the call binds to.
                AppUtils.MakeCrash((byte[])null);
            }
            if (GUILayout.Button("开启战斗特效", new GUILayoutOption[0]))
            {
                // The exception leaves the method at once, so the rest of the panel, including the
                // EndHorizontal of this row, is not drawn in that pass.
                throw new Exception("开启战斗特效");
            }
            if (GUILayout.Button("显示传入值", new GUILayoutOption[0]))
            {
                // Cycles the index through 0, 1, 2: from 0 one click gives 1 (SystemSetting), the
                // next gives 2 (15 seconds), the next wraps to 0 (NeverSleep).
                _sleep_time_idx = (_sleep_time_idx + 1) % 3;
                int app_setai_user;
                if (_sleep_time_idx == 0)
                {
                    app_setai_user = SleepTimeout.NeverSleep;
                }
                else if (_sleep_time_idx == 1)
                {
                    app_setai_user = SleepTimeout.SystemSetting;
                }
                else
                {
                    // A positive sleepTimeout is a number of seconds; the other two branches use
                    // Unity's negative sentinel constants.
                    app_setai_user = 15;
                }
                Screen.sleepTimeout = app_setai_user;
                // Shows both the value chosen and what Screen.sleepTimeout reads back after the
                // assignment, so the two can be compared.
                BaseMM.notice.ShowTip(string.Format("app{0},sleeptime:{1}", app_setai_user, Screen.sleepTimeout), false, false);
            }
            UnityEngine.GUILayout.EndHorizontal();

            UnityEngine.GUILayout.BeginHorizontal(new GUILayoutOption[0]);
            if (GUILayout.Button("移除残留组件", new GUILayoutOption[0]))
            {
                // Searches from the UI root object, so only objects under that root are covered.
                GameObjectUtils.FindMissBehaviour(mygui2.UIManager.RootGo);
            }
            if (GUILayout.Button("重置任务引导", new GUILayoutOption[0]))
            {
                PluginMM.task_guide.Debug_Reset();
            }
            UnityEngine.GUILayout.EndHorizontal();

            // The block runs only when ValueFieldButton returns true; dump_aoi_id is passed by ref
            // so the typed id is kept across passes.
            if (ValueFieldButton<int>("外原始id", ref dump_aoi_id, "dump"))
            {
                PluginMM.obj.DumpObject(dump_aoi_id);
            }
            // The caption is rebuilt each pass from the live quality level, so after pressing the
            // button the new level shows on the next pass.
            string qualityLabel = string.Format("画质等级:{0}", QualitySettings.GetQualityLevel());
            if (ValueFieldButton<int>(qualityLabel, ref qualit_level, "设置"))
            {
                QualitySettings.SetQualityLevel(qualit_level);
            }
            if (ValueFieldButton<int>("急救效率", ref fun_id, "设置"))
            {
                // GetInfo can return null for an unknown id; the limits are logged only when an
                // entry exists, while IsFuncOpenAndTip runs either way.
                FuncOpenInfo info = PluginMM.func_open.model.GetInfo(fun_id);
                if (info != null)
                {
                    Log.LogError("等级:{0},关卡:{1}", new object[] { info.level_limit, info.task_limit });
                }
                PluginMM.func_open.IsFuncOpenAndTip(fun_id);
            }
            if (ValueFieldButton<int>("hour_sec", ref hour_sec, "设置"))
            {
                PluginMM.timer.model.hour_sec = hour_sec;
            }
            if (ValueFieldButton<int>("防沉迷间隔", ref fangchenmi_space, "设置"))
            {
                PluginMM.timer.fangchengmi_spacetime = fangchenmi_space;
            }
            if (GUILayout.Button("显示悬浮按钮", new GUILayoutOption[0]))
            {
                PluginMM.guanggao.model.SendFininsh();
            }
            if (GUILayout.Button("重置asant", new GUILayoutOption[0]))
            {
                // The key joins the prefix with the notice time, so only the stored value for the
                // current notice is reset to zero.
                MyPlayerPrefs.SetLong("asant" + BaseMM.login.model.notice_info.time, 0L);
            }
            if (GUILayout.Button("打印系统信息", new GUILayoutOption[0]))
            {
                Log.LogInfo("{0}", new object[] { MySystemInfo.GetSystemInfo("all") });
            }
            if (ValueFieldButton<string>("url", ref urlvalue, "解码"))
            {
                // An empty field is skipped, so no message panel opens for it.
                if (urlvalue != "")
                {
                    string decoded = SdkToolControl.StrDecode(urlvalue);
                    CommonMessagePanel.ShowOk("", decoded, null, null, "", 0);
                }
            }
            DrawTestHeadInfo();
            // Everything below talks to the native SDK; without support the method stops here,
            // after the head-info section.
            if (!App.sdk.IsSupported)
            {
                return;
            }

            UnityEngine.GUILayout.BeginHorizontal(new GUILayoutOption[0]);
            if (ValueFieldButton<string>("UnityADID", ref unity_adid, "ADID"))
            {
                // An empty id clears the stored ad id; any other text is passed on as the new one.
                if (unity_adid == "")
                {
                    App.sdk.CallSDKFunc("clearUnityAdId", new object[0]);
                }
                else
                {
                    App.sdk.CallSDKFunc("setUnityAdId", new object[] { unity_adid });
                }
            }
            GUILayout.Label("场景内存构建", new GUILayoutOption[0]);
            // The field is redrawn from locateMemNum each pass, so text that fails to parse, such
            // as "12a", leaves the count unchanged and reverts on the next pass.
            string memText = GUILayout.TextField(locateMemNum.ToString(), new GUILayoutOption[0]);
            int memNum;
            if (int.TryParse(memText, out memNum))
            {
                locateMemNum = memNum;
            }
            if (GUILayout.Button("手动范围临时", new GUILayoutOption[0]))
            {
                // Each click adds locateMemNum textures of 1024 by 512 pixels at two bytes a
                // pixel, about 1 MiB of pixel data each; they stay referenced by
                // locatemempointList. A zero or negative count adds none.
                for (int i = 0; i < locateMemNum; i++)
                {
                    Texture2D tul = new Texture2D(0x400, 0x200, TextureFormat.ARGB4444, false);
                    locatemempointList.Add(tul);
                }
            }
            UnityEngine.GUILayout.EndHorizontal();

            if (GUILayout.Button("巧克力--e袋0.1", new GUILayoutOption[0]))
            {
                // Starts a charge through the SDK tool with fixed product, amount and key
                // arguments.
                PluginMM.sdktool.Charge("t10eydai01", 100, "cxgxgnny", "CHARGE_KEY_PLACEHOLDER");
            }
            if (ValueFieldButton<string>("Key氚:", ref keychain_key, "设置KEY"))
            {
                if (keychain_key != "")
                {
                    // The tip reports the boolean the SDK returns; an empty key never reaches the
                    // SDK.
                    bool saved = App.sdk.CallSDKFuncBool("setAsant", new object[] { keychain_key });
                    if (saved)
                    {
                        BaseMM.notice.ShowTip("设置成功", false, false);
                    }
                    else
                    {
                        BaseMM.notice.ShowTip("设置失败", false, false);
                    }
                }
                else
                {
                    BaseMM.notice.ShowTip("KEY不能为空", false, false);
                }
            }
            if (GUILayout.Button("上传crash日志", new GUILayoutOption[0]))
            {
                // Each SDK call below passes a function name and an object array of string
                // arguments through App.sdk; an empty array means the function takes none.
                App.sdk.CallSDKFunc("dumpCrashLog", new object[0]);
            }
            if (GUILayout.Button("授权ios sdk", new GUILayoutOption[0]))
            {
                App.sdk.CallSDKFunc("appStore", new object[0]);
            }
            if (GUILayout.Button("推送tips", new GUILayoutOption[0]))
            {
                App.sdk.CallSDKFunc("notifyIn_defend", new object[0]);
            }
            if (GUILayout.Button("登陆超时", new GUILayoutOption[0]))
            {
                App.sdk.CallSDKFunc("loginTimeout", new object[0]);
            }
            if (GUILayout.Button("进入新人引导", new GUILayoutOption[0]))
            {
                App.sdk.CallSDKFunc("enterGuide", new object[0]);
            }
            if (GUILayout.Button("fail", new GUILayoutOption[0]))
            {
                App.sdk.CallSDKFunc("payFail", new object[0]);
            }
            if (GUILayout.Button("success", new GUILayoutOption[0]))
            {
                App.sdk.CallSDKFunc("success", new object[0]);
            }
            if (GUILayout.Button("打开页面1", new GUILayoutOption[0]))
            {
                App.sdk.CallSDKFunc("openView", new object[] { "view1" });
            }
            if (GUILayout.Button("打开页面2", new GUILayoutOption[0]))
            {
                App.sdk.CallSDKFunc("openView", new object[] { "view2" });
            }
            if (GUILayout.Button("打点1", new GUILayoutOption[0]))
            {
                App.sdk.CallSDKFunc("logEvent", new object[] { "test_event", "1" });
            }
            if (GUILayout.Button("打点2", new GUILayoutOption[0]))
            {
                App.sdk.CallSDKFunc("logEventWithParam", new object[] { "test_event2", "2" });
            }
            if (GUILayout.Button("打点3", new GUILayoutOption[0]))
            {
                App.sdk.CallSDKFunc("logEventWithParam", new object[] { "test_event", "3" });
            }
            if (GUILayout.Button("rungame", new GUILayoutOption[0]))
            {
                App.sdk.CallSDKFunc("rungame", new object[] { "setcallback" });
            }
            if (GUILayout.Button("分享1", new GUILayoutOption[0]))
            {
                // The two share buttons differ only in the first argument and in whether the sixth
                // is empty or filled.
                App.sdk.CallSDKFunc("shareInfo", new object[] { "1", "0", "", "title", "content", "", "true" });
            }
            if (GUILayout.Button("分享2", new GUILayoutOption[0]))
            {
                App.sdk.CallSDKFunc("shareInfo", new object[] { "2", "0", "", "title", "content", "url", "true" });
            }
            if (GUILayout.Button("unity", new GUILayoutOption[0]))
            {
                App.sdk.CallSDKFunc("showUnityView", new object[] { "default" });
            }
            if (GUILayout.Button("显示客服", new GUILayoutOption[0]))
            {
                App.sdk.CallSDKFunc("showService", new object[] { "main", "help" });
            }
            if (GUILayout.Button("注释行为1", new GUILayoutOption[0]))
            {
                // Opens a fixed web page through Application.OpenURL instead of going through the
                // SDK.
                Application.OpenURL("https://h5.example/m-wap/fkvideo.jsp?vid=40010505");
            }
            if (GUILayout.Button("评价1", new GUILayoutOption[0]))
            {
                App.sdk.CallSDKFunc("openReview", new object[] { "store" });
            }
            if (GUILayout.Button("评价2", new GUILayoutOption[0]))
            {
                App.sdk.CallSDKFunc("openReview", new object[] { "inapp" });
            }
            if (ValueFieldButton<int>("成就id", ref achivementid, "解锁我的进程"))
            {
                // Sends the id held in achivementid, which keeps the last typed value between
                // passes.
                PluginMM.sdktool.unlockAchive(achivementid);
            }
            if (GUILayout.Button("显示成就", new GUILayoutOption[0]))
            {
                App.sdk.CallSDKFunc("showAchievements", new object[0]);
            }
            // These queries run on every GUI pass while the panel is shown, so each one reaches
            // the SDK once per pass.
            if (BuilderConfig.is_ios)
            {
                LabelField("idfa", App.sdk.CallSDKFuncString("getInfo", new object[] { "idfa" }));
                LabelField("idfv", App.sdk.CallSDKFuncString("getInfo", new object[] { "idfv" }));
                LabelField("渠道", App.sdk.CallSDKFuncString("getInfo", new object[] { "channel" }));
                LabelField("设备", App.sdk.CallSDKFuncString("getInfo", new object[] { "device" }));
            }
            LabelField("版本", App.sdk.CallSDKFuncString("getVersion", new object[0]));
            LabelField("包名", App.sdk.CallSDKFuncString("getPackageName", new object[0]));
            // LabelField takes both SDK strings and other values, such as this reachability enum
            // and the build's vercode.
            LabelField("网络", Application.internetReachability);
            LabelField("getDeviceId", App.sdk.CallSDKFuncString("getDeviceId", new object[0]));
            LabelField("vercode", BuilderConfig.vercode);
            // The check compares os_name with the exact lowercase string, so only a value written
            // that way shows the Android rows.
            if (BuilderConfig.os_name == "android")
            {
                LabelField("channel", App.sdk.CallSDKFuncString("getChannel", new object[0]));
                LabelField("sdk版本", App.sdk.CallSDKFuncString("getSdkVersion", new object[0]));
            }
        }
    }
}
