/*
 * Shows one row per dragon stamp slot, each with its skill, a dragon head, four stamp circles and
 * optionally the summed stamp effects. OnShow subscribes UpdateList to the stamp model's
 * EventDragonUpdate and OnHide removes it, so rows redraw on model updates only while the panel is
 * visible. UpdateList passes the model's slots to the row list, which calls OnInitSlot for each
 * row. OnInitSlot builds four StampParam values and passes them to a nested circle list, which
 * calls OnInitStamp for each circle. OnClick reads a clicked circle's StampParam back to open the
 * stamp selector or to offer a paid slot opening.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using mygui2;

/**
 * 技能镶嵌界面
 */
public partial class DragonEquipPanel : MyPanel2
{
    // 槽位列表
    private List _item_list;
    // 是否显示详情
    private bool _show_detail = false;

    // 界面打开时调用
    protected override void OnInit()
	{
		base.OnInit();
        _item_list = FindChild<List>("item_list");
    }

    // 界面隐藏完成时调用
    override protected void OnHide()
    {
        PluginMM.dragon_stamp.model.EventDragonUpdate -= UpdateList;
    }

    //  界面显示时调用
	override protected void OnShow()
	{
        // The detail view always starts collapsed on each show, and the toggle is set to match
        // before the first draw.
        _show_detail = false;
        PluginMM.dragon_stamp.model.EventDragonUpdate += UpdateList;
        FindChild<Toggle>("toggle_detail").isOn = _show_detail;
        UpdateList();
    }

    // 组件状态发生变化
    protected override void OnChange(string id)
    {
        switch(id)
        {
        case "toggle_detail":
            // Re-reads the toggle and redraws every row, because the detail group is only set up
            // while each row is built.
            _show_detail = FindChild<Toggle>("toggle_detail").isOn;
            UpdateList();
            break;
        }
    }

    // 更新列表
    private void UpdateList()
    {
        PackDragonStamp.M2C_DRAGON_STAMPS stamps = PluginMM.dragon_stamp.model.DragonInfo;
        // Until the model has stamp data, the previous rows stay as they are.
        if (stamps == null) return;
        _item_list.UpdateItems(stamps.slots, OnInitSlot);
    }

    // 初始化物品
    private void OnInitSlot(GameObject item, PackDragonStamp.Slot slot)
    {
        entity.SkillBase skill_base = DB.SkillBaseMap[slot.skill_id];
        // When sort_id is 2, the first entry of the skill model's slot_super replaces the table
        // skill, but only if that list has entries.
        if (skill_base.sort_id == 2)
        {
            List<entity.SkillBase> super_list = PluginMM.skill.model.slot_super;
            if (super_list != null && super_list.Count > 0)
                skill_base = super_list[0];
        }
        mygui_ext.SetText(item, "text_name", skill_base.title);

        Image icon = mygui_ext.FindChild<Image>(item, "image_icon");
        mygui_ext.SetSprite(icon, FileUtils.GetIconPath() + skill_base.picture);

        // slot_pos counts from 1 while the dragon table key counts from 0, so slot_pos 3 reads
        // entry 2.
        entity.DragonBase dragon_base = DB.DragonBaseMap[skill_base.slot_pos-1];
        entity.ChDragon ch_dragon = PluginMM.dragon.model.GetChDragon(dragon_base.id);
        mygui_ext.SetText(mygui_ext.FindChild(item, "text_dragon"), "");
        // Without a ChDragon record the head uses the base res_id; otherwise the res_id comes from
        // the star table, picked by effect_type and the dragon's current star.
        if (ch_dragon == null)
        {
            mygui_ext.SetRawImage(mygui_ext.FindChild(item,"image_dragon") , string.Format(FileUtils.GetIconPath("dragon_head_icon"), dragon_base.res_id));
        }
        else
        {
            entity.DragonUpStarBase dragon_starup = DB.DragonUpStarDict[dragon_base.effect_type][ch_dragon.star];
            mygui_ext.SetRawImage(mygui_ext.FindChild(item,"image_dragon") , string.Format(FileUtils.GetIconPath("dragon_head_icon"), dragon_starup.res_id));
        }
        mygui_ext.FindChild(item, "star").SetActive(false);

        List<StampParam> param_list = new List<StampParam>();
        Dictionary<int,string> tips_map = new Dictionary<int,string>();
        Dictionary<int,string> eff_tips = new Dictionary<int,string>();
        // Builds one StampParam for each of circle positions 1 to 4, even when slot.details has no
        // entry for that position.
        for (int i = 1; i <= 4; ++i)
        {
            int level = 0;
            if (slot.details != null)
            {
                var e = slot.details.GetEnumerator();
                while (e.MoveNext())
                {
                    PackDragonStamp.SlotDetail cur = e.Current;
                    // Only the first detail whose slot_index matches the position is used; the
                    // break at the end stops the scan after it.
                    if (cur.slot_index != i ) continue;
                    // A missing stamp_id leaves level at 0, and a level of 0 or less adds no
                    // effect, so OnInitStamp shows the circle as empty.
                    if (!cur.stamp_id.HasValue) break;
                    level = cur.stamp_id.Value;
                    if (level <= 0) break;
                    entity.BufferBase eff = DragonStampLogic.GetEffectBuffer(DB.DragonStampLvupMap[level]);
                    // Effects are grouped by effect_id: the tip template from the last stamp seen
                    // is kept, while the intro values are summed.
                    tips_map[eff.effect_id] = eff.tips;
                    if (!eff_tips.ContainsKey(eff.effect_id))
                    {
                        eff_tips[eff.effect_id] = eff.intro;
                    }
                    else if (eff.intro.Contains("%"))
                    {
                        string cur_intro = eff_tips[eff.effect_id].Replace("%","");
                        string level_intro = eff.intro.Replace("%","");
                        eff_tips[eff.effect_id] = (ConvertUtils.ToFloat(level_intro) + ConvertUtils.ToFloat(cur_intro)).ToString() + "%";
                    }
                    else
                    {
                        // Plain numbers add directly: "10" then "20" gives "30".
                        eff_tips[eff.effect_id] = (ConvertUtils.ToFloat(eff_tips[eff.effect_id]) + ConvertUtils.ToFloat(eff.intro)).ToString();
                    }
                    break;
                }
            }

            StampParam param = new StampParam(level, i, skill_base.id, slot.active);
            param_list.Add(param);
        }

        List<string> eff_format_tips = new List<string>();
        foreach (KeyValuePair<int, string> eff_tip in eff_tips)
        {
            // Puts the summed value into each template's "{0}"; for example, the template "Attack
            // +{0}" with "8%" gives "Attack +8%".
            eff_format_tips.Add(tips_map[eff_tip.Key].Replace("{0}", eff_tip.Value));
        }

        // The effect text is built even when the detail group is hidden, but it is written only
        // while details are shown.
        if (_show_detail)
        {
            mygui_ext.SetActive(item, "group_add", true, true);
            if (eff_format_tips.Count > 0)
                mygui_ext.SetText(item, "text_prop", string.Join(", ", eff_format_tips.ToArray()));
            else
                mygui_ext.SetText(item, "text_prop", Lang.GetString("#dragon_stamp_no_prop"));
        }
        else
        {
            mygui_ext.SetActive(item, "group_add", false, true);
        }

        List circle_list = mygui_ext.FindChild<List>(item, "item_circle");
        circle_list.UpdateItems(param_list, OnInitStamp);
    }

    // 初始化印章
    private void OnInitStamp(GameObject item, StampParam stamp_param)
    {
        Image image = item.GetComponent<Image>();
        // Stores the parameters on the circle so that OnClick can read them back from the clicked
        // object.
        mygui_ext.SetData(item, stamp_param);
        if (stamp_param.stamp_id <= 0)
        {
            image.enabled = true;
            mygui_ext.SetActive(item, "image_icon", false, true);
            mygui_ext.SetActive(item, "text_level", false, true);

            // An empty circle uses one background when its position is listed in active_pos and
            // the plus background when it is not.
            if (stamp_param.active_pos.Contains(stamp_param.skill_slot))
                mygui_ext.SetSprite(image, FileUtils.GetIconPath("dragon_stamp_quality_bg"));
            else
                mygui_ext.SetSprite(image, FileUtils.GetIconPath("dragon_stamp_plus_quality_bg"));
            return;
        }

        image.enabled = false;
        // stamp_id holds a key into the level-up table, and the stamp record comes from that row's
        // stamp_id.
        entity.DragonStampLvup lvup = DB.DragonStampLvupMap[stamp_param.stamp_id];
        entity.DragonStamp stamp = DB.DragonStampMap[lvup.stamp_id];

        mygui_ext.SetActive(item, "image_icon", true, true);
        mygui_ext.SetActive(item, "text_level", true, true);
        // pic_id is padded to two digits, so 7 becomes "07" in the icon path.
        mygui_ext.SetSprite(mygui_ext.FindChild<Image>(item, "image_icon"), string.Format(FileUtils.GetIconPath("hero_star_icon"), stamp.pic_id.ToString("00")));

        // A stamp at the plugin's MaxLevel shows "MAX" instead of its level number.
        bool show_level = lvup.level != PluginMM.dragon_stamp.MaxLevel;
        if (show_level) {
            mygui_ext.SetText(item, "text_level", string.Format("Lv:{0}", lvup.level));
        } else {
            mygui_ext.SetText(item, "text_level", "MAX");
        }
    }

    // 处理事件
    override protected void OnClick(string id)
    {
        // Only ids with the "dragon_stamp" prefix are handled, and the clicked object must carry a
        // StampParam.
        if (!id.StartsWith("dragon_stamp")) return;
        StampParam stamp = mygui_ext.GetData(_cur_sender) as StampParam;
        if (stamp == null) return;

        // If the position is listed in active_pos, clicking it opens the stamp selector instead of
        // asking for payment.
        if (stamp.active_pos.Contains(stamp.skill_slot))
        {
            StampSelectPanel.ShowEquipPanel(stamp);
            return;
        }

        int price = 0;
        // The price item follows the count in active_pos: one position, two positions, and any
        // other count including zero each use a different item.
        if (stamp.active_pos.Count == 1)
            price = PluginMM.equipControl.model.GetEquipPrice(89000050);
        else if (stamp.active_pos.Count == 2)
            price = PluginMM.equipControl.model.GetEquipPrice(89000051);
        else
            price = PluginMM.equipControl.model.GetEquipPrice(89000052);

        // The OpenSlot request is sent only if the player confirms the Yes/No dialog.
        Action action = delegate {
            PluginMM.dragon_stamp.model.OpenSlot(stamp.skill_slot, stamp.skill_id);
        };

        CommonMessagePanel.ShowYesNo("", Lang.GetString("#dragon_opne_tips", TipsUtils.GetConsumeTips(price, true)),
            action, null, "#dragon_opne_tips", 0);
    }

    ///<summary>
    /// 印章参数
    /// </summary>
    public class StampParam
    {
        public int stamp_id;
        public int skill_slot;
        public int skill_id;
        /// <summary>
        /// Circle positions already listed for the slot; the panel compares skill_slot against this
        /// list to choose a background and click handling.
        /// </summary>
        public List<int> active_pos;

        public StampParam(int p1, int p2, int p3, List<int> p4)
        {
            this.stamp_id = p1;
            this.skill_slot = p2;
            this.skill_id = p3;
            this.active_pos = p4;
        }
    }
}
