/*
 * Shows a guide tip that types its text out piece by piece. ShowTip stores the tip and shows the
 * panel. OnShow looks up the child widgets and runs _PlayAnim on a reused Task, and OnHide stops
 * that Task. Any click sets _touched, which ends the typing early. The panel then shows the full
 * text and hides itself.
 */
using System;
using System.Collections;
using UnityEngine;

namespace task_guide
{
    class GirlTipNewPanel : mygui2.MyPanel2
    {
        private GuidTipBase _tipinfo;
        private bool _pause;
        private Task _task;
        private bool _touched;

        private UnityEngine.UI.Text _text;
        private UnityEngine.GameObject _btn_next;
        //左边头像
        private UnityEngine.GameObject m_leftpic;
        //或者右边自定义头像
        private UnityEngine.GameObject m_rightpic;
        private UnityEngine.GameObject m_talkerGO;

        public void SetAsEffect()
        {
            // The panel appears instantly, with no background layer.
            _show_mode = mygui2.ShowMode.Instant;
            _background_mode = mygui2.BackgroundMode.None;
        }

        public void ShowTip(GuidTipBase text, bool pause)
        {
            _tipinfo = text;
            _pause = pause;
            this.Show();
        }

        protected override void OnShow()
        {
            var main = base.FindChild("Main", false, true);
            _text = mygui_ext.FindChild<UnityEngine.UI.Text>(main, "TipText", false, true);
            m_rightpic = base.FindChild("rightpic", false, true);
            m_talkerGO = mygui_ext.FindChild(main, "TalkPic", false, true);
            _btn_next = mygui_ext.FindChild(main, "BtnNext", false, true);
            // The Task is created once and reused on each show.
            if (_task == null)
                _task = new Task(true);
            _task.Start(_PlayAnim());
        }

        protected override void OnHide()
        {
            base.OnHide();
            if (_task != null)
                _task.Stop();
        }

        protected override bool ProcessDefaultClick(string id)
        {
            // Any click id only sets the flag that _PlayAnim checks after each piece.
            _touched = true;
            return true;
        }

        void updatepic()
        {
            // An empty pic deactivates the right portrait. Otherwise pic is loaded into it as a
            // raw image.
            if (_tipinfo.pic != "")
            {
                mygui_ext.SetRawImage(m_rightpic, _tipinfo.pic);
            }
            else
            {
                m_rightpic.SetActive(false);
            }
        }

        private IEnumerator _PlayAnim()
        {
            bool playaudio = false;
            var audios = _tipinfo.audio.Split(';');
            string maxaudio = "";
            yield return null;
            if (playaudio == false)
            {
                _text.text = "";
                // One piece is appended every 0.05 seconds. For example, 40 pieces take about 2
                // seconds.
                string[] msg = mygui_ext.strUtf8ToUnicode(_tipinfo.text);
                for (int i = 0; i < msg.Length; ++i)
                {
                    _text.text += msg[i];
                    yield return new WaitForSeconds(0.05f);
                    if (_touched)
                        break;
                }

                // Assigns the whole text, so a break caused by a click still leaves the complete
                // message.
                _text.text = _tipinfo.text;
            }
            yield return null;
            // Hides one frame after the text finishes, and OnHide then stops the Task.
            this.Hide();
        }
    }
}
