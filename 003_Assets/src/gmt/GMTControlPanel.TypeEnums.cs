/*
 * Sets up the debug panel's static tables and runs a coroutine that shows fight text over targets
 * near the main role. The static constructor fills each name array beside the value array it
 * labels, and each selection index starts at a fixed default.
 */
namespace gmt {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    internal partial class GMTControlPanel
    {
        /// <summary>
        /// Never ends by itself: each pass re-queries targets around the main role and shows fight
        /// text on each, and a pass with no main role does nothing.
        /// </summary>
        private IEnumerator CheckObject()
        {
            while (true)
            {
                ObjBehaviour mainRole = PluginMM.mainRole.GetMainRole();
                if (mainRole != null)
                {
                    List<ObjBehaviour> listBehv = PluginMM.obj.FindAttackTargets(mainRole, null, 100f, false);
                    foreach (ObjBehaviour behv in listBehv)
                    {
                        ShowFightText(behv);
                    }
                }
                yield return 100;
            }
        }
        private enum InfoType
        {
            Account,
            SysInfo,
            MemoryInfo,
            PathInfo,
            AnimatInfo
        }

        private enum LogType
        {
            Error,
            Warning,
            Info,
            Network,
            Guide,
            Trigger,
            Cache,
            Download,
            Event
        }

        private enum TestType
        {
            Animat,
            Effect,
            Timer,
            Gui,
            Fight,
            Res,
            Network,
            Funcs,
            Others
        }

        private enum Type
        {
            MinSize,
            Command,
            Config,
            Info,
            Log,
            Test,
            Scenario,
            Quality,
            Close,
            None = -1   // 没有选中的页(同 GUILayout.Toolbar 的 -1)
        }

        static GMTControlPanel()
        {
            // Enum.GetNames orders names by value, so for MinSize through Close index i names
            // value i; None, being -1, sorts after Close as an unsigned value.
            type_names = Enum.GetNames(typeof(Type));
            type_names2 = new string[] { "GMT菜单", "" };
            locatemempointList = new List<Texture2D>();
            locateMemNum = 200;

            log_type_names = Enum.GetNames(typeof(LogType));
            _log_wrap = false;
            info_type_names = Enum.GetNames(typeof(InfoType));
            test_type_names = Enum.GetNames(typeof(TestType));

            mipmapbias_values = new float[] { -2.0f, -1.5f, -1.0f, -0.5f, 0f, 0.5f, 1.0f, 1.5f, 2.0f };
            // Labels are built from the values, so both arrays line up index for index;
            // mipmapbias_idx 4 selects 0f, the middle entry.
            GMTControlPanel.mipmapbias_names = Array.ConvertAll<float, string>(GMTControlPanel.mipmapbias_values, x => x.ToString());
            mipmapbias_idx = 4;

            test_res_id1 = 3102004;
            test_res_id2 = 3102004;
            test_res_id = test_res_id2;
            test_count = 1;
            model_quality = ObjModelQuality.Default;
            test_obj_list = new List<ObjBehaviour>();

            _lua_src = "";
            _lua_ret = "";

            _time_scale_names = new string[] { "快速", "较快", "正常", "较慢", "停止" };
            // Parallel to _time_scale_names, five entries each; index 2 gives 0.25f.
            _time_scale_values = new float[] { 1f, 0.5f, 0.25f, 0.125f, 0.00027777778f };
            _prof_names = new string[] { "系统信息", "内存信息", "路径信息" };
            fps_values = new int[] { 1, 2, 5, 10, 15, 20, 25, 30, 60, 120 };

            GMTControlPanel.fps_names = Array.ConvertAll<int, string>(fps_values, x => x.ToString());
            // Index 2 selects 5 in fps_values.
            fps_idx = 2;
            _time_scale_str = "";
        }
    }
}
