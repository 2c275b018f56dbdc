/*
 * Lets the player pick up to five bag equipment items to feed into a treasure upgrade, shows the
 * pick count and the total experience they give, and reports the choice through OnSelEquipsUpdate.
 * UpdateUI rebuilds the list from the upgrade controller's model and re-selects earlier picks that
 * still exist. A toggle change first goes through OnPreChange, which can cancel it, and then
 * through OnChange, which rereads the list's selection into _sel_eat_equips_info. UpdateUI can
 * swap in a new list object, so a reference taken earlier through the property stops tracking the
 * selection after a refresh.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using mygui2;

class BaowuUpEquipSelPanel : MyPanel2 {

    public List<BaowuUpEquipItemData> sel_eat_equips_info {
        get {
            return _sel_eat_equips_info;
        }
        set {
            _sel_eat_equips_info = value;
        }
    }

    /// <summary>
    /// Raised after the selection is confirmed, cleared by an upgrade finishing, or cleared by a
    /// bag change; handlers read the picks through sel_eat_equips_info.
    /// </summary>
    public event Action OnSelEquipsUpdate;

    SafeDictionary<int, entity.EquipBase> _equip_base_map;
    BaowuUpgradeControl _baowu_upgrade_ctrl;
    List<BaowuUpEquipItemData> _sel_eat_equips_info;

    GameObject _obj_equip_list;
    ToggleGroup _tgroup_equip_list;

    Toggle _cur_sel_toggle;

	protected override void OnInit() {
        _obj_equip_list = FindChild("morelist");
        _tgroup_equip_list = _obj_equip_list.GetComponent<ToggleGroup>();
        _equip_base_map = DB.EquipBaseMap;
	}

    protected override void OnShow() {
        mygui_ext.SetText(FindChild("selUI/title"), Lang.GetString("baowu_batch_upgrade_select_panel_title"));
        UpdateUI();
    }

    protected override void OnHide() {

    }

    protected override void OnClick(string id) {
        switch (id) {
            case "confirm_btn": {
                DoEatEquips();
                break;
            }
        }
    }

    protected override void OnPreChange(string id) {
        switch (id) {
            case "morelist": {
                OnPreSelectItem(_cur_event_data);
                break;
            }
        }
    }

    protected override void OnChange(string id) {
        switch (id) {
            case "morelist": {
                OnSelectedItem();
                break;
            }
        }
    }

    /// <summary>
    /// Vetoes a toggle change that would push the selection past five. Below five, any change is
    /// allowed. At five, only a toggle that is currently on may change, which means it is being
    /// turned off. For example, with five picked, clicking a sixth row sets canceled, so that row
    /// stays off.
    /// </summary>
    void OnPreSelectItem(UIEventData event_data) {
        Toggle toggle = event_data.item as Toggle;

        int sel_item_num = 0;
        int add_exp_total = 0;

        GetSimpleSelInfo(ref sel_item_num, ref add_exp_total);

        bool is_can_sel = false;
        if (sel_item_num < 5) {
            is_can_sel = true;

        } else {
            is_can_sel = toggle.isOn;
        }

        if (!is_can_sel) {
            event_data.canceled = true;
            return;
        }
    }

    void OnBaowuUpgradeFinish(object obj) {
        ClearSelEatEquips();

        if (OnSelEquipsUpdate != null) {
            OnSelEquipsUpdate();
        }
    }

    // 回调事件，宝物的吞噬消耗背包装备之后，背包装备数据包发生变化后
    // 刷新UI
    void OnPackageUpdate() {
        // Both branches clear the picks and refresh the list. Only the second notifies, because
        // there are no listeners in the first.
        if (OnSelEquipsUpdate == null) {
            ClearSelEatEquips();

        } else {
            ClearSelEatEquips();
            OnSelEquipsUpdate();
        }
    }

    /// <summary>
    /// Empties the list in place, so holders of the same reference see it empty. UpdateUI does
    /// nothing while the panel is hidden.
    /// </summary>
    public void ClearSelEatEquips () {
        _sel_eat_equips_info.Clear();

        UpdateUI();
    }

    /// <summary>
    /// When the panel is hidden, only the data is removed. The next UpdateUI rebuilds the toggles
    /// from the list, so they still match.
    /// </summary>
    public void CancelSelEquip ( BaowuUpEquipItemData data ) {
        _sel_eat_equips_info.Remove(data);

        if ( !Visible ) {
            return;
        }

        List morelist = _obj_equip_list.GetComponent<List>();
        morelist.SelectItemByData(data, false);
    }

    /// <summary>
    /// Fills the caller's list, not this panel's, in model order, up to five entries. Entries
    /// already present are skipped, and so are those that isEnAutoEatEquip rejects. It returns true
    /// if any entry was rejected. For example, an empty list and items A, B, C with B rejected give
    /// [A, C] and true.
    /// </summary>
    public bool OnClickAutoSelEatEquips ( ref List<BaowuUpEquipItemData> sel_eat_equips_info ) {
        Hashtable autoSelItemUseNum = _baowu_upgrade_ctrl.GetEnEatEquips();
        _baowu_upgrade_ctrl.model.initEquipItemData(autoSelItemUseNum);

        List<BaowuUpEquipItemData> baowu_up_equip_items =  _baowu_upgrade_ctrl.model.baowu_up_equip_items;
        bool autoSelFlag = false;
        int i = 0;
        for (; i < baowu_up_equip_items.Count; i++) {
            // The cap is checked before each item, so items after the fifth pick are never tested
            // and cannot set the flag.
            if (sel_eat_equips_info.Count >= 5) {
                break;
            }

            BaowuUpEquipItemData item_data = baowu_up_equip_items[i];

            if ( !sel_eat_equips_info.Contains( item_data ) ) {
                entity.EquipBase equip_base = _equip_base_map[item_data.equip_id];

                if ( !_baowu_upgrade_ctrl.isEnAutoEatEquip(equip_base) ) {
                    autoSelFlag = true;
                    continue;
                }

                sel_eat_equips_info.Add( item_data );
            }
        }

        return autoSelFlag;
    }

    void OnSelectedItem() {
        GetAllSelInfo();
        UpdateStatsInfoUI();
    }

    /// <summary>
    /// 设置选择返回面板的列表等一些UI
    // // 存在_sel_eat_equips_info中已经被吃掉的item但是在更新后的背包里面已经不存在的记录
    /// </summary>
    void UpdateUI() {
        if (!Visible) {
            return;
        }
        // The row list is rebuilt from a freshly initialised model, so old row data objects are
        // replaced.
        List bag_equip_list = _obj_equip_list.GetComponent<List>();
        Hashtable autoSelItemUseNum = _baowu_upgrade_ctrl.GetEnEatEquips();

        _baowu_upgrade_ctrl.model.initEquipItemData(autoSelItemUseNum);

        List<BaowuUpEquipItemData> baowu_up_equip_items = _baowu_upgrade_ctrl.model.baowu_up_equip_items;
        bag_equip_list.UpdateItems(baowu_up_equip_items, SetEquipItemData);

        // Each old pick is matched by Equals against the fresh items, and the fresh instance is
        // kept. Picks no longer in the bag are dropped. For example, picks {X, Y} where Y was
        // eaten become {X'}.
        if (_sel_eat_equips_info.Count > 0) {
            List<BaowuUpEquipItemData> new_sel_eat_list = new List<BaowuUpEquipItemData>();

            for (int j = 0; j < _sel_eat_equips_info.Count; j++ ) {
                BaowuUpEquipItemData sel_data = _sel_eat_equips_info[j];
                for (int i = 0; i < baowu_up_equip_items.Count; i++ ) {
                    if (baowu_up_equip_items[i].Equals(sel_data)) {
                        new_sel_eat_list.Add(baowu_up_equip_items[i]);
                        break;
                    }
                }
            }

            for (int i = 0; i < new_sel_eat_list.Count; i++) {
                bag_equip_list.SelectItemByData(new_sel_eat_list[i], true);
            }
            _sel_eat_equips_info = new_sel_eat_list;
        }

        UpdateStatsInfoUI();
    }

    /// <summary>
    /// Fills one row. If the equipment id has no base entry, the row gets a fallback title and
    /// empty intro text, an error is logged, and quality colouring is skipped.
    /// </summary>
    void SetEquipItemData(GameObject equip_item, BaowuUpEquipItemData item_data) {
        mygui_ext.SetData(equip_item, item_data);

        int equip_id = item_data.equip_id;
        entity.EquipBase eb = _equip_base_map[equip_id];

        string title = "";
        string intro = "";
        if (eb != null) {
            title = eb.title;
            intro = eb.intro;
        } else {
            title = Lang.GetString("condidition");
            Log.LogError("invalid equip_id {0}", equip_id);
        }

        GameObject bg_obj = mygui_ext.FindChild(equip_item, "equip_bg");
        // The level passed to the box UI comes from the equipment's pet_baowu, and is 0 when it
        // has none.
        entity.ChEquip equip = PluginMM.equipControl.model.GetEquipInfo(item_data.ch_equip_id, item_data.equip_id) as entity.ChEquip;
        equip_ext.SetEquipBaowuBoxUI(bg_obj, equip_id, (equip.pet_baowu != null ? equip.pet_baowu.level : 0), false, false, 0);

        mygui_ext.SetText(mygui_ext.FindChild(equip_item, "equip_name"), title);

        if (eb != null) {
            equip_ext.SetEquipTitleByQuality(mygui_ext.FindChild<Text>(equip_item, "equip_name"), eb.quality);
        }

        mygui_ext.SetText(mygui_ext.FindChild(equip_item, "equip_des"), intro);
        mygui_ext.SetText(mygui_ext.FindChild(equip_item, "exp_num"), item_data.add_exp.ToString());
    }

    void UpdateStatsInfoUI() {
        int sel_item_num = 0;
        int add_exp_total = 0;
        GetSimpleSelInfo(ref sel_item_num, ref add_exp_total);

        mygui_ext.SetText(FindChild("selUI/selected_num"), sel_item_num.ToString());
        mygui_ext.SetText(FindChild("selUI/exp_total"), add_exp_total.ToString());
    }

    /// <summary>
    /// Rebuilds the picks from the list widget's current selection into the same list object. A
    /// null selection leaves the picks empty, and more than five keeps only the first five.
    /// </summary>
    List<BaowuUpEquipItemData> GetAllSelInfo() {
        _sel_eat_equips_info.Clear();
        List morelist = _obj_equip_list.GetComponent<List>();
        List<object> sel_item_data_list = morelist.GetSelectedDataList();

        if ( sel_item_data_list == null ) {
            return _sel_eat_equips_info;

        }

        if ( sel_item_data_list.Count > 5 ) {
            sel_item_data_list = sel_item_data_list.GetRange(0, 5);
        }
        sel_item_data_list.ToMyList<BaowuUpEquipItemData>(_sel_eat_equips_info);

        return _sel_eat_equips_info;

    }

    // 只取必要数据，不new
    void GetSimpleSelInfo(ref int sel_item_num, ref int add_exp_total) {
        for (int i = 0; i < _sel_eat_equips_info.Count; i++) {
            BaowuUpEquipItemData sel = _sel_eat_equips_info[i];
            sel_item_num++;
            add_exp_total += sel.add_exp;
        }
    }

    // 确定吞噬被选中的装备
    void DoEatEquips() {

        for (int i = 0; i < _sel_eat_equips_info.Count; i++) {
            BaowuUpEquipItemData equip_item_data = _sel_eat_equips_info[i];
            entity.EquipBase eb = _equip_base_map[equip_item_data.equip_id];

            if (!_baowu_upgrade_ctrl.isEnAutoEatEquip(eb)) {
                CommonMessagePanel.ShowYesNo("", Lang.GetString("baowu_id_not_enough_check_yes_no"), OnConfirmEat, OnCancelEat);
                return;
            }
        }

        if (OnSelEquipsUpdate != null) {
            OnSelEquipsUpdate();
        }
        PlayHide();
    }

    void OnConfirmEat () {
        if (OnSelEquipsUpdate != null) {
            OnSelEquipsUpdate();
        }
        PlayHide();
    }

    // 仅把存在的恢复，不存在的不进行恢复操作
    void OnCancelEat () {
        List bag_equips_list = _obj_equip_list.GetComponent<List>();

        List<BaowuUpEquipItemData> cancel_list = new List<BaowuUpEquipItemData>();

        for (int i = 0;i < _sel_eat_equips_info.Count ;i++ ) {
            entity.EquipBase eb = _equip_base_map[_sel_eat_equips_info[i].equip_id];
            if (!_baowu_upgrade_ctrl.isEnAutoEatEquip(eb)) {
                bag_equips_list.SelectItemByData(_sel_eat_equips_info[i], false);
                cancel_list.Add(_sel_eat_equips_info[i]);
            }
        }

        for (int i = 0; i < cancel_list.Count; i++) {
            _sel_eat_equips_info.Remove(cancel_list[i]);
        }

    }

}
