/*
 * A guide step that points at one icon in the main UI's right menu. OnCheck passes only while that
 * menu is the topmost active UI and has the icon, otherwise recording an error; OnRun shows a tip
 * on the icon and hands it OnClick, which completes the step.
 */
using System;
using mainui;
using mygui2;
using UnityEngine;

namespace task_guide
{
    class RightMenuClick : GuideBase
    {
        /// <summary>
        /// Selects which right-menu icon this step targets.
        /// </summary>
        public RightMenuType icon;

        public override string ToString()
        {
            return string.Format("{0} = {1}", base.ToString(), this.icon);
        }

        protected override bool OnCheck()
        {
            RightMenu rightMenu = GuideBase.mainui.right_menu;
            if (!UIChain.IsTopActive(rightMenu))
            {
                base.SetCheckError("主界面右侧菜单: 不活动", new object[0]);
                return false;
            }
            if (!rightMenu.HasMenu(this.icon))
            {
                base.SetCheckError("主界面右侧菜单的图标找不到: {0}", new object[]
				{
					this.icon
				});
                return false;
            }
            return true;
        }

        protected override System.Collections.IEnumerator OnRun()
        {
            // Waits on the tip's coroutine.
            yield return Task.Call(GuideHelper.ShowRightMenuTip(this.icon, new Action(this.OnClick)));
        }

        private void OnClick()
        {
            base.SetComplete_Self();
        }
    }
}
