/*
 * Guides the player to tap one icon in the main UI's bottom menu and, after the tap, may warn that
 * the current team game is not the one the guide wants. OnCheck gates the step on the menu and
 * icon being visible, recording an error otherwise. OnRun then points an arrow at the icon and
 * waits for the click. The click completes the step and then runs CheckGameType, which compares
 * the team's game with want_game_type or want_daily_type.
 */
namespace task_guide {
    using UnityEngine;
    using UnityEngine.UI;
    using System.Collections.Generic;
    internal class BottomMenuClick : GuideBase {
        public BottomMenuType icon;
        public int want_game_type;
        public int want_daily_type;

        public override string ToString() {
            return string.Format("{0}, icon = {1}", base.ToString(), icon);
        }

        protected override bool OnCheck() {
            bool result = false;
            var bmb = mainui.bottom_menu;

            bool v = false;
            if (bmb.IsTopActive) {
                v = bmb.GetIconVisible(icon);
            } else {
                SetCheckError ("底部菜单(mainui.BottomMenu)不可见");
                return result;
            }

            if (v) {
                result = true;
            } else {
                SetCheckError ("mainui.BottomMenu图标[{0}]不可见", icon);
            }

            return result;
        }

        protected override System.Collections.IEnumerator OnRun() {
            var mb = mainui.bottom_menu;
            GameObject go = mb.GetIconGameObject (icon);
            int cnt = mb.GetVisibleCount ();
            int idx = mb.GetVisibleIndex (go);

            // left_cnt counts the visible icons after this one. With cnt = 5 and idx = 2 it is 2,
            // so the arrow is RIGHT_AND_DOWN. With idx = 3 it is 1, so the arrow is Down.
            int left_cnt = cnt - idx - 1;
            ArrowType at = (left_cnt >= 2) ? ArrowType.RIGHT_AND_DOWN : ArrowType.Down;
            yield return Task.Call (GuideHelper.ShowArrowTip (go, null, at, false, false, new System.Action (OnClick)));
        }

        /// <summary>
        /// Called when the arrowed icon is clicked. The step is marked complete before any
        /// team-game tip is shown.
        /// </summary>
        void OnClick(){
            SetComplete_Self ();
            CheckGameType ();
        }

        void CheckGameType()
        {
            bool valid;
            string game_name = null;
            GuidTipBase tip = null;
            entity.ActiveSubBase ab = null;

            // The team's sub-activity is looked up only when a wanted type is set and the player
            // is in a team, so ab stays null otherwise.
            valid = want_game_type == 0 && want_daily_type == 0;
            if (!valid) {
                var tm = PluginMM.team.model;
                if (tm.team_state == TeamState.InTeam) {
                    var team = tm.team_info;
                    ab = DB.ActiveSubBaseMap[(int)team.child_game_type_id];
                }
            }

            if (want_game_type == 0)
            {
                // With only want_daily_type set, a title is taken only when the player is in a
                // team.
                if (want_daily_type != 0 && ab != null) {
                    game_name = DB.DailyActiveList.Find(x => x.id == want_daily_type).game_title;
                }
            } else {
                // A set want_game_type passes when there is no team activity or its game_type_id
                // matches. Otherwise the wanted game's title is used for the tip.
                valid = ab == null || ab.game_type_id == want_game_type;
                if (!valid) {
                    game_name = DB.ActiveBaseMap[want_game_type].game_title;
                }
            }

            if ((object)game_name == null)
                return;

            string tip_id = "TEAM_GAME_TIP";
            // If no TEAM_GAME_TIP config exists, the plain center tip is shown by id, with no game
            // name filled in.
            if (!DB.GuidTipBaseMap.HasKey(tip_id))
            {
                GuideHelper.ShowCenterTip(tip_id, false);
                return;
            }

            tip = DB.GuidTipBaseMap [tip_id];
            tip.param = game_name;
            GuideHelper.ShowNewCenterTip(tip, false);
        }
    }
}
