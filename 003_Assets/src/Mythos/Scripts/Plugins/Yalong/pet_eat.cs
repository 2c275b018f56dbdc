/*
 * Popup that lets the player pick up to five pets to feed to one selected pet, shows the pick
 * count and total experience, and hands the picks back to the caller. ShowEatPanel stores the
 * caller, any earlier picks and the target pet, then shows the panel, and OnShow builds the list
 * and re-selects earlier picks still on offer. On each toggle change, OnPreChange runs first and
 * can cancel a sixth pick. OnChange then rebuilds the picks from the list and refreshes the
 * totals. The eat button asks for confirmation if any pick outranks the target, then passes the
 * picks to the caller and hides.
 */
using System;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

class YalongUpEatPanel : MyPanel2
{
    private GameObject _obj_equip_list;
    private ToggleGroup _tgroup_equip_list;
    private List<PetEatEquipItemData> _sel_eat_equips_info;
    private YalongUplevelLogic _parent;
    private PackYalong.ChYalong _selected_yalong;

    /// <summary>
    /// The casts throw if the caller passes other types. The list is stored as given, so a later
    /// Clear in GetAllSelInfo empties the caller's list unless UpdateUI has already replaced it.
    /// </summary>
    static public YalongUpEatPanel ShowEatPanel(object parant, List<PetEatEquipItemData> seleced, object selected_yalong)
    {
        var panel = new YalongUpEatPanel();
        panel._parent = (YalongUplevelLogic)parant;
        panel._sel_eat_equips_info = seleced;
        panel._selected_yalong = (PackYalong.ChYalong)selected_yalong;
        panel.Show();
        return panel;
    }

    protected override void OnInit()
    {
        _obj_equip_list = FindChild("ScrollArea/VLayoutGroup");
        _tgroup_equip_list = _obj_equip_list.GetComponent<ToggleGroup>();
    }

    protected override void OnShow()
    {
        SetActive("mask", false);

        // Null means there were no earlier picks, and the rest of the code expects a list.
        if (_sel_eat_equips_info == null)
        {
            _sel_eat_equips_info = new List<PetEatEquipItemData>();
        }

        UpdateUI();
    }

    protected override void OnHide()
    {
    }

    public override bool OnPressBack()
    {
        return true;
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "btn_eat":
                DoEatEquips();
                break;
        }
    }

    protected override void OnChange(string id)
    {
        switch (id)
        {
            case "equip_0":
                OnSelectedItem();
                break;
        }
    }

    private void OnPreSelectItem(UIEventData event_data)
    {
        //检查是否可选，如果不可选则取消
        int sel_item_num = 0;
        int exp_total = 0;
        GetSimpleSelInfo(ref sel_item_num, ref exp_total);
        // The count comes from the stored picks, which OnChange refreshes after every change, so
        // it still holds the state before this toggle. An untoggled item is cancelled once five
        // are held, but unticking a picked item still goes through.
        if (sel_item_num >= 5)
        {
            var toggle = event_data.item as Toggle;
            if (!toggle.isOn)
            {
                //已选择5个则不允许继续选
                event_data.canceled = true;
            }
        }
    }

    private void OnSelectedItem()
    {
        GetAllSelInfo();
        UpdateStatsInfoUI();
    }

    private void UpdateUI()
    {
        if (!Visible) return;

        var list_obj = _obj_equip_list.GetComponent<List>();
        var yalong_ids = PluginMM.yalong.GetEnEatEquips();
        var list_items = PluginMM.yalong.initEquipItemData(yalong_ids);

        list_obj.UpdateItems(list_items, SetEquipItemData);

        // Earlier picks are matched against the fresh list with Equals, and those no longer
        // offered are dropped. For example, earlier picks A and B against a new list holding B and
        // C keep only B, which is re-selected and stored.
        if (_sel_eat_equips_info.Count > 0)
        {
            //判断上次选择的是否还在
            var array = new List<PetEatEquipItemData>();
            for (int j = 0; j < _sel_eat_equips_info.Count; j++)
            {
                var last_sel = _sel_eat_equips_info[j];
                for (int i = 0; i < list_items.Count; i++)
                {
                    if (list_items[i].Equals(last_sel))
                    {
                        array.Add(list_items[i]);
                        break;
                    }
                }
            }

            //选中上次选择过的
            for (int i = 0; i < array.Count; i++)
            {
                list_obj.SelectItemByData(array[i], true, false);
            }

            _sel_eat_equips_info = array;
        }

        UpdateStatsInfoUI();
    }

    private List<PetEatEquipItemData> GetAllSelInfo()
    {
        _sel_eat_equips_info.Clear();

        var list_obj = _obj_equip_list.GetComponent<List>();
        var sel_info = list_obj.GetSelectedDataList();
        if (sel_info == null) return _sel_eat_equips_info;

        // Trims to the first five as a second guard on the limit that OnPreSelectItem enforces.
        if (sel_info.Count > 5)
            sel_info = sel_info.GetRange(0, 5);
        ListUtils.ToMyList(sel_info, _sel_eat_equips_info);

        return _sel_eat_equips_info;
    }

    private void DoEatEquips()
    {
        var yalongbase = DB.YalongBaseMap[_selected_yalong.yalong_id];
        for (int i = 0; i < _sel_eat_equips_info.Count; i++)
        {
            var info = _sel_eat_equips_info[i];
            var pform = DB.YalongBaseMap[info.equip_id];
            var check = info.ch_equip_id;
            var yalongbase_pform = PluginMM.yalong.model.GetYalong(check);
            var check_apt = false;
            // A pick needs confirming when its quality is higher than the target's, or when the
            // qualities are equal and its aptitude is higher. For example, with a target of
            // quality 3, a pick of 4 asks, a pick of 2 passes, and a pick of 3 compares aptitudes.
            if (pform.quality > yalongbase.quality)
            {
                check_apt = false;
            }
            else if (pform.quality != yalongbase.quality)
            {
                check_apt = true;
            }
            else
            {
                check_apt = yalongbase_pform.aptitude <= _selected_yalong.aptitude;
            }

            if (!check_apt)
            {
                // The first pick that needs confirming opens a single yes/no dialog with
                // OnConfirmEat as the yes action. The return keeps the direct OnConfirmEat call
                // from also running.
                CommonMessagePanel.ShowYesNo("", Lang.GetString("消耗比当前品阶更高阶的幻灵，请确认！"), OnConfirmEat, null);
                return;
            }
        }

        OnConfirmEat();
    }

    private void OnConfirmEat()
    {
        _parent.OnSelectedFood(_sel_eat_equips_info);
        PlayHide();
    }

    protected override void OnPreChange(string id)
    {
        switch (id)
        {
            case "equip_0":
                OnPreSelectItem(_cur_event_data);
                break;
        }
    }

    /// <summary>
    /// Adds onto the ref values rather than resetting them, so callers must pass zeros.
    /// </summary>
    private void GetSimpleSelInfo(ref int sel_item_num, ref int add_exp_total)
    {
        for (int idx = 0; idx < _sel_eat_equips_info.Count; idx++)
        {
            var info = _sel_eat_equips_info[idx];
            sel_item_num++;
            add_exp_total += info.add_exp;
        }
    }

    private void UpdateStatsInfoUI()
    {
        int itemnum = 0;
        int exptotal = 0;
        GetSimpleSelInfo(ref itemnum, ref exptotal);

        mygui_ext.SetText(FindChild("info_panel/exp_add_value"), exptotal.ToString());
        mygui_ext.SetText(FindChild("info_panel/cur_ptcl_num_value"), itemnum.ToString());
    }

    private void SetEquipItemData(GameObject equip_item, PetEatEquipItemData item_data)
    {
        mygui_ext.SetData(equip_item, item_data);

        var equip_ids = item_data.equip_id;
        var equip_num = item_data.equip_num;
        // A missing base entry shows a placeholder name, logs an error, and skips the icon,
        // border, colour and aptitude.
        YalongBase yalong = DB.YalongBaseMap[equip_ids];

        string name = "";
        string apt = "";
        if (yalong == null)
        {
            name = Lang.GetString("未知");
            Log.LogError("YalongBase not found: {0}", equip_ids);
        }
        else
        {
            name = yalong.title;
            // The aptitude text is written into the "text_num" field at the end of the method.
            apt = Lang.GetString("资质：{0}", PluginMM.yalong.model.GetYalong(item_data.ch_equip_id).aptitude);
        }

        var obj_icon_bak = mygui_ext.FindChild(equip_item, "icon_bak");
        if (yalong != null)
        {
            mygui_ext.SetRawImage(mygui_ext.FindChild(obj_icon_bak, "icon"), string.Format("hero_head/hero_v1/{0}", yalong.res_id));
            mygui_ext.SetSprite(mygui_ext.FindChild(obj_icon_bak, "icon/border"), YaLongFushenPanel.GetBorder(yalong.quality));
        }

        var text_name = mygui_ext.FindChild<Text>(equip_item, "name");
        text_name.text = name;
        if (yalong != null)
            text_name.color = PetUIExt.GetPetnameColor(yalong.quality);

        mygui_ext.SetText(mygui_ext.FindChild(equip_item, "text_num"), apt);
        mygui_ext.SetText(mygui_ext.FindChild(equip_item, "exp_value"), item_data.add_exp.ToString());
    }
}
