/*
 * A guide step that points an arrow at one icon on a main-UI button bar and finishes when that
 * icon is clicked. OnCheck looks up the bar holding the icon, requires it to be top-active and the
 * icon visible, and records a check error otherwise. OnRun shows the arrow tip on the icon using
 * the bar's own arrow direction, and OnClick then marks the step complete.
 */
using System;
using mainui;
using UnityEngine;

namespace task_guide
{
    class ButtonBarClick : GuideBase
    {
        public MainButtonMode icon;

        public override string ToString()
        {
            return string.Format("{0} = {1}", base.ToString(), this.icon);
        }

        protected override bool OnCheck()
        {
            ButtonBar_Base buttonBar = PluginMM.mainui.GetButtonBar(this.icon);
            if (!buttonBar.IsTopActive)
            {
                base.SetCheckError("主界面按钮条: 不活动", new object[0]);
                return false;
            }
            if (!buttonBar.GetIconVisible(this.icon))
            {
                base.SetCheckError("主界面按钮条的图标不可见: {0}", new object[]
				{
					this.icon
				});
                return false;
            }
            return true;
        }

        protected override System.Collections.IEnumerator OnRun()
        {
            ButtonBar_Base buttonBar = PluginMM.mainui.GetButtonBar(this.icon);
            GameObject iconGo = buttonBar.GetIconGo(this.icon);
            ArrowType arrowType = buttonBar.GetArrowType();
            // OnClick is passed in as the arrow tip's click callback, so the step completes
            // through that callback.
            yield return Task.Call(GuideHelper.ShowArrowTip(iconGo, null, arrowType, false, false, new Action(this.OnClick), null, false, null));
        }

        private void OnClick()
        {
            base.SetComplete_Self();
        }
    }
}
