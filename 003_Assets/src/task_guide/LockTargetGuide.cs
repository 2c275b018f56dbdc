/*
 * Points the player at the target panel's lock button when the selected target is an unlocked
 * monster of the configured sort in the configured scene. OnCheck tests those conditions; OnRun
 * shows a hint and an arrow on that button, then completes itself.
 */
using entity;
using mainui;
using UnityEngine;
using System.Collections;

namespace task_guide
{
    class LockTargetGuide : GuideBase
    {
        public int scene_id;
        public int monster_sort_id;
        public string tip_id;

        protected override bool OnCheck()
        {
            if (GuideBase.scene_base.id != scene_id)
                return false;

            if (PluginMM.mainRole.LockTarget)
                return false;

            TargetInfoLogic target_info = PluginMM.mainui.main_panel.target_info;
            GameObject lock_btn = target_info.GetLockButton();

            if (lock_btn == null)
                return false;

            ObjData data = PluginMM.mainRole.GetMainRoleTargetData();
            if (data == null)
                return false;

            bool is_target = data.aoi_type == AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER;
            if (is_target == false)
                return false;

            MonsterBase mb = DB.MonsterBaseMap[data.base_id];

            // A null base record counts as no match.
            bool is_monster =mb != null? mb.monster_sort_id == monster_sort_id : false;
            if (is_monster == false)
                return false;

            return true;
        }

        protected override IEnumerator OnRun()
        {
            TargetInfoLogic target_info = PluginMM.mainui.main_panel.target_info;
            GameObject lock_btn = target_info.GetLockButton();

            string s = Lang.GetString("win_guide_11");
            GirlTipPanel tip_panel = new GirlTipPanel();
            tip_panel.SetAsEffect();
            tip_panel.ShowTip(s, false);
            // Passes the tip's hide method to Task.SetLeave so the tip is hidden when the task
            // leaves.
            Task.SetLeave(tip_panel.PlayHide);
            yield return Task.Call(GuideHelper.ShowArrowTip(lock_btn, null, ArrowType.Right, true,true));
            // Reached only after the arrow tip coroutine finishes.
            SetComplete_Self();
        }
    }
}
