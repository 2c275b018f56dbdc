/*
 * Guides the player to tap one icon in the main UI's second top menu. OnCheck requires the menu to
 * be active and the icon visible, and records an error otherwise. OnRun arrows the icon and waits
 * for the click, which completes the step.
 */
namespace task_guide {
    using UnityEngine;
    using UnityEngine.UI;
    using System.Collections.Generic;
    internal class TopMenu2Click : GuideBase {
        public TopMenuType2 icon;

        public override string ToString() {
            return string.Format("{0}, icon = {1}", base.ToString(), icon);
        }

        protected override bool OnCheck() {
            bool result = false;
            var tmb = mainui.top_menu2;
            bool v = false;
            if (tmb.IsTopActive) {
                v = tmb.GetIconVisible(icon);
            } else {
                SetCheckError ("顶部菜单(mainui.TopMenu2)不可见");
                return result;
            }

            if (v) {
                result = true;
            } else {
                SetCheckError ("mainui.TopMenu2图标[{0}]不可见", icon);
            }

            return result;
        }

        protected override System.Collections.IEnumerator OnRun() {
            var motb = mainui.top_menu2;
            GameObject go = motb.GetIconGameObject (icon);
            int cnt = motb.GetVisibleCount ();
            int idx = motb.GetVisibleIndex (go);

            // Icons with two or more visible icons after them get RIGHT_AND_DOWN. For example, cnt
            // = 4 and idx = 1 gives 2. The last two visible icons get Down.
            int left_cnt = cnt - idx - 1;
            ArrowType at = (left_cnt >= 2) ? ArrowType.RIGHT_AND_DOWN : ArrowType.Down;
            yield return Task.Call (GuideHelper.ShowArrowTip (go, null, at, false, false, new System.Action (OnClick)));
        }

        /// <summary>
        /// Completes the step with no team-game check.
        /// </summary>
        void OnClick(){
            SetComplete_Self ();
        }
    }
}
