/*
 * Shows the player's packaged jewels as a grid with one column per sort (2404, 2402, 2405, 2401),
 * and lets the player either pick a jewel or buy a first-level jewel for an empty column. OnShow
 * and OnPackageItemUpdate both go through UpdateUI. UpdateUI regroups the per-sort lists from the
 * jewel control into rows, fills each row through SetJewelBarData, then adds gray buy placeholders
 * to the first row. A slot click either opens a yes/no purchase dialog through DoBuyJewel, or goes
 * through DoSelectedJewel, which stores the chosen equip id, raises OnSelJewel and hides the
 * panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using mygui2;
using entity;
class EquipJewelEmbedSelPanel : MyPanel2
{
    /// <summary>
    /// Source of the sort-to-items lists that UpdateUI reads; it is dereferenced there without a
    /// null check.
    /// </summary>
    EquipJewelControl _equip_jewel_ctrl;

    /// <summary>
    /// Equip id of the last jewel chosen in DoSelectedJewel; it stays 0 until a selection happens.
    /// </summary>
    int _cur_sel_jewel_eid;
    public int cur_sel_jewel_eid
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _cur_sel_jewel_eid;
        }
    }

    /// <summary>
    /// Cached in OnShow, so UpdateUI and FirstLineAddBuyBtn depend on the panel having been shown
    /// first.
    /// </summary>
    GameObject _go_jewel_list;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        // Looked up before UpdateUI runs, because UpdateUI and FirstLineAddBuyBtn read it.
        _go_jewel_list = FindChild("go_jewel_list");
        UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        // A slot click buys only when the slot has an enabled Gray component and int data, which
        // is how FirstLineAddBuyBtnOne marks an empty first-row slot; a real jewel slot holds a
        // ChItemPackage instead. btn_close shares this branch and ends in PlayHide unless its data
        // is a ChItemPackage.
        if (id == "btn_bt_2404" || id == "btn_bt_2402" || id == "btn_close" || id == "btn_bt_2405" || id == "btn_bt_2401") {
            var gray = _cur_sender.GetComponent<Gray>();
            var data = _cur_sender.GetData();
            if (gray != null && gray.enabled && data is int) {//购买镶嵌品
                DoBuyJewel(Convert.ToInt32(data));
            } else {//选择镶嵌品
                DoSelectedJewel();
            }
            return;
        }

        // Buy labels are named slot name plus btn_box_248, e.g. btn_bt_2404btn_box_248, so the
        // match starts past index 0.
        if (id.IndexOf("btn_box_248") > 0) {//点击购买按钮
            int equip_id = Convert.ToInt32(_cur_sender.GetData());
            DoBuyJewel(equip_id);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPackageItemUpdate()
    {
        // Package changes are ignored while the panel is hidden, because UpdateUI returns early in
        // that case.
        UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateUI()
    {
        if (Visible == false) {
            return;
        }

        var list = _go_jewel_list.GetComponent<List>();

        var go_jewel_title = FindChild("go_jewel_title");
        go_jewel_title.FindChild("btn_bt_2404").SetText(Lang.GetString("equip.jewel.sort.2404"));
        go_jewel_title.FindChild("btn_bt_2402").SetText(Lang.GetString("equip.jewel.sort.2402"));
        go_jewel_title.FindChild("btn_bt_2405").SetText(Lang.GetString("equip.jewel.sort.2405"));
        go_jewel_title.FindChild("btn_bt_2401").SetText(Lang.GetString("equip.jewel.sort.2401"));

        var equip_jewel_ctrl = this._equip_jewel_ctrl;

        var package_jewels_sort2package_item_datas = equip_jewel_ctrl.GetPackageJewels();

        // With no jewels, one empty row is still built so the first row exists for the buy
        // placeholders; SetJewelItemData hides all four slots in that row.
        if (package_jewels_sort2package_item_datas.Count == 0) {
            var empty_lst = new List<Dictionary<int, ChItemPackage>>();
            empty_lst.Add(new Dictionary<int, ChItemPackage>());
            list.UpdateItems<Dictionary<int, ChItemPackage>>(empty_lst, SetJewelBarData);
            FirstLineAddBuyBtn();
            return;
        }

        var lst = new List<Dictionary<int, ChItemPackage>>();

        // The row count is the length of the longest sort list. For example, 3 jewels of sort 2404
        // and 1 of sort 2402 give 3 rows, and the 2402 column is filled only in row 0.
        int length = 0;
        foreach (var sort in package_jewels_sort2package_item_datas.Keys) {
            var package_item_datas = package_jewels_sort2package_item_datas[sort];
            if (package_item_datas.Count > length) {
                length = package_item_datas.Count;
            }
        }

        //添加镶嵌宝石道具
        var _2402_list = package_jewels_sort2package_item_datas.ContainsKey(2402) ? package_jewels_sort2package_item_datas[2402] : null;
        var _2405_list = package_jewels_sort2package_item_datas.ContainsKey(2405) ? package_jewels_sort2package_item_datas[2405] : null;
        var _2401_list = package_jewels_sort2package_item_datas.ContainsKey(2401) ? package_jewels_sort2package_item_datas[2401] : null;
        var _2404_list = package_jewels_sort2package_item_datas.ContainsKey(2404) ? package_jewels_sort2package_item_datas[2404] : null;
        
        // Row i takes the i-th item of each sort; a sort with no i-th item leaves its key out, and
        // that slot gets hidden.
        for (int i = 0; i < length; i++) {

            var d = new Dictionary<int, ChItemPackage>();

            if (_2404_list != null && _2404_list.Count > i) {
                d[2404] = _2404_list[i];
            }
            if (_2402_list != null && _2402_list.Count > i) {
                d[2402] = _2402_list[i];
            }
            if (_2405_list != null && _2405_list.Count > i) {
                d[2405] = _2405_list[i];
            }
            if (_2401_list != null && _2401_list.Count > i) {
                d[2401] = _2401_list[i];
            }

            lst.Add(d);
        }

        list.UpdateItems<Dictionary<int, ChItemPackage>>(lst, SetJewelBarData);

        // Flags and slot boxes are hidden on every row; FirstLineAddBuyBtn then turns the slot box
        // back on for row 0 only.
        for (int i = 0; i < length; i++) {
            var go_jewel_bar = list.GetItem(i);
            go_jewel_bar.FindChild("go_jewel_flag").SetActive(false);
            go_jewel_bar.FindChild("go_equip_slots_box").SetActive(false);
        }

        {//已镶嵌第1排添加可点击标志
            FirstLineAddBuyBtn();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void FirstLineAddBuyBtn(){
			
			var list = _go_jewel_list.GetComponent<List>();
			// Row 0 always exists here, because UpdateUI always passes at least one row to
			// UpdateItems.
			var _first_go = list.GetItem(0);
			
			_first_go.FindChild("go_equip_slots_box").SetActive(true);
            FirstLineAddBuyBtnOne(_first_go, "btn_bt_2404");
            FirstLineAddBuyBtnOne(_first_go, "btn_bt_2402");
            FirstLineAddBuyBtnOne(_first_go, "btn_bt_2405");
            FirstLineAddBuyBtnOne(_first_go, "btn_bt_2401");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void FirstLineAddBuyBtnOne(GameObject go_jewel_bar, string item_name){

        var go_equip_slots_box = go_jewel_bar.FindChild("go_equip_slots_box");
        var _go_can_buy = go_equip_slots_box.FindChild(item_name + "btn_box_248");
        var go_equip_slot_btn = go_jewel_bar.FindChild(item_name);

        // Relies on SetJewelItemData having already deactivated the slots without a jewel, so this
        // must run after UpdateItems.
        var visible = go_equip_slot_btn.IsActive();
        if (visible) {//已有宝石,隐藏购买按钮
            _go_can_buy.SetActive(false);
            return;
        }

        //没有宝石,显示灰色宝石和购买按钮
        var equip_id = EquipUtils.Get1LevJewelEidBySort(GetJewelSortIdByName(item_name));
        equip_ext.SetEquipBoxNoTips(go_equip_slot_btn, equip_id, 1, 0, 2, true);
        go_equip_slot_btn.FindChild<RawImage>("bg_sortImg").SetGray(true);
        go_equip_slot_btn.GetComponent<Image>().SetGray(true);
        go_equip_slot_btn.SetData(equip_id);

        var _price = PluginMM.equipControl.model.GetEquipPrice(equip_id);
        // The buy label shows the price prefixed with "$" and carries the same equip id, which the
        // btn_box_248 branch of OnClick passes on to DoBuyJewel.
        _go_can_buy.SetTextAndActive("$" + _price);
        _go_can_buy.SetData(equip_id);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetJewelBarData(GameObject obj_jewel_bar, Dictionary<int, ChItemPackage> sort2package_item_data)
    {
        ChItemPackage _2404_item_data = null;
        ChItemPackage _2402_item_data = null;
        ChItemPackage _2405_item_data = null;
        ChItemPackage _2401_item_data = null;

        // Each sort key is optional; absent sorts stay null, and their slots are hidden below.
        if (sort2package_item_data.ContainsKey(2404)) _2404_item_data = sort2package_item_data[2404];
        if (sort2package_item_data.ContainsKey(2402)) _2402_item_data = sort2package_item_data[2402];
        if (sort2package_item_data.ContainsKey(2405)) _2405_item_data = sort2package_item_data[2405];
        if (sort2package_item_data.ContainsKey(2401)) _2401_item_data = sort2package_item_data[2401];

        SetJewelItemData(obj_jewel_bar, "btn_bt_2404", _2404_item_data);
        SetJewelItemData(obj_jewel_bar, "btn_bt_2402", _2402_item_data);
        SetJewelItemData(obj_jewel_bar, "btn_bt_2405", _2405_item_data);
        SetJewelItemData(obj_jewel_bar, "btn_bt_2401", _2401_item_data);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetJewelItemData(GameObject obj_jewel_bar, string item_name, ChItemPackage item_data)
    {
        var btn = obj_jewel_bar.FindChild(item_name);

        // Null data hides the slot, which FirstLineAddBuyBtnOne later reads as an empty slot.
        var visible = (item_data != null) ;
        if (visible == false) {
            btn.SetActive(false);
            return;
        }

        // Clears any gray state a placeholder may have left on this slot before showing the jewel
        // and its stack count.
        btn.GetComponent<Image>().SetGray(false);//解除宝石槽镶嵌灰图
        (btn.FindChild<RawImage>("bg_sortImg")).SetGray(false);
        equip_ext.SetEquipBoxNoTips(btn, item_data.equip_id, item_data.stack_num, 0, 2, true);
        // DoSelectedJewel reads this ChItemPackage back when the slot is clicked.
        btn.SetData(item_data);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    int GetJewelSortIdByName(string go_item_name)
    {
        var sortId = 0;
		var tail_btn_name = go_item_name;
		
        // An unknown name logs an error and returns 0.
        if (tail_btn_name == "btn_bt_2405") {
            sortId = 2405;
        } else if (tail_btn_name == "btn_bt_2402") {
            sortId = 2402;
        } else if (tail_btn_name == "btn_bt_2404") {
            sortId = 2404;
        } else if (tail_btn_name == "btn_bt_2401") {
            sortId = 2401;
		} else {
			Log.LogError("tail_btn_name is not sortId");
		}
        return sortId;
	
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void DoSelectedJewel()
    {
        // Data that is not a jewel, such as on the close button, just hides the panel and leaves
        // the stored selection unchanged.
        ChItemPackage data = _cur_sender.GetData() as ChItemPackage;
        if (data == null) {
            PlayHide();
            return;
        }

        // The selection is stored before the event fires, so handlers can also read
        // cur_sel_jewel_eid.
        _cur_sel_jewel_eid = data.equip_id;

        if (OnSelJewel != null) {
            OnSelJewel(_cur_sel_jewel_eid);
        }

        PlayHide();
    }

    /// <summary>
    /// Raised with the selected jewel's equip id just before the panel hides.
    /// </summary>
    public event Action<int> OnSelJewel;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void DoBuyJewel(int equip_id)
    {
		var _equip_id = equip_id;
		
		var _equipPrice = PluginMM.equipControl.model.GetEquipPrice(_equip_id);
        var _sortEquipBase = DB.EquipBaseMap[_equip_id];
		
		// The message is filled with the consume tip for the price, a quantity of 1, and the equip
		// title.
		var msg = Lang.GetString("littlegame.diamond.shop.equip.msg", TipsUtils.GetConsumeTips(_equipPrice, true), 1, _sortEquipBase.title);
        // The purchase of one unit is sent only if the player confirms; cancelling does nothing.
        Action on_buy = delegate {
            PluginMM.shop.model.SendDirectBuyEquip(_equip_id, 1);
        };
        CommonMessagePanel.ShowYesNo("", msg, on_buy, null, "common.btn.buy", 0);
    }
}
