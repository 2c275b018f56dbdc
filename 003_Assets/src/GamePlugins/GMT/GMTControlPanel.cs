/*
 * Draws debug rows for a Unity immediate-mode GUI control panel: spawning an effect by resource
 * ID, choosing time scale and pause, toggling overdraw, picking a display option, showing timing
 * stats with target frame rate and game speed, and UI and cache dump buttons. Each method runs on
 * every GUI pass, and each Begin call has a matching End. State that lasts between passes is kept
 * in fields such as _time_scale, _time_pause, _prof and fps_idx. These fields index parallel name
 * and value arrays.
 */
using System.Runtime.CompilerServices;
using mygui2;
using UnityEngine;

namespace gmt
{
    internal partial class GMTControlPanel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _DrawPlayEffect()
        {
            // effect is a local, so it is non-null only in the pass where a button was clicked,
            // and the dump handler is attached at most once per click.
            SimpleEffect effect = null;
            GUILayout.BeginHorizontal();
            GUILayout.Label("特效资源ID");
            _eff_res_id = GUILayout.TextField(_eff_res_id);
            _eft_dump_tree = GUILayout.Toggle(_eft_dump_tree, "打印子特效资源ID");

            if (GUILayout.Button("AddEffect"))
            {
                var role = PluginMM.mainRole.GetMainRole();
                // Without a main role the effect is placed at the world origin.
                var pos = role != null ? role.CenterPos : Vector3.zero;
                effect = BaseApp.simpleEffect.AddEffect(_eff_res_id, pos, 0, 0);
            }

            if (GUILayout.Button("PlayMainRoleEffect"))
            {
                effect = PluginMM.mainui.PlayEffect(_eff_res_id);
            }

            if (_eft_dump_tree && effect != null)
            {
                // The dump waits for the effect's OnInitEffect event and receives the effect's
                // GameObject.
                effect.OnInitEffect += DumpEffect;
            }

            GUILayout.EndHorizontal();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private  void DumpEffect(GameObject go)
        {
            GameObjectUtils.DumpResource(go, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _DrawTimeScale()
        {
            GUILayout.BeginHorizontal();
            {
                GUILayout.Label("时间/速度倍率");
                var new_value = GUILayout.Toolbar(_time_scale, _time_scale_names);
                // Time.timeScale is written only when the selection changes, so a speed typed in
                // the text field stays until the toolbar is clicked again.
                if (_time_scale != new_value)
                {
                    _time_scale = new_value;
                    // new_value is a toolbar index into _time_scale_values. For example, clicking
                    // the third button applies _time_scale_values[2].
                    Time.timeScale = _time_scale_values[new_value];
                }

                bool b = GUILayout.Button(_time_pause ? "恢复" : "暂停");
                if (b)
                {
                    _time_pause = !_time_pause;
                    // Resuming restores the scale of the current toolbar selection, not any speed
                    // typed by hand.
                    Time.timeScale = _time_pause ? 0 : _time_scale_values[new_value];
                }
            }
            GUILayout.EndHorizontal();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _DrawOverDraw()
        {
            GUILayout.BeginHorizontal();
            PluginMM.camera.Overdraw = GUILayout.Toggle(PluginMM.camera.Overdraw, "Overdraw");
            BaseApp.config.show_ex_effect = GUILayout.Toggle(BaseApp.config.show_ex_effect, "显示特效扩展显示");
            GUILayout.EndHorizontal();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _DrawSelectProf()
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label("选择显示");
            // _prof is stored one-based while Toolbar is zero-based. With _prof 1 the first button
            // is highlighted, and clicking the third returns 2, which is stored as 3.
            _prof = GUILayout.Toolbar(_prof-1, _prof_names) + 1;
            GUILayout.EndHorizontal();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawTestTimer()
        {
            LabelField("游戏帧数：", BaseApp.fps.Fps);

            GUILayout.BeginHorizontal();
            GUILayout.Label("时间统计：");
            LabelField("启动时间：", Time.realtimeSinceStartup);
            LabelField("游戏时间：", Time.timeSinceLevelLoad);
            LabelField("时间缩放率：", Time.timeScale);
            LabelField("总帧数：", Time.frameCount);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("目标帧率：" + Application.targetFrameRate);
            // fps_idx indexes fps_names and fps_values in parallel, and the target frame rate is
            // applied only on change.
            var idx = GUILayout.Toolbar(fps_idx, fps_names);
            if (fps_idx != idx)
            {
                fps_idx = idx;
                Application.targetFrameRate = fps_values[fps_idx];    
            }
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("游戏速度：");
            _time_scale_str = GUILayout.TextField(_time_scale_str, GUILayout.Width(GUIScale.Scale(100)));
            // b holds the negated button result, so the block runs only in the pass where the
            // button is clicked.
            bool b = !GUILayout.Button("设置游戏速度");
            if (!b)
            {
                float t;
                // For example, "0.5" halves game speed. Text that does not parse is replaced by
                // the current Time.timeScale.
                if (float.TryParse(_time_scale_str, out t))
                {
                    Time.timeScale = t;
                }
                else
                {
                    _time_scale_str = Time.timeScale.ToString();
                }
            }
            GUILayout.EndHorizontal();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawTestGui()
        {
            GUILayout.BeginHorizontal();
            {
                bool b = !GUILayout.Button("打印UI树");
                if (!b)
                {
                    Log.LogInfo(mygui2.UIManager.DumpTree());
                }

                b = !GUILayout.Button("ShowLoading");
                if (!b)
                {
                    // The frame number is logged so the loading screen's appearance can be matched
                    // to log output.
                    Log.LogInfo("@@ FRAME: {0}", Time.frameCount);
                    // The same button toggles the big loading screen, showing it when hidden and
                    // hiding it when visible.
                    if (!BaseMM.big_loading.Visible)
                    {
                        BaseMM.big_loading.ShowBigLoading("测试中");
                    }
                    else
                    {
                        BaseMM.big_loading.HideBigLoading();
                    }
                }
            }
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            {
                ItemCache c = ItemCache.instance;
                GUILayout.Label("界面跟踪：");
                // The toggle's result is written back to the shared ItemCache instance on every
                // pass.
                c.trace_create = GUILayout.Toggle(c.trace_create, "TraceCreate");

                bool b = !GUILayout.Button("DumpCache");
                if (!b)
                {
                    Log.LogInfo(c.Dump());
                }
            }
            GUILayout.EndHorizontal();
        }
    }
}
