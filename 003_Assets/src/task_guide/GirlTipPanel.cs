/*
 * Shows a plain string guide tip. ShowTip stores the message and shows the panel. OnShow finds the
 * text and button widgets and runs _PlayAnim on a Task that is created once and reused. OnHide
 * stops that Task. _PlayAnim writes the whole message one frame after starting, then hides the
 * panel one frame later.
 */
using System.Collections;

namespace task_guide
{
    class GirlTipPanel : mygui2.MyPanel2
    {
        private string _msg;
        private bool _pause;
        private Task _task;
        private bool _touched;

        private UnityEngine.UI.Text _text;
        private UnityEngine.GameObject _btn_next;

        public void SetAsEffect()
        {
            // The panel appears instantly, with no background layer.
            _show_mode = mygui2.ShowMode.Instant;
            _background_mode = mygui2.BackgroundMode.None;
        }

        public void ShowTip(string text, bool pause)
        {
            _msg = text;
            _pause = pause;
            this.Show();
        }

        protected override void OnShow()
        {
            var main = base.FindChild("Main", false, true);
            _text = mygui_ext.FindChild<UnityEngine.UI.Text>(main, "TipText", false, true);
            _btn_next = mygui_ext.FindChild(main, "BtnNext", false, true);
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
            _touched = true;
            return true;
        }

        private IEnumerator _PlayAnim()
        {
            yield return null;
            // The whole message appears at once, with no per-character typing.
            _text.text = _msg;
            yield return null;
            this.Hide();
        }
    }
}
