/*
 * Coroutine handlers for scenario trigger actions: film subtitle text, a fading overlay that hides
 * the UI, a talk with a fake NPC, and a reward popup. Each one reads its arguments from the
 * trigger, sizes the current frame with SetFrameSize or SetFrameSizeDynamic, then yields Task.Call
 * around a panel coroutine timed from _frame_start_time. Panels are created on first use and kept
 * in fields, and _film_text_auto_hide carries over between WaitFilm calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace scenario{
    internal partial class TriggerRunner{
        private IEnumerator WaitFilm(TriggerBase act)
        {
            {
                int fmid = act.GetInt(this,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(537364), -1);
                // A missing argument (-1) or any negative value leaves the auto-hide setting
                // unchanged; 0 turns it off and hides the view panel.
                if (fmid >= 0)
                {
                    _film_text_auto_hide = (fmid != 0);
                    if (!_film_text_auto_hide && _film_view_panel != null)
                        _film_view_panel.Hide();
                }
            }

            // When talk is skipped, the frame is set to 1 and no text is shown.
            if (TriggerManager.SkipTalk)
            {
                SetFrameSize(1f);
                yield break;
            }

            var txt = act.GetText(this);
            if (string.IsNullOrEmpty(txt))
                yield break;

            float show_time = act.GetFloat(this,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156584),3f);

            if (_film_text_panel == null)
                _film_text_panel=new FilmTextPanel();
            _film_text_panel.depth = _film_view_depth;

            string[]lis=txt.Split('|');

            // Each segment gets its own slot, so "a|b|c" with show_time 3 gives a frame of 9.
            SetFrameSize(show_time * lis.Length);

            if (!_film_text_panel.IsShow)
                _film_text_panel.Show();

            yield return Task.Call(_film_text_panel.PlayText(lis,_frame_start_time,show_time));

            // With auto-hide off, the panel stays shown for the next WaitFilm.
            if (_film_text_auto_hide)
                _film_text_panel.Hide();
        }

        private IEnumerator WaitHideUI(TriggerBase act)
        {
            float ms = act.GetFloat(this,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156584),0f);

            if (_hide_ui_panel == null)
            {
                _hide_ui_panel = new FilmViewPanel(FilmViewType.HideUI, 2800);
            }
            _hide_ui_panel.depth = _film_view_depth;

            // The first key shows the panel and fades it in; the second fades it out and then
            // hides it; with neither, only the depth changes.
            if (act.HasArg(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(536114)))
            {
                SetFrameSize(ms);
                _hide_ui_panel.Show();
                yield return Task.Call(_hide_ui_panel.ChangeAlpha(0f,1f,_frame_start_time,ms,false));
            }
            else if (act.HasArg(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26818)))
            {
                SetFrameSize(ms);
                yield return Task.Call(_hide_ui_panel.ChangeAlpha(1f,0f,_frame_start_time,ms,false));
                _hide_ui_panel.Hide();
            }
        }

        private IEnumerator WaitGotKids(TriggerBase act)
        {
            int ms = act.GetInt(this,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118290),0);
            string msg = act.GetText(this);
            SetFrameSizeDynamic();
            yield return Task.Call(PluginMM.autoPlay.StartTalkWithFakeNpc(ms,msg,null));
        }

        private IEnumerator WaitPopupReward(TriggerBase act)
        {
            ISceneBehavior behavior = PluginMM.scene.CurrentBehavior;

            behavior.ScenarioShowRewards();
            // Yields 86,400,000, a day in milliseconds.
            yield return 24 * 60 * 60 * 1000;
        }
    }
}
