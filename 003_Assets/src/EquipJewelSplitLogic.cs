/*
 * Drives a jewel-splitting tab: the player picks a jewel sort from a row of toggles, the matching
 * jewels from the package are listed highest level first, and the selected jewel is shown with the
 * result of splitting it. Each split turns one jewel into three jewels one level lower. The
 * selection is kept in _sel_jewel_eid and _sel_equip_base, which UpdateJewelMixtureUI,
 * DealSelectedJewel and the click and change handlers all read and reset. UpdateJewelMixtureUI
 * rebuilds the list and picks a selection. DealSelectedJewel then shows either the split preview
 * or a message. The split buttons send the request through the jewel control's model.
 */
using System;
using System.Collections.Generic;

internal class EquipJewelSplitLogic : UiLogicSelTab
{
    private EquipJewelControl _equip_jewel_ctrl;
    private SafeDictionary<int, entity.EquipBase> _equip_base_map;
    /// <summary>
    /// Equip id of the jewel being previewed; 0 means nothing is selected, and then _sel_equip_base
    /// is null too.
    /// </summary>
    private int _sel_jewel_eid;
    private entity.EquipBase _sel_equip_base;

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        UpdateUI();
        // Refreshes first, then asks the parent panel to move to a pending sub-tab if one was
        // named.
        EquipJewelMainPanel parent_panel = base.GetParentLogic() as EquipJewelMainPanel;
        if (string.IsNullOrEmpty(parent_panel.sel_sub_tab_name))
        {
            return;
        }
        SelSubTab(parent_panel);
    }

    protected override void OnHide()
    {
    }

    protected override void OnClick(string id)
    {
        if (id == null)
        {
            return;
        }
        // The two buttons differ only in the flag: false splits one jewel, true splits the whole
        // stack.
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(301554))
        {
            DoJewelSplit(false);
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(301584))
        {
            DoJewelSplit(true);
        }
    }

    protected override void OnPreChange(string id)
    {
    }

    protected override void OnChange(string id)
    {
        if (id == null)
        {
            return;
        }
        // A new sort toggle needs the list rebuilt, and that rebuild also picks a new selection.
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(298696))
        {
            UpdateJewelMixtureUI();
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(298672))
        {
            UnityEngine.UI.Toggle selected = _cur_sender.gameObject.GetComponent<UnityEngine.UI.ToggleGroup>().GetFirstSelected();
            if (selected == null)
            {
                return;
            }
            // Reads the EquipItem that SetJewelItemData stored on the list entry when the list was
            // built.
            entity.EquipItem item = mygui_ext.GetData(selected) as entity.EquipItem;
            _sel_jewel_eid = item.equip_id;
            _sel_equip_base = DB.EquipBaseMap[_sel_jewel_eid];
            DealSelectedJewel();
        }
    }

    public void OnPackageUpdate()
    {
        UpdateUI();
    }

    /// <summary>
    /// Takes a jewel equip id as a string and selects both its sort toggle and its list entry,
    /// found by the same name prefix plus id that SetJewelItemData gives each entry. The selection
    /// fields are set before the rebuild, so UpdateJewelMixtureUI keeps this jewel if it is still
    /// in the list.
    /// </summary>
    public override void OnSelSubTab(string sel_sub_id)
    {
        int jewel_eid = Convert.ToInt32(sel_sub_id);
        entity.EquipBase equip_base = DB.EquipBaseMap[jewel_eid];
        string effect_type = EquipUtils.GetJewelEffectTypeBySort(equip_base.equip_sort_id);
        base.FindChild<UnityEngine.UI.ToggleGroup>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(298470), false, true).SelectItemById(effect_type);
        UnityEngine.GameObject obj_list = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(300408), false, true);
        obj_list.GetComponent<UnityEngine.UI.ToggleGroup>().SelectItemById(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(299118) + jewel_eid);
        _sel_jewel_eid = jewel_eid;
        _sel_equip_base = equip_base;
        UpdateJewelMixtureUI();
    }

    /// <summary>
    /// Does nothing while the tab is hidden, so package updates arriving in the background cost
    /// nothing.
    /// </summary>
    private void UpdateUI()
    {
        if (!base.Visible)
        {
            return;
        }
        UpdateJewelTypesUI();
        UpdateJewelMixtureUI();
    }

    /// <summary>
    /// Tags eight type toggles with integer sort ids that GetCurSelJewelSortId later reads back,
    /// and hides one other child. The last four toggles are shown only when IsFuncOpen(171) is
    /// true.
    /// </summary>
    private void UpdateJewelTypesUI()
    {
        UnityEngine.GameObject obj_types = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(298470), false, true);
        mygui_ext.FindChild(obj_types, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(220348), false, true).SetActive(false);
        UnityEngine.GameObject obj_type_2404 = mygui_ext.FindChild(obj_types, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(220280), false, true);
        UnityEngine.GameObject obj_type_2402 = mygui_ext.FindChild(obj_types, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22704), false, true);
        UnityEngine.GameObject obj_type_2405 = mygui_ext.FindChild(obj_types, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22776), false, true);
        UnityEngine.GameObject obj_type_2401 = mygui_ext.FindChild(obj_types, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22632), false, true);
        UnityEngine.GameObject obj_type_2406 = mygui_ext.FindChild(obj_types, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13540), false, true);
        UnityEngine.GameObject obj_type_2407 = mygui_ext.FindChild(obj_types, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(298414), false, true);
        UnityEngine.GameObject obj_type_2408 = mygui_ext.FindChild(obj_types, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(298440), false, true);
        UnityEngine.GameObject obj_type_2409 = mygui_ext.FindChild(obj_types, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22726), false, true);
        mygui_ext.SetData(obj_type_2404, 2404);
        mygui_ext.SetData(obj_type_2402, 2402);
        mygui_ext.SetData(obj_type_2405, 2405);
        mygui_ext.SetData(obj_type_2401, 2401);
        mygui_ext.SetData(obj_type_2406, 2406);
        mygui_ext.SetData(obj_type_2407, 2407);
        mygui_ext.SetData(obj_type_2408, 2408);
        mygui_ext.SetData(obj_type_2409, 2409);
        bool is_open = base.IsFuncOpen(171);
        mygui_ext.SetActiveIfNeed(obj_type_2406, is_open);
        mygui_ext.SetActiveIfNeed(obj_type_2407, is_open);
        mygui_ext.SetActiveIfNeed(obj_type_2408, is_open);
        mygui_ext.SetActiveIfNeed(obj_type_2409, is_open);
    }

    private void UpdateJewelMixtureUI()
    {
        if (!base.Visible)
        {
            return;
        }
        UnityEngine.GameObject obj_mixture = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293592), false, true);
        // Re-enables every child and hides the message child, undoing an empty or unsplittable
        // state left by an earlier call.
        mygui_ext.SetChildsActive(obj_mixture, true);
        mygui_ext.FindChild(obj_mixture, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(298880), false, true).SetActive(false);
        Dictionary<int, int> jewel2nums = _equip_jewel_ctrl.GetPackageJewelsBySort(GetCurSelJewelSortId());
        List<entity.EquipItem> jewels = FormatJewelsTable(jewel2nums);
        UnityEngine.GameObject obj_list = mygui_ext.FindChild(obj_mixture, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(300516), false, true);
        UnityEngine.UI.List list = obj_list.GetComponent<UnityEngine.UI.List>();
        list.UpdateItems<entity.EquipItem>(jewels, new Action<UnityEngine.GameObject, entity.EquipItem>(SetJewelItemData), 0);
        // With no jewels of this sort, the selection is cleared and only a message is shown;
        // DealSelectedJewel is not reached.
        if (jewels.Count == 0)
        {
            _sel_jewel_eid = 0;
            _sel_equip_base = null;
            mygui_ext.SetChildsActive(obj_mixture, false);
            mygui_ext.SetTextAndActive(mygui_ext.FindChild(obj_mixture, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(298880), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(298908)));
            return;
        }
        // A previous selection survives only if that jewel is still in the rebuilt list; otherwise
        // it falls back to the first entry.
        if (_sel_jewel_eid > 0)
        {
            bool is_found = false;
            foreach (entity.EquipItem item in jewels)
            {
                if (item.equip_id == _sel_jewel_eid)
                {
                    is_found = true;
                    break;
                }
            }
            if (!is_found)
            {
                _sel_jewel_eid = 0;
            }
        }
        _sel_jewel_eid = _sel_jewel_eid > 0 ? _sel_jewel_eid : jewels[0].equip_id;
        _sel_equip_base = DB.EquipBaseMap[_sel_jewel_eid];
        // Level 10 cannot be split, so the next entry is chosen instead. Example: levels [10, 7,
        // 3] with no prior pick select the level 7 jewel. This also replaces a level 10 jewel the
        // player had picked, and if jewels[1] is also level 10, DealSelectedJewel clears the
        // selection.
        if (jewels.Count > 1 && _sel_equip_base.jewel_level == 10)
        {
            _sel_jewel_eid = jewels[1].equip_id;
            _sel_equip_base = DB.EquipBaseMap[_sel_jewel_eid];
        }
        UnityEngine.UI.ToggleGroup toggle_group = base.FindChild<UnityEngine.UI.ToggleGroup>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(300408), false, true);
        UnityEngine.UI.Toggle selected = toggle_group.GetFirstSelected();
        // Only re-selects the toggle when the one already selected holds a different jewel.
        bool is_selected = selected != null && (mygui_ext.GetData(selected) as entity.EquipItem).equip_id == _sel_jewel_eid;
        if (!is_selected)
        {
            toggle_group.SelectItemById(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(299118) + _sel_jewel_eid);
        }
        DealSelectedJewel();
    }

    private void SetJewelItemData(UnityEngine.GameObject obj_jewel_item, entity.EquipItem item_data)
    {
        mygui_ext.SetData(obj_jewel_item, item_data);
        // The name built here is the id that SelectItemById looks up in OnSelSubTab and
        // UpdateJewelMixtureUI.
        obj_jewel_item.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(299118) + item_data.equip_id.ToString();
        equip_ext.SetEquipBoxNoTips(obj_jewel_item, item_data.equip_id, item_data.stack_num, 0, 2, true);
        entity.EquipBase equip_base = DB.EquipBaseMap[item_data.equip_id];
        mygui_ext.SetText(mygui_ext.FindChild(obj_jewel_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(275678), false, true), equip_base.jewel_level.ToString());
    }

    private void DealSelectedJewel()
    {
        UnityEngine.GameObject obj_mixture = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293592), false, true);
        // Only levels 2 through 9 can split: level 1 has no lower level, and level 10 is excluded
        // as well.
        bool can_split = _sel_equip_base.jewel_level > 1 && _sel_equip_base.jewel_level < 10;
        if (can_split)
        {
            mygui_ext.SetChildsActive(obj_mixture, true);
            mygui_ext.FindChild(obj_mixture, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(298880), false, true).SetActive(false);
            UpdateSelJewelSplitUI();
            return;
        }
        // Unsplittable: clears the selection and shows one child plus the message instead of the
        // preview.
        _sel_jewel_eid = 0;
        _sel_equip_base = null;
        mygui_ext.SetChildsActive(obj_mixture, false);
        mygui_ext.FindChild(obj_mixture, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(301402), false, true).SetActive(true);
        mygui_ext.SetTextAndActive(mygui_ext.FindChild(obj_mixture, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(298880), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(301614)));
    }

    /// <summary>
    /// Expects _sel_equip_base to be set and splittable; it is only called from DealSelectedJewel
    /// after that check.
    /// </summary>
    private void UpdateSelJewelSplitUI()
    {
        UnityEngine.GameObject obj_src = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(300596), false, true);
        UnityEngine.GameObject obj_dst = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(300644), false, true);
        int jewel_level = _sel_equip_base.jewel_level;
        // The count is read from the package model, not from the list entry's stack_num.
        int src_num = PluginMM.packageControl.model.GetEquipNumberByID(_sel_equip_base.id, false);
        equip_ext.SetEquipBoxNoTips(obj_src, _sel_jewel_eid, src_num, 0, 2, true);
        int dst_level = jewel_level - 1;
        // Example: 4 jewels of level 5 preview as 12 jewels of level 4 of the same sort.
        int dst_num = src_num * 3;
        int dst_jewel_id = EquipUtils.GetJewelIdBySortLev(_sel_equip_base.equip_sort_id, dst_level);
        equip_ext.SetEquipBoxNoTips(obj_dst, dst_jewel_id, dst_num, 0, 2, true);
    }

    private int GetCurSelJewelSortId()
    {
        UnityEngine.UI.Toggle selected = base.FindChild<UnityEngine.UI.ToggleGroup>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(298470), false, true).GetFirstSelected();
        if (selected != null)
        {
            return Convert.ToInt32(mygui_ext.GetData(selected));
        }
        // Defaults to sort 2404 when no type toggle is selected, such as before the first
        // selection.
        return 2404;
    }

    private void DoJewelSplit(bool is_split_all)
    {
        // Split-all sends the full package count of the selected jewel; a single split sends 1.
        int split_num = is_split_all ? PluginMM.packageControl.model.GetEquipNumberByID(_sel_jewel_eid, false) : 1;
        // A split-all request is sent without the bag check; a single split is sent only when
        // checkBagSize(true) returns false.
        if (is_split_all || !PluginMM.packageControl.model.checkBagSize(true))
        {
            _equip_jewel_ctrl.model.SendJewelSplit(_sel_jewel_eid, split_num);
        }
    }

    private List<entity.EquipItem> FormatJewelsTable(Dictionary<int, int> jewel2nums)
    {
        // Turns the id-to-count map into list items and sorts them with JewelListCmp.
        List<entity.EquipItem> jewels = new List<entity.EquipItem>();
        foreach (int jewel_id in jewel2nums.Keys)
        {
            entity.EquipItem item = new entity.EquipItem();
            item.equip_id = jewel_id;
            item.stack_num = jewel2nums[jewel_id];
            jewels.Add(item);
        }
        jewels.Sort(new Comparison<entity.EquipItem>(JewelListCmp));
        return jewels;
    }

    /// <summary>
    /// Orders by jewel_level, highest first. Equal levels compare as 0, and List.Sort is not
    /// stable, so jewels of the same level may appear in any order. UpdateJewelMixtureUI relies on
    /// this order when it falls back to jewels[0] and jewels[1].
    /// </summary>
    private int JewelListCmp(entity.EquipItem item_a, entity.EquipItem item_b)
    {
        entity.EquipBase base_a = _equip_base_map[item_a.equip_id];
        entity.EquipBase base_b = _equip_base_map[item_b.equip_id];
        if (base_a.jewel_level > base_b.jewel_level)
        {
            return -1;
        }
        if (base_a.jewel_level == base_b.jewel_level)
        {
            return 0;
        }
        return 1;
    }
}
