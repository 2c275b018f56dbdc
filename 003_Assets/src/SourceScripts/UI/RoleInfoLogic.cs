/*
 * Keeps the main UI's role summary panel in step with game state: portrait and frame, level, gold,
 * VIP badge, combat power or kill/death counter, lover bonus line and HP bar. OnInit hooks the
 * role, lover-status and main-role change events and OnTerm unhooks the same handlers. OnShow
 * caches whether the current scene behaviour shows a fight counter in _show_fight_count, then does
 * a full refresh. UpdateUI_Role and UpdateUI_FightCount both branch on that flag, so it must be
 * set before they run. While the flag is set, OnUpdate polls the counter every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using mygui2;
using entity;


namespace mainui 
{
    internal class RoleInfoLogic : mygui2.UILogic
    {
        /// <summary>
        /// Set once per OnShow; when true the kill/death counter replaces the combat power badge.
        /// </summary>
        bool _show_fight_count;

        protected override void OnInit()
        {
            // Lover-status changes go to UpdateUI_Role as well, because the lover bonus line is
            // drawn inside the role refresh.
            PluginMM.role.model.RoleChangeEvent += UpdateUI_Role;
            PluginMM.lovers.model.LoverFightRadixStatusChangeEvent += UpdateUI_Role;
            PluginMM.mainRole.MainRoleChangeEvent += UpdateUI_Appear;
        }

        protected override void OnTerm()
        {
            // Without these removals the events would keep calling into a terminated panel.
            PluginMM.role.model.RoleChangeEvent -= UpdateUI_Role;
            PluginMM.lovers.model.LoverFightRadixStatusChangeEvent -= UpdateUI_Role;
            PluginMM.mainRole.MainRoleChangeEvent -= UpdateUI_Appear;
        }

        protected override void OnShow()
        {
            // Read before the refreshes below, since they show or hide parts of the panel
            // depending on it.
            _show_fight_count = PluginMM.scene.CurrentBehavior.ShowFightCount();
            ToggleHideRole();
            UpdateUI_Role();
            UpdateUI_Appear();
            UpdateUI_FightCount();
        }

        /// <summary>
        /// In the wedding scene the title is hidden and the title rect moves from x=72 to x=0;
        /// otherwise the title shows at x=72.
        /// </summary>
        void ToggleHideRole()
        {
            GameObject root = gameObject;
            bool isActive= PluginMM.wedding_scene.IsActive;
            GameObject title = mygui_ext.FindChild(root, "BGButton/Title", false, true);
            title.SetActive(!isActive);
            RectTransform rect_title= mygui_ext.FindChild<RectTransform>(root, "MinInfo/RectTitle", false, true);
            rect_title.anchoredPosition = new Vector2(isActive ? 0 : 72f, 0);
            return;
        }

        /// <summary>
        /// The counter has no change event here, so it is polled per frame.
        /// </summary>
        protected override void OnUpdate()
        {
            if (_show_fight_count){
                UpdateUI_FightCount();
            }
        }

        void UpdateUI_Role()
        {
            // Events that arrive while hidden are dropped; OnShow repaints everything on the next
            // show.
            if (!this.Visible) return;
            var role = PluginMM.role.model.role;
            if (role == null) return;
            GameObject root = gameObject;
            string head_path = PluginMM.role.model.GetHeadPath(role.head_id, role.prof, role.gender);
            
            //头像
            mygui_ext.SetRawImage(mygui_ext.FindChild<RawImage>(root, "MinInfo/LabelName/BgHeadFram/MaskHead/HeadIcon", false, true), head_path);

            {
                //头像框
                Image comp_head_fram = mygui_ext.FindChild<Image>(root, "MinInfo/LabelName/BgHeadFram", false, true);
                
                // A frame id of 0 or 999 hides the frame image; any other id loads its sprite.
                if (role.head_frame_id == 0 || role.head_frame_id == 999)
                {
                    mygui_ext.SetActive(comp_head_fram, false);
                }
                else
                {
                    mygui_ext.SetActive(comp_head_fram, true);
                    mygui_ext.SetSprite(comp_head_fram, PluginMM.role.model.GetHeadFramePath(role.head_frame_id));
                }
            }

            //技能修为
            int skill_level = PluginMM.skill.GetMasterLevel();
            // A non-zero master level shows the skill icon and that level; at zero it falls back
            // to the role icon and role level.
            if (skill_level != 0)
            {
                mygui_ext.SetSprite(mygui_ext.FindChild(root, "MinInfo/ImgLevel", false, true), "Icon/IconSkillLevel");
                mygui_ext.SetText(root, "MinInfo/LabelLevel", skill_level.ToString());
            }
            else
            {
                mygui_ext.SetSprite(mygui_ext.FindChild(root, "MinInfo/ImgLevel", false, true), "Icon/IconRoleLevel");
                mygui_ext.SetText(root, "MinInfo/LabelLevel", role.level.ToString());
            }
            mygui_ext.SetText(root, "MinInfo/LabelGold", role.gold.ToString());

            //VIP
            bool vip_open = PluginMM.func_open.IsFuncOpen(85);
            // The badge's active state follows function 85; its sprite is only set when that
            // function is open.
            mygui_ext.SetActive(root, "MinInfo/LabelName/ImghVIP", vip_open, true);
            if (vip_open)
            {
                MainUIUtils.SetSprite_Vip(root, "MinInfo/LabelName/ImghVIP", role.vip);
            }

            //战力
            mygui_ext.SetActive(root, "MinInfo/LabelName/BgOwnLevel", !_show_fight_count, true);
            // Combat power is only written when the fight counter is off, since the two are shown
            // in turn.
            if (!_show_fight_count)
            {
                mygui_ext.SetText(root, "MinInfo/LabelName/BgOwnLevel/LabelL，evel", role.fight_capacity.ToString());
            }

            //仙侣信息
            string lover_text = null;
            PackLovers.M2C_LOVERS_ONLINE_STATUS lover = PluginMM.lovers.model.lover_online_status;
            if (lover != null)
            {
                int lover_status = PluginMM.lovers.model.lover_fight_radix_status;
                // A status of 999 leaves lover_text null, which hides the lover line below.
                if (lover_status != 999)
                {
                    LoverFightRadixTarget target = PluginMM.lovers.model.lover_fight_radix_target;
                    //战力加成
                    bool is_to_word = lover_status == 2;
                    // Status 2 picks the team percent and key suffix 2, any other status picks the
                    // personal percent and suffix 1. For example, 0.12 rounds to 12 and the key
                    // becomes LB_LOVERS_FIGHT_RADIX_<lower-cased target>_1.
                    float percent_add = is_to_word == true ? lover.add_percent_team : lover.add_percent;
                    int add_to_int = Mathf.RoundToInt(percent_add * 100);
                    string lover_key = string.Format("LB_LOVERS_FIGHT_RADIX_{0}_{1}", target.ToString().ToLower(), is_to_word == true ? 2 : 1);
                    lover_text = Lang.GetString(lover_key, add_to_int);
                }
            }

            mygui_ext.SetActive(root, "MinInfo/LabelName/BgLover", lover_text != null, true);
            if (lover_text != null)
            {
                mygui_ext.SetText(root, "MinInfo/LabelName/BgLover/LabelLover2", lover_text);
            }
        }


        void UpdateUI_Appear()
        {
            if (!Visible)
            {
                return;
            }
            ObjData _p = PluginMM.mainRole.GetMainRoleData();
            if (_p == null)
            {
                return;
            }
            // A main role whose appear data is not RoleAppearData leaves the HP bar untouched.
            var role = _p.appear as RoleAppearData;
            if (role == null)
            {
                return;
            }
            GameObject root = gameObject;
            HpBarBehaviour hp_bar= mygui_ext.FindChild<HpBarBehaviour>(root, "MinInfo/BgHp", false, true);
            hp_bar.SetValue(_p.aoi_id, _p.GetUIHpInfo());

            mygui_ext.SetText(root, "MinInfo/LabelName/BgLawPoint/LabelLaw", _p.GetUIHpText());
        }


        void UpdateUI_FightCount()
        {
            GameObject root = gameObject;

            // The counter is shown or hidden before the early return, so turning the flag off
            // still hides it.
            mygui_ext.SetActive(root, "MinInfo/BgFightCount", _show_fight_count, true);

            string text = "";
            if (!_show_fight_count)
            {
                return;
            }

            int my_aoi_id = PluginMM.scene.model.my_aoi_id;

            {
                FightCountInfo info =PluginMM.fightcount.GetCountInfo(my_aoi_id);
                text = string.Format("{0}/{1}", info.kill_num, info.die_num);
            }

            HerowayModel hero_info= PluginMM.heroway.model;
            // In scene sort 42 the heroway kill/killed counts replace the general counter, but
            // only once fight_info exists.
            if (PluginMM.scene.model.scene_base.scene_sort_id == 42)
            {
                if (hero_info.fight_info != null)
                {
                    text = string.Format("{0}/{1}", hero_info.fight_info.my_info.kill_num, hero_info.fight_info.my_info.killed_num);
                }
            }

            mygui_ext.SetText(root, "MinInfo/BgFightCount/LabelFightCount", text);
        }


        /// <summary>
        /// Ids are child paths; any id other than the two buttons is ignored.
        /// </summary>
        protected override void OnClick(string id)
        {
            if (id == "MinInfo/LabelName/BtnHeadset")
            {
                //打开属性界面
                PluginMM.role.ShowHeadDetaillPanel();
                return;
            }

            if (id == "MinInfo/LabelName/BtnFrim")
            {
                //打开修为面
                PluginMM.dailytask.GotoFunction(84, 0, 0);
                return;
            }

            return;
        }
    }

}
