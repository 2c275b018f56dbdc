/*
 * Shows, for the equip bar picked in a toggle list, up to two candidate equips from
 * equipControl.GetBetterAptitudeEquip, with the fight capacity each would give, chip progress
 * toward it and where to get it. UpdateUI rebuilds the list of non-empty bars and then the
 * candidate area, and outside bar and strength events refresh it only while visible. GetSelOrderBy
 * copies the selected toggle into _cur_sel_order_by and _cur_sel_equip_base, and
 * UpdateEquipTuijianUI calls it first, so each later step in a refresh reads the current pick. The
 * picked order_by is written back to the parent EquipStrongMainPanel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;

internal class EquipBetterTuijianLogic: UiLogicSelTab
{
    private EquipStrongControl _equip_strong_ctrl;
    private EquipBarControl _equip_bar_ctrl;
    /// <summary>
    /// Root of the bar toggle list, cached in OnInit; GetSelOrderBy reads its ToggleGroup, so
    /// OnInit must run before any refresh.
    /// </summary>
    private GameObject _obj_zhbei_bar_items;
    private ItemGetPanel _item_get_panel;

    //当前选择的装备栏序号
    private int _cur_sel_order_by;
    //当前选择的装备的配置数据
    private entity.EquipBase _cur_sel_equip_base;
    //当前选择装备栏序号
    public int CurSelOrderBy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _cur_sel_order_by;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        _obj_zhbei_bar_items = base.FindChild("bar_items");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        // UpdateUI runs first so the bar list is rebuilt before the parent panel's stored sub tab
        // name is applied; an empty name leaves the list's own selection as it is.
        UpdateUI();
        EquipStrongMainPanel panel = (EquipStrongMainPanel)GetParentLogic();
        if (string.IsNullOrEmpty(panel.sel_sub_tab_name))
            return;

        SelSubTab(panel);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
    }
        
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        if (id == "btn_go_get")
        {
            // The clicked button's attached data is handed to the item get panel as an
            // ItemGetBase.
            _item_get_panel.DoGoGetItem(_cur_sender.GetData() as ItemGetBase);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnChange(string id)
    {
        if (id == "obj_zhbei_bar_items")
        {
            // The refresh comes before the write-back because it re-reads the selected toggle into
            // _cur_sel_order_by; the parent then holds the new order_by, or 0 when nothing is
            // selected.
            UpdateEquipTuijianUI();
            ((EquipStrongMainPanel)GetParentLogic()).sel_chitem_bar_order_by = _cur_sel_order_by;
        }
        else if(id == "group_father_sun")
        {
            // Switching between the equip1 and equip2 toggles refreshes, so the item get panel
            // follows the newly chosen equip.
            UpdateEquipTuijianUI();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnEquipBarItemUpdate(entity.ChItemBar item_data)
    {
        UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnGetEquipBarInfo()
    {
        UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnGetEquipBarStrongInfo()
    {
        if (!base.Visible)
            return;

        UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnEquipBarItemStrongUpdate(entity.ChItemStrong item_strong)
    {
        if (!base.Visible)
            return;

        // A jl_lev of 0 hides the jinglian node and clears its text, while 3 shows "3"; the path
        // relies on the "bar_item"+order_by name set in SetZhBeiItemData.
        int jl_lev = item_strong.jl_lev;
        GameObject item_zhbei = base.FindChild("bar_item" + item_strong.order_by + "/jinglian");

        item_zhbei.SetActive(jl_lev > 0);
        item_zhbei.FindChild("jinglian_text").SetText(jl_lev > 0 ? jl_lev.ToString() : "");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnSelSubTab(string sel_sub_id)
    {
        if (!base.Visible)
            return;

        if (!string.IsNullOrEmpty(sel_sub_id))
        {
            // sel_sub_id carries a bar order_by as text, so "2" selects the bar with order_by 2; a
            // value of 0 or less, or a bar whose ch_equip_id is 0, returns without changing the
            // selection.
            int order_by = Convert.ToInt32(sel_sub_id);
            if (order_by <= 0)
                return;

            var bar_items_list = base.FindChild("bar_items").GetComponent<UnityEngine.UI.List>();
            var item = _equip_bar_ctrl.model.chItemBarDic[order_by];
            if (item.ch_equip_id == 0)
                return;

            bar_items_list.SelectItemByData(item, true, true);

            UpdateEquipTuijianUI();
            ((EquipStrongMainPanel)GetParentLogic()).sel_chitem_bar_order_by = GetSelOrderBy(); 
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateUI()
    {
        if (!base.Visible)
            return;

        UpdateZhBeiListUI();
        UpdateEquipTuijianUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateZhBeiListUI()
    {
        var group_fathers_g = FindChild("bar_items").GetComponent<UnityEngine.UI.List>();
        // Only the bars returned by GetNoEmptyBarItems(false) become rows, each filled through
        // SetZhBeiItemData.
        var list = _equip_bar_ctrl.model.GetNoEmptyBarItems(false);
        group_fathers_g.UpdateItems(list, SetZhBeiItemData, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetZhBeiItemData(GameObject obj_zhbei_bar_item, entity.ChItemBar item_data)
    {
        mygui_ext.SetData(obj_zhbei_bar_item, item_data);
        // This name is how OnEquipBarItemStrongUpdate and the red dot node path below find the row
        // later, e.g. order_by 3 gives "bar_items/bar_item3".
        obj_zhbei_bar_item.name = "bar_item" + item_data.order_by;

        Dictionary<int, entity.ChItemStrong> item_strong_dic = _equip_bar_ctrl.model.chItemStrongDic;
        GameObject obj_equip_box = obj_zhbei_bar_item.FindChild("equip_box");
        entity.ChItemStrong item_strong = item_strong_dic[item_data.order_by];
        equip_ext.SetItemBarEquipBoxUI(obj_equip_box, item_data.equip_id, item_strong.level, -1);

        string zb_effect_name = EquipUtils.GetZhBeiEffectName(item_data.equip_id);
        string order_by_name = EquipUtils.GetEquipBarOrderByName(item_data.order_by);
        obj_zhbei_bar_item.FindChild("order_by_name").SetText(order_by_name);
        obj_zhbei_bar_item.FindChild("zb_effect_name").SetText("effect: " + zb_effect_name);

        entity.EquipBase equip_base = DB.EquipBaseMap[item_data.equip_id];
        // The red dot is added or removed on each fill, so it follows IsEnJinglianRedFlag every
        // time the list is rebuilt.
        bool show_en_jinglian_red_flag = _equip_strong_ctrl.IsEnJinglianRedFlag(item_data);
        string node_path = "bar_items/" + obj_zhbei_bar_item.name;

        if (show_en_jinglian_red_flag)
            mygui2.UILogic.AddFlag(node_path, mygui2.FlagType.RedDot, null, false, -14f, -19f);
        else
            mygui2.UILogic.RemoveFlag(node_path);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateEquipTuijianUI()
    {
        if (!base.Visible)
            return;

        // Refreshes _cur_sel_order_by and _cur_sel_equip_base from the bar list; every step below
        // reads those fields.
        GetSelOrderBy();
        GameObject obj_new_equip = base.FindChild("new_equip");
        GameObject obj_group = obj_new_equip.FindChild("group_father_sun");
        GameObject obj_equip1 = obj_group.FindChild("equip1");
        GameObject obj_equip2 = obj_group.FindChild("equip2");

        //获取不出待推荐装备的原因并显示
        if (_cur_sel_order_by <= 0)
        {
            // GetSelOrderBy yields 0 when no bar toggle is on, so the title shows the
            // no_equip_in_bar text instead of candidates.
            obj_new_equip.SetActive(false);
            base.FindChild("show_title").SetTextAndActive(Lang.GetString("equip_better.no_equip_in_bar"));
            
            return; 
        }

        // best_equip is sought with 6 for the current equip's id; a second candidate is sought
        // only when the current quality is 5 or less and best_equip exists, passing
        // best_equip.aptitude + 1.
        entity.EquipBase best_equip = PluginMM.equipControl.GetBetterAptitudeEquip(_cur_sel_equip_base.id, 6, false);
        entity.EquipBase better_equip = null;
        if (_cur_sel_equip_base.quality <= 5)
            better_equip = best_equip != null ? PluginMM.equipControl.GetBetterAptitudeEquip(_cur_sel_equip_base.id, best_equip.aptitude + 1, false) : null;

        // With no candidate the bar is reported as already best and nothing else is drawn.
        if (best_equip == null)
        {
            obj_new_equip.SetActive(false);
            base.FindChild("show_title").SetTextAndActive(Lang.GetString("equip_better.equip_is_bar_best"));

            return;
        }

        obj_new_equip.SetActive(true);
        base.FindChild("show_title").SetActive(false);
        UnityEngine.UI.Toggle tgl_equip1 = obj_equip1.FindChild<UnityEngine.UI.Toggle>("equip_box");
        obj_equip2.SetActive(better_equip != null);

        entity.ChItemBar item_bar = _equip_bar_ctrl.model.GetItemBar(_cur_sel_order_by, 0ul);
        entity.ChItemStrong item_strong = _equip_bar_ctrl.model.GetItemStrong(_cur_sel_order_by, 0ul);
        entity.ChEquip ch_equip = PluginMM.equipControl.model.GetEquipInfo(item_bar.ch_equip_id, item_bar.equip_id, 0ul);

        entity.EffectsForFight cur_equip_strong = new entity.EffectsForFight();
        ConvertUtils.SetProperty(
            cur_equip_strong, 
            EquipUtils.GetStrongValueByEquipLevel(_cur_sel_equip_base.id, item_strong.level, item_strong.jl_lev, true)
            );
        // The current equip's capacity at this bar's level and jl_lev, computed with
        // best_equip.prof, is the baseline both candidates are measured against.
        int cur_capacity = EntityUtils.CalcFightCapacity(best_equip.prof, cur_equip_strong);

        entity.EffectsForFight new_equip_strong = new entity.EffectsForFight();
        ConvertUtils.SetProperty(new_equip_strong, EquipUtils.GetStrongValueByEquipLevel(best_equip.id, item_strong.level, item_strong.jl_lev, true));
        // The gain is the candidate's capacity at the same level and jl_lev minus the baseline: a
        // baseline of 100 and a candidate of 150 give 50, and the text shows
        // ch_equip.fight_capacity + 50 along with 50.
        int better_capacity = EntityUtils.CalcFightCapacity(best_equip.prof, new_equip_strong) - cur_capacity;

        GameObject obj_equip_box = obj_equip1.FindChild("equip_box");
        equip_ext.SetEquipBoxNoTips(obj_equip_box, best_equip.id, 1, 0, 2, true);
        mygui_ext.SetData(obj_equip_box, best_equip);
        obj_equip1.FindChild("txt_fight_capacity").SetText(Lang.GetString("equip_better.new_power", ch_equip.fight_capacity + better_capacity, better_capacity));
        UpdateChipProcess(obj_equip1.FindChild("bar_chip"), best_equip);

        if (better_equip != null)
        {
            new_equip_strong = new entity.EffectsForFight();
            ConvertUtils.SetProperty(new_equip_strong, EquipUtils.GetStrongValueByEquipLevel(better_equip.id, item_strong.level, item_strong.jl_lev, true));
            // The second candidate reuses the same baseline, so its gain is also relative to the
            // current equip, not to best_equip.
            better_capacity = EntityUtils.CalcFightCapacity(better_equip.prof, new_equip_strong) - cur_capacity;

            obj_equip_box = obj_equip2.FindChild("equip_box2");
            equip_ext.SetEquipBoxNoTips(obj_equip_box, better_equip.id, 1, 0, 2, true);
            mygui_ext.SetData(obj_equip_box, better_equip);
            obj_equip2.FindChild("txt_fight_capacity").SetText(Lang.GetString("equip_better.new_power", ch_equip.fight_capacity + better_capacity, better_capacity));
            UpdateChipProcess(obj_equip2.FindChild("bar_chip2"), better_equip);
        }

        // If neither candidate toggle is on, equip1 is switched on so the item get panel has an
        // equip to show.
        UnityEngine.UI.Toggle group_father_sun_sel = obj_group.GetComponent<UnityEngine.UI.ToggleGroup>().GetFirstSelected();
        if (group_father_sun_sel == null)
        {
            tgl_equip1.isOn = true;
            group_father_sun_sel = tgl_equip1;
        }

        // The toggle's data is the EquipBase set on its equip box above; its id becomes the item
        // the get panel lists sources for.
        var sel_equip = mygui_ext.GetData(group_father_sun_sel.gameObject) as entity.EquipBase;
        _item_get_panel.NeedItemid = sel_equip.id;
        _item_get_panel.getItemType = 1;
        GameObject obj_desc = obj_new_equip.FindChild("desc");
        _item_get_panel.UpdateItemsEx(obj_desc.FindChild("item_list"), obj_desc);

        // With a single candidate, equip1's toggle is turned off again after the get panel has
        // been filled for it.
        if (better_equip == null)
            tgl_equip1.isOn = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateChipProcess(GameObject go_exp_progress_bar, entity.EquipBase better_equip)
    {
        GameObject obj_exp_bar = go_exp_progress_bar.FindChild("exp_bar");
        GameObject obj_icon = go_exp_progress_bar.FindChild("icon");

        //碎片对应背包里装备的 Id
        int equip_inbag_id = 0;
        //升级装备所需装备碎片的个数
        int equip_inbag_need_id_count = 0;

        // After the loop the two counters hold only the last entry of need_chips.
        foreach (DictionaryEntry id_count in better_equip.need_chips)
        {
            equip_inbag_id = Convert.ToInt32(id_count.Key);
            equip_inbag_need_id_count = Convert.ToInt32(id_count.Value);
        }

        //当前拥有该装备碎片的个数
        entity.ChItemPackage item_package = PluginMM.packageControl.model.GetItemByEquipid(equip_inbag_id);
        // A chip id with no package item counts as 0 owned.
        int equip_inbag_count = item_package != null ? item_package.stack_num : 0;

        // An integer percent is scaled to 0..1: owning 3 of 10 gives 30 and a bar value of 0.3,
        // while 1 of 3 gives 33 and 0.33.
        var number_of_setbar_prect = equip_inbag_count * 100 / equip_inbag_need_id_count;
        obj_exp_bar.GetComponent<UnityEngine.UI.ClipSlider>().Value = number_of_setbar_prect / 100.0f;

        UnityEngine.UI.ClipSlider clipSlider = obj_icon.GetComponent<UnityEngine.UI.ClipSlider>();
        // The icon is full only once the owned count reaches the needed count, e.g. 10 of 10.
        clipSlider.Value = equip_inbag_count < equip_inbag_need_id_count ? 0 : 1;
        go_exp_progress_bar.FindChild("exp_txt").SetText(equip_inbag_count + "/" + equip_inbag_need_id_count);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private int GetSelOrderBy()
    {
        // Selection lives only in the toggles, so both fields reset to 0 and null when none is on;
        // a selected toggle's data must be a ChItemBar whose equip_id is a key of DB.EquipBaseMap.
        var group = _obj_zhbei_bar_items.GetComponent<UnityEngine.UI.ToggleGroup>();
        var sel_toggle = group.GetFirstSelected();
        if (sel_toggle != null)
        {
            var equip_bar_item = sel_toggle.GetData() as entity.ChItemBar;
            _cur_sel_order_by = equip_bar_item.order_by;
            _cur_sel_equip_base = DB.EquipBaseMap[equip_bar_item.equip_id];
        }
        else
        {
            _cur_sel_order_by = 0;
            _cur_sel_equip_base = null;
        }

        return _cur_sel_order_by;
    }
}
