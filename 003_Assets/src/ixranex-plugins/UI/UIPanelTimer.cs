/*
 * Displays a countdown text that works in one of two modes, chosen by whether _mgr is null:
 * remaining time is computed from an absolute game-time end, or read from a timer entry fetched by
 * id from a TriggerManager. OnInit finds the Text before any update. Each frame, UpdateUI formats
 * the remaining milliseconds, blinks the color inside the alert window, plays a pulse when the
 * timer's change count moves, and fires the end callback once at zero.
 */
using mygui2;
using scenario;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace scenario
{
    class TimerPanel : MyPanel2
    {
        /// <summary>
        /// White is used outside alerts, red for alert type 1, and yellow for any other nonzero
        /// alert type.
        /// </summary>
        readonly Color s_color_normal = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        readonly Color s_color_1 = new Color(1.0f, 0.0f, 0.0f, 1.0f);
        readonly Color s_color_2 = new Color(1.0f, 1.0f, 0.0f, 1.0f);

        /// <summary>
        /// Checked every frame while set; it is invoked when the remaining time reaches zero and
        /// then cleared, so it runs once.
        /// </summary>
        public Action time_end_callback;

        //全局設定模式
        long _game_time_end_ms;

        //ステージタイマーから受け取る模式
        TriggerManager _mgr;
        int _id;

        int _alert_type;
        int _alert_time_ms;
        /// <summary>
        /// Seconds threshold below which hundredths are shown; zero or less never shows them.
        /// </summary>
        int _show_ms_sec;
        TimerInfo _time_info;
        /// <summary>
        /// Last seen change_count, compared each frame to detect that the timer's value changed.
        /// </summary>
        int _chagne_fc;

        Text _text;


        protected override void OnInit()
        {
            _text = FindChild<Text>("Text", false, true);
            _text.text = null;

            var rt = _text.rectTransform;
            rt.localScale = Vector3.one;
            rt.pivot = new Vector2(0.5f, 0.5f);
        }
        protected override void OnUpdate()
        {
            UpdateUI();
        }

        public void Init(TriggerManager mgr, int id, int alert_type, int alert_time_sec, int show_ms_sec)
        {
            _mgr = mgr;
            _id = id;
            _alert_type = alert_type;
            // Converted to milliseconds so it compares directly with remaining time, e.g. 10
            // becomes 10000.
            _alert_time_ms = alert_time_sec * 1000;
            _show_ms_sec = show_ms_sec;
            _chagne_fc = 0;
            // Null makes UpdateUI fetch the timer entry again.
            _time_info = null;
        }

        public void Init(long game_time_end_ms, int alert_type, int alert_time_sec, int show_ms_sec)
        {
            _game_time_end_ms = game_time_end_ms;
            _alert_type = alert_type;
            _alert_time_ms = alert_time_sec * 1000;
            _show_ms_sec = show_ms_sec;
            _chagne_fc = 0;
            _time_info = null;
        }

        void UpdateUI()
        {
            long remain_act = 0;
            int counter = 0;


            if (_mgr == null)
            {
                //直接見るモード
                long game_time_ms = TimeUtils.GetGameTimeMs();
                remain_act = _game_time_end_ms - game_time_ms;
                // Clamping keeps the display from going negative and lets the end callback fire.
                if (remain_act < 0)
                    remain_act = 0;
                counter = 0;
            }
            else
            {
                if (_time_info == null)
                {
                    _time_info = _mgr.GetTimerInfo(_id);
                    // Until the entry exists, the text is blanked and the fetch is retried next
                    // frame.
                    if (_time_info == null)
                    {
                        _text.text = null;
                        return;
                    }
                    // The baseline is taken on first fetch so the initial value does not trigger
                    // the change effect.
                    _chagne_fc = _time_info.change_count;
                }
                remain_act = _time_info.remain_time;
                counter = _time_info.change_count;
            }

            bool ms = false;
            if (_show_ms_sec > 0)
            {
                // With 4500 ms left and a threshold of 5, sec is 4, so hundredths are shown as
                // "0:4.50".
                int sec = (int)(remain_act / 1000);
                ms = sec < _show_ms_sec;
            }
            _text.text = FormatTime(remain_act, ms);

            Color target_color = s_color_normal;
            if (_alert_type != 0 && remain_act < _alert_time_ms)
            {
                //見た目をチカチカさせる
                float cursol = Time.time % 1.0f / 1.0f;
                if (cursol >= 0.5f)
                {
                    if (_alert_type == 1)
                        target_color = s_color_1;
                    else
                        target_color = s_color_2;
                }
            }
            _text.canvasRenderer.SetColor(target_color);

            //表示が変化した
            if (_chagne_fc != counter)
            {
                _chagne_fc = _time_info.change_count;
                PlayChangeEffect();
            }

            if (time_end_callback != null)
            {
                // The callback waits until no time remains.
                if (remain_act > 0)
                    return;

                time_end_callback();
                time_end_callback = null;
            }
        }

        void PlayChangeEffect()
        {
            StartTask("Effect", TweenUtils.PlaySin(_text.rectTransform, 1.3f, 0.2f));
        }

        public static string FormatTime(long remain_ms, bool show_ms)
        {
            // For example, 83456 ms gives sec 83, min 1, s 23, which formats as "1:23", or as
            // "1:23.45" with hundredths; minutes are not capped.
            int sec = (int)(remain_ms / 1000);

            int min = sec / 60;
            int s = sec % 60;

            string text;
            if (show_ms)
            {
                int ms = ((int)(remain_ms % 1000)) / 10;
                text = string.Format("{0}:{1}.{2:D2}", min, s, ms);
            }
            else
            {
                text = string.Format("{0}:{1:D2}", min, s);
            }
            return text;
        }

}
}
