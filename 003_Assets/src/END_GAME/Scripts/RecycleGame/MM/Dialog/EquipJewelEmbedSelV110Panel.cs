/*
 * Shows the player's owned jewels as a grid of rows with eight fixed slots, one per jewel sort id,
 * and lets the player pick a jewel or buy a missing one. OnShow and OnPackageItemUpdate both call
 * UpdateUI. UpdateUI reads the grouped package jewels from PluginMM.equip_jewel_ctrl, builds one
 * sort-id-to-item dictionary per row and hands these to the list, whose SetJewelBarData callback
 * fills each slot. The first row then gets buy buttons in slots that stayed empty, each showing a
 * grayed level-1 jewel with its price. OnClick sends a click either to selection, which raises
 * OnSelJewel with the equip id and hides the panel, or to a confirm-then-buy dialog.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using entity;
using mygui2;

class EquipJewelEmbedSelV110Panel : mygui2.MyPanel2
{
    /// <summary>
    /// Backing delegate for the OnSelJewel event; DoSelectedJewel invokes it with the chosen
    /// jewel's equip id.
    /// </summary>
    Action<int> chs = null;
    EquipJewelControl _equip_jewel_ctrl = null;
    /// <summary>
    /// Equip id of the last jewel picked; it stays 0 until a selection happens and is read through
    /// cur_sel_jewel_eid.
    /// </summary>
    int _cur_sel_jewel_eid = 0;
    /// <summary>
    /// The "List" child, looked up in OnShow; UpdateUI and FirstLineAddBuyBtn read its List
    /// component, so they rely on OnShow having run first.
    /// </summary>
    GameObject _go_jewel_list = null;

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        _go_jewel_list = FindChild("List");
        this.UpdateUI();
    }

    protected override void OnHide()
    {
    }

    protected override void OnClick(string id)
    {
        // Clicks on one of the eight slot controls are recognised by exact name; any other id is
        // acted on only when it is a slot's price button.
        bool _is_jade_item = id == "firstline_button_compose_jade"
            || id == "firstline_button_enchant_jade"
            || id == "firstline_button_guard_jade"
            || id == "firstline_button_attr_jade"
            || id == "firstline_button_main_jade"
            || id == "firstline_button_main_jade2"
            || id == "firstline_button_fiveele_jade"
            || id == "firstline_button_lev_jade";

        if (!_is_jade_item) {
            // 购买按钮
            if (id.IndexOf("_firstline") > 0) {
                int _equip_eid = Convert.ToInt32(mygui_ext.GetData(_cur_sender));
                this.DoBuyJewel(_equip_eid);
            }
            return;
        }

        // 置灰的宝石为未拥有，点击直接购买
        UnityEngine.UI.Gray _gray = _cur_sender.GetComponent<UnityEngine.UI.Gray>();
        object obj_sel = mygui_ext.GetData(_cur_sender);
        // A slot filled by SetJewelItemData carries its ChItemPackage, so the "is int" test fails
        // and the click counts as a selection; only a slot with an enabled Gray component and an
        // int equip id, as set by FirstLineAddBuyBtnOne, leads to a purchase.
        bool _is_selected = _gray == null || !_gray.enabled || !(obj_sel is int);
        if (_is_selected) {
            this.DoSelectedJewel();
            return;
        }

        // Purchase path: the grayed slot's int data is the level-1 equip id of its sort.
        int _equip_id = Convert.ToInt32(obj_sel);
        this.DoBuyJewel(_equip_id);
    }

    public void OnPackageItemUpdate()
    {
        this.UpdateUI();
    }

    private void UpdateUI()
    {
        // Package updates can arrive while the panel is hidden; the redraw is skipped then and
        // done again in OnShow.
        if (!base.Visible) return;

        UnityEngine.UI.List _list = _go_jewel_list.GetComponent<UnityEngine.UI.List>();

        // 刷新标题
        GameObject _go_title = FindChild("Title");
        mygui_ext.SetText(mygui_ext.FindChild(_go_title, "firstline_button_compose_jade"), Lang.GetString("MM_EquipJewelEmbedSelV110PanelTitle_Compose"));
        mygui_ext.SetText(mygui_ext.FindChild(_go_title, "firstline_button_enchant_jade"), Lang.GetString("MM_EquipJewelEmbedSelV110PanelTitle_Enchant"));
        mygui_ext.SetText(mygui_ext.FindChild(_go_title, "firstline_button_attr_jade"), Lang.GetString("MM_EquipJewelEmbedSelV110PanelTitle_Attr"));
        mygui_ext.SetText(mygui_ext.FindChild(_go_title, "firstline_button_main_jade"), Lang.GetString("MM_EquipJewelEmbedSelV110PanelTitle_Main"));

        _equip_jewel_ctrl = PluginMM.equip_jewel_ctrl;
        Dictionary<int, List<ChItemPackage>> _list_jewel = _equip_jewel_ctrl.GetPackageJewels();

        // With no jewels at all, one empty dictionary still yields a single row. SetJewelBarData
        // finds no keys there and hides all eight slots, so FirstLineAddBuyBtn puts a buy button
        // in each.
        if (_list_jewel.Count == 0) {
            // 没有宝石时只显示带购买按钮的第一行
            List<Dictionary<int, ChItemPackage>> _list_empty = new List<Dictionary<int, ChItemPackage>>();
            _list_empty.Add(new Dictionary<int, ChItemPackage>());
            _list.UpdateItems(_list_empty, this.SetJewelBarData, 0);
            this.FirstLineAddBuyBtn();
            return;
        }

        // 确认列长度
        int _show_line_num = 0;
        // The row count is the length of the longest sort list; for example, 3 jewels of sort 2401
        // and 1 of sort 2402 give 3 rows.
        foreach (int _sort_id in _list_jewel.Keys) {
            List<ChItemPackage> _list_one_sort = _list_jewel[_sort_id];
            if (_list_one_sort.Count > _show_line_num)
                _show_line_num = _list_one_sort.Count;
        }

        // 刷新多列数据
        List<ChItemPackage> _list_package_jewel_1 = null;
        List<ChItemPackage> _list_package_jewel_2 = null;
        List<ChItemPackage> _list_package_jewel_3 = null;
        List<ChItemPackage> _list_package_jewel_4 = null;
        List<ChItemPackage> _list_package_jewel_5 = null;
        List<ChItemPackage> _list_package_jewel_6 = null;
        List<ChItemPackage> _list_package_jewel_7 = null;
        List<ChItemPackage> _list_package_jewel_8 = null;

        // Only these eight sort ids are shown, and jewels under any other key are ignored; a sort
        // absent from the dictionary leaves its list null.
        if (_list_jewel.ContainsKey(2401)) _list_package_jewel_1 = _list_jewel[2401];
        if (_list_jewel.ContainsKey(2402)) _list_package_jewel_2 = _list_jewel[2402];
        if (_list_jewel.ContainsKey(2404)) _list_package_jewel_3 = _list_jewel[2404];
        if (_list_jewel.ContainsKey(2405)) _list_package_jewel_4 = _list_jewel[2405];
        if (_list_jewel.ContainsKey(2406)) _list_package_jewel_5 = _list_jewel[2406];
        if (_list_jewel.ContainsKey(2407)) _list_package_jewel_6 = _list_jewel[2407];
        if (_list_jewel.ContainsKey(2408)) _list_package_jewel_7 = _list_jewel[2408];
        if (_list_jewel.ContainsKey(2409)) _list_package_jewel_8 = _list_jewel[2409];

        // 根据配置匹配
        List<Dictionary<int, ChItemPackage>> _list_sort_2_package_item_data = new List<Dictionary<int, ChItemPackage>>();
        // Row i takes the i-th jewel of each sort, or null where that sort has fewer. In the
        // example above, row 1 holds the second 2401 jewel and null for 2402, so the 2402 slot is
        // hidden in that row.
        for (int i = 0; i < _show_line_num; i++) {
            Dictionary<int, ChItemPackage> _one_sort2package_jewel = new Dictionary<int, ChItemPackage>(8);

            // 按照顺序一一匹配
            ChItemPackage _one_package_jewel_1 = null;
            ChItemPackage _one_package_jewel_2 = null;
            ChItemPackage _one_package_jewel_3 = null;
            ChItemPackage _one_package_jewel_4 = null;
            ChItemPackage _one_package_jewel_5 = null;
            ChItemPackage _one_package_jewel_6 = null;
            ChItemPackage _one_package_jewel_7 = null;
            ChItemPackage _one_package_jewel_8 = null;

            if (_list_package_jewel_1 != null && _list_package_jewel_1.Count > i) _one_package_jewel_1 = _list_package_jewel_1[i];
            if (_list_package_jewel_2 != null && _list_package_jewel_2.Count > i) _one_package_jewel_2 = _list_package_jewel_2[i];
            if (_list_package_jewel_3 != null && _list_package_jewel_3.Count > i) _one_package_jewel_3 = _list_package_jewel_3[i];
            if (_list_package_jewel_4 != null && _list_package_jewel_4.Count > i) _one_package_jewel_4 = _list_package_jewel_4[i];
            if (_list_package_jewel_5 != null && _list_package_jewel_5.Count > i) _one_package_jewel_5 = _list_package_jewel_5[i];
            if (_list_package_jewel_6 != null && _list_package_jewel_6.Count > i) _one_package_jewel_6 = _list_package_jewel_6[i];
            if (_list_package_jewel_7 != null && _list_package_jewel_7.Count > i) _one_package_jewel_7 = _list_package_jewel_7[i];
            if (_list_package_jewel_8 != null && _list_package_jewel_8.Count > i) _one_package_jewel_8 = _list_package_jewel_8[i];

            _one_sort2package_jewel[2401] = _one_package_jewel_1;
            _one_sort2package_jewel[2402] = _one_package_jewel_2;
            _one_sort2package_jewel[2404] = _one_package_jewel_3;
            _one_sort2package_jewel[2405] = _one_package_jewel_4;
            _one_sort2package_jewel[2406] = _one_package_jewel_5;
            _one_sort2package_jewel[2407] = _one_package_jewel_6;
            _one_sort2package_jewel[2408] = _one_package_jewel_7;
            _one_sort2package_jewel[2409] = _one_package_jewel_8;

            _list_sort_2_package_item_data.Add(_one_sort2package_jewel);
        }

        // The list calls SetJewelBarData back for each row's GameObject together with that row's
        // dictionary.
        _list.UpdateItems(_list_sort_2_package_item_data, this.SetJewelBarData, 0);

        // 先隐藏每一行的购买栏
        for (int i = 0; i < _show_line_num; i++) {
            GameObject _go_jewel_bar = _list.GetItem(i);
            mygui_ext.FindChild(_go_jewel_bar, "buy_tips").SetActive(false);
            mygui_ext.FindChild(_go_jewel_bar, "buy_line").SetActive(false);
        }

        // 第一行新加购买按钮
        this.FirstLineAddBuyBtn();
    }

    /// <summary>
    /// Must run after the list has been filled, because each slot's active state decides whether it
    /// gets a buy button.
    /// </summary>
    private void FirstLineAddBuyBtn()
    {
        UnityEngine.UI.List _list = _go_jewel_list.GetComponent<UnityEngine.UI.List>();
        GameObject _go_jewel_bar = _list.GetItem(0);
        mygui_ext.FindChild(_go_jewel_bar, "buy_line").SetActive(true);
        FirstLineAddBuyBtnOne(_go_jewel_bar, "firstline_button_main_jade");
        FirstLineAddBuyBtnOne(_go_jewel_bar, "firstline_button_enchant_jade");
        FirstLineAddBuyBtnOne(_go_jewel_bar, "firstline_button_compose_jade");
        FirstLineAddBuyBtnOne(_go_jewel_bar, "firstline_button_attr_jade");
        FirstLineAddBuyBtnOne(_go_jewel_bar, "firstline_button_main_jade2");
        FirstLineAddBuyBtnOne(_go_jewel_bar, "firstline_button_fiveele_jade");
        FirstLineAddBuyBtnOne(_go_jewel_bar, "firstline_button_lev_jade");
        FirstLineAddBuyBtnOne(_go_jewel_bar, "firstline_button_guard_jade");
    }

    private void FirstLineAddBuyBtnOne(GameObject go_jewel_bar, string item_name)
    {
        GameObject _go_buy_line = mygui_ext.FindChild(go_jewel_bar, "buy_line");
        GameObject _go_firstline = mygui_ext.FindChild(_go_buy_line, item_name + "_firstline");
        GameObject _go_jade_item = mygui_ext.FindChild(go_jewel_bar, item_name);

        // 已有宝石时隐藏购买按钮
        bool _is_jade_exist = UnityEngine.ugui_ext.IsActive(_go_jade_item);
        if (_is_jade_exist) {
            _go_firstline.SetActive(false);
            return;
        }

        // 设置关联图片
        int _equip_eid = EquipUtils.Get1LevJewelEidBySort(GetJewelSortIdByName(item_name));
        equip_ext.SetEquipBoxNoTips(_go_jade_item, _equip_eid, 1, 0, 2, true);
        UnityEngine.ugui_ext.SetGray(mygui_ext.FindChild<UnityEngine.UI.RawImage>(_go_jade_item, "rimg"), true);
        UnityEngine.ugui_ext.SetGray(_go_jade_item.GetComponent<UnityEngine.UI.Image>(), true);
        mygui_ext.SetData(_go_jade_item, _equip_eid);
        // The price label and the slot carry the same equip id, so clicking either one buys the
        // same jewel.
        int _buy_price = PluginMM.equipControl.model.GetEquipPrice(_equip_eid);
        mygui_ext.SetTextAndActive(_go_firstline, "x" + _buy_price);
        mygui_ext.SetData(_go_firstline, _equip_eid);
    }

    private void SetJewelBarData(GameObject obj_jewel_bar, Dictionary<int, ChItemPackage> sort2package_item_data)
    {
        ChItemPackage _package_jewel_1 = null;
        ChItemPackage _package_jewel_2 = null;
        ChItemPackage _package_jewel_3 = null;
        ChItemPackage _package_jewel_4 = null;
        ChItemPackage _package_jewel_5 = null;
        ChItemPackage _package_jewel_6 = null;
        ChItemPackage _package_jewel_7 = null;
        ChItemPackage _package_jewel_8 = null;

        // A missing key and a null value both leave the slot's item null, which hides that slot.
        if (sort2package_item_data.ContainsKey(2401)) _package_jewel_1 = sort2package_item_data[2401];
        if (sort2package_item_data.ContainsKey(2402)) _package_jewel_2 = sort2package_item_data[2402];
        if (sort2package_item_data.ContainsKey(2404)) _package_jewel_3 = sort2package_item_data[2404];
        if (sort2package_item_data.ContainsKey(2405)) _package_jewel_4 = sort2package_item_data[2405];
        if (sort2package_item_data.ContainsKey(2406)) _package_jewel_5 = sort2package_item_data[2406];
        if (sort2package_item_data.ContainsKey(2407)) _package_jewel_6 = sort2package_item_data[2407];
        if (sort2package_item_data.ContainsKey(2408)) _package_jewel_7 = sort2package_item_data[2408];
        if (sort2package_item_data.ContainsKey(2409)) _package_jewel_8 = sort2package_item_data[2409];
        
        // 依次刷新，如果为空，则隐藏
        this.SetJewelItemData(obj_jewel_bar, "firstline_button_main_jade", _package_jewel_1);
        this.SetJewelItemData(obj_jewel_bar, "firstline_button_enchant_jade", _package_jewel_2);
        this.SetJewelItemData(obj_jewel_bar, "firstline_button_compose_jade", _package_jewel_3);
        this.SetJewelItemData(obj_jewel_bar, "firstline_button_attr_jade", _package_jewel_4);
        this.SetJewelItemData(obj_jewel_bar, "firstline_button_main_jade2", _package_jewel_5);
        this.SetJewelItemData(obj_jewel_bar, "firstline_button_fiveele_jade", _package_jewel_6);
        this.SetJewelItemData(obj_jewel_bar, "firstline_button_lev_jade", _package_jewel_7);
        this.SetJewelItemData(obj_jewel_bar, "firstline_button_guard_jade", _package_jewel_8);
    }

    private void SetJewelItemData(GameObject obj_jewel_bar, string item_name, ChItemPackage item_data)
    {
        GameObject _go_item = mygui_ext.FindChild(obj_jewel_bar, item_name);
        bool _is_jade_empty = item_data == null;
        // Gray is cleared here because FirstLineAddBuyBtnOne grays the slots it turns into buy
        // slots. The ChItemPackage stored as data later marks a click on this slot as a selection.
        if (!_is_jade_empty) {
            UnityEngine.ugui_ext.SetGray(_go_item.GetComponent<UnityEngine.UI.Image>(), false);
            UnityEngine.ugui_ext.SetGray(mygui_ext.FindChild<UnityEngine.UI.RawImage>(_go_item, "rimg"), false);
            equip_ext.SetEquipBoxNoTips(_go_item, item_data.equip_id, item_data.stack_num, 0, 2, true);
            mygui_ext.SetData(_go_item, item_data);
        } else {
            _go_item.SetActive(false);
        }
    }

    /// 根据控件名返回宝石的分类id
    private int GetJewelSortIdByName(string go_item_name)
    {
        int _sort_row = 0; 
        string _go_item_name = go_item_name;
        switch (_go_item_name) {
            case "firstline_button_main_jade": 
                _sort_row = 2401;
                break;
            case "firstline_button_enchant_jade": 
                _sort_row = 2402;
                break;
            case "firstline_button_compose_jade": 
                _sort_row = 2404;
                break;
            case "firstline_button_attr_jade": 
                _sort_row = 2405;
                break;
            case "firstline_button_main_jade2": 
                _sort_row = 2406;
                break;
            case "firstline_button_fiveele_jade": 
                _sort_row = 2407;
                break;
            case "firstline_button_lev_jade": 
                _sort_row = 2408;
                break;
            case "firstline_button_guard_jade": 
                _sort_row = 2409;
                break;
            default:
                Log.LogError("Error of ChItemPackage - sort id not matched with go_item_name");
                _sort_row = 0;
                break;
        }
        return _sort_row;
    }

    private void DoSelectedJewel()
    {
        // Expects the clicked slot's data to be the ChItemPackage stored by SetJewelItemData.
        ChItemPackage _cip = mygui_ext.GetData(_cur_sender) as ChItemPackage;
        this._cur_sel_jewel_eid = _cip.equip_id;

        // Listeners are notified before the panel starts hiding.
        if (chs != null)
            chs(_cur_sel_jewel_eid);

        base.PlayHide();
    }

    /// <summary>
    /// Subscribers receive the selected equip id; adding and removing go straight to chs.
    /// </summary>
    public event Action<int> OnSelJewel {
        add {
            chs += value;
        }
        remove {
            chs -= value;
        }
    }

    public int cur_sel_jewel_eid {
        get {
            return _cur_sel_jewel_eid;
        }
    }

    // 购买鉴定宝石
    private void DoBuyJewel(int equip_id)
    {
        int _buy_prince = PluginMM.equipControl.model.GetEquipPrice(equip_id);
        EquipBase _equip_base = DB.EquipBaseMap[equip_id];
        string _tips = Lang.GetString("MM_EquipJewelEmbedSelV110PanelTips_DoBuyJewel", TipsUtils.GetConsumeTips(_buy_prince, true), 1, _equip_base.title);
        CommonMessagePanel.ShowYesNo("", _tips, () => {
            PluginMM.shop.model.SendDirectBuyEquip(equip_id, 1);
        }, null, "EquipJewelEmbedSelV110Panel_DoBuyJewel", 0);
    }
}
