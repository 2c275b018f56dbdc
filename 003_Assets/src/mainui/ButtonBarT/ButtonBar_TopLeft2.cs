/*
 * Drives a second top-left bar with BianQiang and ZhanBu buttons. Their visibility is decided in a
 * CalculateIconVisible override from role level, scene, function-open state and the zhanbu model,
 * and that override also turns the ZhanBu effect on or off. Clicks open the matching panels, and
 * the per-refresh UpdateState does nothing beyond its visibility check.
 */
using UnityEngine;
using entity;
namespace mainui{
    class ButtonBar_TopLeft2 : ButtonBar_Base
    {
        public ButtonBar_TopLeft2()
        {
        }

        protected override void InitInfos()
        {
            AddButton(MainButtonMode.BianQiang, true, 69);
            AddButton(MainButtonMode.ZhanBu, true, 69);
        }

        protected override bool CalculateIconVisible(MainButtonMode btn_mode, ButtonInfo info)
        {
            bool hide;
            bool is_bianqiang = info.mode == MainButtonMode.BianQiang;
            if (is_bianqiang)
            {
                entity.Character character = PluginMM.role.model.role;
                // A known character at level 69 or above hides BianQiang, because the level-100
                // test is also caught by the level-69 test. A null character falls through to the
                // base rule.
                hide = character != null && character.level >= 100; if (hide) { return false; }
                hide = character != null && character.level >= 69; if (hide) { return false; }

                return base.CalculateIconVisible(btn_mode, info);
            }

            bool is_zhanbu = info.mode == MainButtonMode.ZhanBu;
            if (is_zhanbu)
            {
                // ZhanBu needs a scene whose scene_sort_id is 1 and function 243 to be open, and
                // failing either hides it before the zhanbu model is read.
                bool is_scene_zhanli = PluginMM.scene.model.scene_base.scene_sort_id == 1;
                hide = !is_scene_zhanli; if (hide) { return false; }

                bool zhanbu_open = PluginMM.func_open.IsFuncOpen(243);
                hide = !zhanbu_open; if (hide) { return false; }

                bool is_expire = PluginMM.zhanbu.model._isexpire;
                bool can_zhanbu = PluginMM.zhanbu.model._canzhanbu;
                // An expired state always shows the button with its effect playing. Otherwise the
                // effect is cleared on the shared info, and the button shows only if a divination
                // is available.
                if (is_expire)
                {
                    info.play_effect = true;
                    return true;
                }

                info.play_effect = false;
                hide = !can_zhanbu; if (hide) { return false; }

                return true;
            }

            return base.CalculateIconVisible(btn_mode, info);
        }

        protected override void OnClick(MainButtonMode type)
        {
            if (type == MainButtonMode.BianQiang)
            {
                PluginMM.strong.ShowStrongLevelPanel();
                return;
            }
            if (type == MainButtonMode.ZhanBu)
            {
                PluginMM.zhanbu.ShowZhanbuPanel();
                return;
            }
        }
        public override task_guide.ArrowType GetArrowType() { return task_guide.ArrowType.Up; }

        protected override void OnUpdateUI()
        {
            UpdateState();
        }

        void UpdateState()
        {
            // Beyond skipping a hidden bar there is no per-refresh state to update.
            if (!Visible) { return; }
        }   
	}
}
