/*
 * Fades a full-screen panel and an edge "film" panel in and out as coroutines driven by trigger
 * actions, and runs a login cutscene behind a black screen. Each panel is created on first use,
 * then reused, and takes the shared film depth every time it runs. The login flow fades to black,
 * loads a scene room, hides the rest of the scene, plays the supplied cutscene, then runs its
 * leave handler before fading back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace scenario
{
    internal partial class TriggerRunner
    {
        private IEnumerator _BlackScreen(bool bShow, float time_start, float duration, bool use_real_time)
        {
            // Created once and kept in the field, so later calls reuse the same panel.
            if (_black_screen_panel == null) {
                _black_screen_panel = new FilmViewPanel(FilmViewType.Full, 2800);
            }

            _black_screen_panel.depth = _film_view_depth;

            // A null id leaves whatever background sprite the panel already has.
            if (_bg_sprite_id != null) {
                _black_screen_panel.bg_sprite_id = _bg_sprite_id;
            }

            // Showing activates the panel before fading alpha 0 to 1; hiding fades 1 to 0 first
            // and deactivates only afterwards, so the fade-out stays visible.
            if (bShow) {
                _black_screen_panel.Show();
                yield return Task.Call(_black_screen_panel.ChangeAlpha(0,  1f, time_start, duration, use_real_time));
            } else {
                yield return Task.Call(_black_screen_panel.ChangeAlpha(1f, 0,  time_start, duration, use_real_time));
                _black_screen_panel.Hide();
            }
        }

        public IEnumerator ShowBlackScreen(bool bShow, float duration, bool use_real_time)
        {
            // The start time is sampled now on the same clock (real or scaled) the fade uses, so
            // the fade begins at once.
            float start = TweenUtils.GetTimeNow(use_real_time);

            yield return Task.Call(_BlackScreen(bShow, start, duration, use_real_time));
        }

        IEnumerator FilmLine(TriggerBase act)
        {
            // The frame_size value is also passed as the fade duration; a missing argument gives
            // 0.
            float frame_to_size = act.GetFloat(this, "frame_size", 0);

            // Trigger-driven fades start from _frame_start_time rather than now; with neither
            // argument present the action does nothing.
            if (act.HasArg("show")) {
                SetFrameSize(frame_to_size);
                yield return Task.Call(_BlackScreen(true, _frame_start_time, frame_to_size, false));
            } else if (act.HasArg(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(536114))) {
                SetFrameSize(frame_to_size);
                yield return Task.Call(_BlackScreen(false, _frame_start_time, frame_to_size, false));
            }
        }

        //film edge
        IEnumerator Film2Line(TriggerBase act)
        {
            float frame_to_size = act.GetFloat(this, "frame_size", 0);

            if (_film_view_panel == null) {
                _film_view_panel = new FilmViewPanel(FilmViewType.Edge, 2800);
            }

            _film_view_panel.depth = _film_view_depth;

            if (act.HasArg("show")) {
                SetFrameSize(frame_to_size);
                _film_view_panel.Show();
                yield return Task.Call(_film_view_panel.ChangeAlpha(0f, 1f,
                                     _frame_start_time, frame_to_size, false));
            } else if (act.HasArg(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(536114))) {
                SetFrameSize(frame_to_size);
                yield return Task.Call(_film_view_panel.ChangeAlpha(1f, 0f,
                                     _frame_start_time, frame_to_size, false));
                _film_view_panel.Hide();
            }
        }

        // 登录过场结束或中途离开: 还原场景显示并销毁房间
        void OnLoginLeave(GuiSceneRoom room)
        {
            PluginMM.camera.HideScene = false;
            ShowAll();
            room.Destroy();
        }

        //login
        IEnumerator RunLogin(string room_res_id, PlayCutSceneFunc play_fn)
        {
            yield return Task.Call(ShowBlackScreen(true, 0.7f, true));

            GuiSceneRoom room = CustomRoom.CreateRoom<GuiSceneRoom>("custom_room_login");

            room.IsSceneCamera = true;
            room.LoadScene(room_res_id);

            HideAll(FilmViewType.HideAll);

            PluginMM.camera.HideScene = true;

            // Registering the handler before the loading wait lets an early leave still restore
            // the scene and destroy the room.
            Task.SetLeave(() => OnLoginLeave(room));

            // Polls once per frame until the scene has finished loading.
            while (room.IsLoading) {
                yield return null;
            }

            yield return Task.Call(play_fn(this, room));

            // Calls the leave handler once the cutscene ends, restoring the scene before fading
            // back in.
            Task.InvokeLeave();

            yield return Task.Call(ShowBlackScreen(false, 0.7f, true));
        }
    }
}
