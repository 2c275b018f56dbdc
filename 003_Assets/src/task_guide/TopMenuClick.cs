/*
 * A guide step that points an arrow at one icon on the main UI's top menu bar and finishes when
 * the icon is clicked. OnCheck requires the top menu to be top-active and the icon visible, and
 * records a check error otherwise. OnRun picks the arrow direction from where the icon sits among
 * the visible icons, shows the arrow tip, and OnClick completes the step.
 */
using System;
using mainui;
using UnityEngine;

namespace task_guide
{
    class TopMenuClick : GuideBase
    {
        public TopMenuType icon;

        public override string ToString()
        {
            return string.Format("{0} = {1}", base.ToString(), this.icon);
        }

        protected override bool OnCheck()
        {
            MenuBar_Top topMenu = GuideBase.mainui.top_menu;
            if (!topMenu.IsTopActive)
            {
                base.SetCheckError("主界面顶部按钮条: 不活动", new object[0]);
                return false;
            }
            if (!topMenu.GetIconVisible(this.icon))
            {
                base.SetCheckError("主界面顶部按钮条的图标不可见: {0}", new object[]
				{
					this.icon
				});
                return false;
            }
            return true;
        }

        protected override System.Collections.IEnumerator OnRun()
        {
            MenuBar_Top topMenu = GuideBase.mainui.top_menu;
            GameObject iconGo = topMenu.GetIconGameObject(this.icon);
            int visibleCount = topMenu.GetVisibleCount();
            int visibleIndex = topMenu.GetVisibleIndex(iconGo);
            // Counts the visible icons after this one; with 5 visible, index 2 gives 5 - 2 - 1 =
            // 2, so the arrow points Right.
            int iconsAfter = visibleCount - visibleIndex - 1;
            // Fewer than two icons after it, such as index 3 of 5 giving 1, switches the arrow to
            // Left.
            ArrowType arrowType = iconsAfter >= 2 ? ArrowType.Right : ArrowType.Left;
            yield return Task.Call(GuideHelper.ShowArrowTip(iconGo, null, arrowType, false, false, new Action(this.OnClick), null, false, null));
        }

        private void OnClick()
        {
            base.SetComplete_Self();
        }
    }
}
