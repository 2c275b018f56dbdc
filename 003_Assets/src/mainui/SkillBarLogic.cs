/*
 * Builds the skill bar by attaching a SkillIconBehaviour to each of the children skill_1 to
 * skill_5 and keeping them in one list. It then refreshes every icon with the main role's level
 * when the bar is shown and on each role level-up event. The bar also handles the next-enemy
 * button, and lets callers press or fade the icon GetFirst picks from the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;



namespace mainui
{
    // 技能面板解析
    class SkillBarLogic : UILogic
    {
        private List<SkillIconBehaviour> _skill_list;
        public List<SkillIconBehaviour> skill_list { get { return _skill_list; } }
        public TouchBarLogic touch_bar;

        protected override void OnInit()
        {
            _skill_list = new List<SkillIconBehaviour> { };

            // skill_1 gets sort 0 and is the only slot with sliding enabled; it is added first, so
            // it is index 0 of the list.
            AddBehaviour(0, 1, true);

            // 是为了获取到当前child的UI结构，考虑到显示和逻辑分离，不要统一初始化相关逻辑了，否则代码不便维护
            for (int i = 0; i < 3; i++)
            {
                // The loop maps i = 0, 1, 2 to children skill_2, skill_3 and skill_4, all with
                // sort 1.
                var skill = AddBehaviour(1, 2 + i, false);
            }

            AddBehaviour(2, 5, false);
            // This is subscribed after all five icons exist, so a level-up refresh reaches each of
            // them; OnTerm removes the same handler.
            PluginMM.role.model.RoleLevelUpEvent += UpdateUI;

            {
                var component = base.gameObject.GetComponent<RectTransform>();
                Debug.Log("SkillBar Init" + component.anchoredPosition.ToString());

                // The anchored position is replaced by the value SkillUtils derives from the
                // current x, y and -1; the two logs record it before and after.
                component.anchoredPosition = SkillUtils.GetSkillRefinedPosition(component.anchoredPosition.x, component.anchoredPosition.y, -1);
                Debug.Log("SkillBar Modify" + component.anchoredPosition.ToString());
            }
        }

        private SkillIconBehaviour AddBehaviour(int sort_id, int slot_pos, bool enable_slide = false)
        {
            var gameObjectName = "skill_" + slot_pos;
            // A child named "skill_" plus slot_pos must exist, e.g. slot 5 looks up skill_5.
            var gameObject = base.FindChild(gameObjectName);
            var component = gameObject.AddComponent<SkillIconBehaviour>();
            component.sort_id = sort_id;
            component.slot_pos = slot_pos;
            component.enable_slide = enable_slide;
            _skill_list.Add(component);
            return component;
        }

        protected override void OnTerm()
        {
            PluginMM.role.model.RoleLevelUpEvent -= UpdateUI;
        }

        protected override void OnShow()
        {
            UpdateUI();
        }


        void UpdateUI()
        {
            if (PluginMM.role == null)
                return;

            int level = PluginMM.mainRole.model.level;

            // A hidden bar passes level 0 to every icon instead of the role's level.
            if (!Visible)
                level = 0;

            foreach (var skill in skill_list)
                skill.UpdateUI(level);
        }

        protected override void OnClick(string id)
        {
            switch (id)
            {
                case SkillPannelBtn.enum_enemy_next:
                    TweenUtils.PlayPress(this._cur_sender);
                    PluginMM.mainRole.SelectNextTarget();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// 模拟点击主技能
        /// </summary>
        public void PlayPressNormalSkill()
        {
            // Both methods act only on the icon GetFirst yields, and return without effect when it
            // gives null.
            var first_skill_icon = _skill_list.GetFirst<SkillIconBehaviour>();
            if (first_skill_icon == null)
                return;

            TweenUtils.PlayPress(first_skill_icon);
        }

        public void SetNormalSkillAlpha(float alpha)
        {
            var first_skill_icon = _skill_list.GetFirst<SkillIconBehaviour>();
            if (first_skill_icon == null)
                return;

            first_skill_icon.SetAlpha(alpha);
        }
    }
}
