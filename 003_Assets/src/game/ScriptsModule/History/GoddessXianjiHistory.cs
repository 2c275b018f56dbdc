/*
 * Runs a request-and-reply exchange with the server for a set of owned goddess ids. The model
 * first asks which equips those ids would give back, stores the reply as EquipItems and raises an
 * event. A second request then sends the same ids under the C2M_GODDESS_FREE opcode.
 * GoddessXianjiModel also builds sorted per-goddess list rows whose return amounts come from
 * per-level base tables. GoddessXianjiFanhuanPanel renders the returned equips while shown, and
 * its trust button reuses the ids stored by SendGetXJFanhuan, so that request has to run first.
 * GoddessXianjiHelpPanel has no behavior of its own.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using mygui2;
using entity;

#region master
#region model
class GoddessXianjiModel:Model
{
    /// <summary>
    /// Not assigned anywhere in this class; callers reach the model through the control rather than
    /// the reverse.
    /// </summary>
    public GoddessXianjiControl control;
    public List<GoddessXianjiItemData> xianji_item_datas = new List<GoddessXianjiItemData>();
    public List<EquipItem> fanhuan_equips = new List<EquipItem>();
    /// <summary>
    /// Holds the ids of the last SendGetXJFanhuan call, which the panel's trust button sends on.
    /// </summary>
    public List<int> xianji_ch_goddess_ids = new List<int>();

    public event Action<List<int>> RecvGoddessXianjiEvent;
    public event Action RecvGoddessXJFanhuanEvent;

    /// <summary>
    /// Both server replies are routed here once at startup, each decoded into its protobuf pack
    /// type.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_FREE, RecvGoddessXianji, typeof(PackGoddess.M2C_GODDESS_FREE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_GODDESS_GET_FREE_EQUIPS, RecvGoddessXJFanhuan, typeof(PackGoddess.M2C_GODDESS_GET_FREE_EQUIPS));
    }

    public override void OnRestart()
    {
        xianji_item_datas.Clear();
        xianji_ch_goddess_ids.Clear();
        fanhuan_equips.Clear();
    }

    /// <summary>
    /// By default the stored goddess ids survive, so a later trust click can still send them; pass
    /// true to drop them too.
    /// </summary>
    public void ClearXianjiItemData(bool is_clear_goddess_cids = false)
    {
        xianji_item_datas.Clear();
        if (is_clear_goddess_cids == false) return;
        xianji_ch_goddess_ids.Clear();
    }

    public void SendXianjiGoddesss(List<int> arr_ch_goddess_id)
    {
        var data = new PackGoddess.C2M_GODDESS_FREE();
        data.arr_ids = arr_ch_goddess_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_FREE, data);
    }
    void RecvGoddessXianji(object obj)
    {
        var data = obj as PackGoddess.M2C_GODDESS_FREE;
        // Only forwards the ids the server echoes back; no model state changes on this reply.
        if (RecvGoddessXianjiEvent != null) RecvGoddessXianjiEvent(data.arr_ids);
    }

    public void SendGetXJFanhuan(List<int> arr_ch_goddess_id)
    {
        fanhuan_equips.Clear();
        // Stores the caller's list itself, not a copy, so later changes to that list also change
        // what the trust button sends.
        xianji_ch_goddess_ids = arr_ch_goddess_id;

        var data = new PackGoddess.C2M_GODDESS_GET_FREE_EQUIPS();
        data.arr_ids = arr_ch_goddess_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_GET_FREE_EQUIPS, data);
    }
    void RecvGoddessXJFanhuan(object obj)
    {
        var data = obj as PackGoddess.M2C_GODDESS_GET_FREE_EQUIPS;
        // The list is cleared even when the reply has no equips, so an empty reply shows as
        // nothing to return rather than stale items.
        fanhuan_equips.Clear();
        if (data.fanhuan_equips != null) fanhuan_equips = EquipUtils.EquipsHtArr2EquipItems(data.fanhuan_equips);
        if (RecvGoddessXJFanhuanEvent != null) RecvGoddessXJFanhuanEvent();
    }

    #region util
    /// <summary>
    /// Rebuilds every row from scratch and sorts them, so row order depends only on the sort rule,
    /// not the input order.
    /// </summary>
    public void initEnXianjiGoddesssItemData(List<ChGoddessInfo> ch_goddess_list)
    {
        xianji_item_datas.Clear();
        foreach (var ch_goddess in ch_goddess_list)
        {
            var xianji_item_data = NewGoddessXianjiItemData(ch_goddess);
            xianji_item_datas.Add(xianji_item_data);
        }
        SortUtils.InsertionSort(xianji_item_datas, SortXianjiItemDataCmp);  //排序
    }

    public GoddessXianjiItemData NewGoddessXianjiItemData(ChGoddessInfo ch_goddess)
    {
        GoddessXianjiItemData item_data = new GoddessXianjiItemData();
        item_data.ch_goddess_id = ch_goddess.id;
        item_data.ch_goddess = ch_goddess;
        item_data.goddess_base = ch_goddess.baseinfo;
        item_data.goddess_id = ch_goddess.baseinfo.id;
        item_data.level = ch_goddess.level;
        item_data.fight = ch_goddess.fightforce;

        var fanhuan_info = GetFanhuanInfoByChGoddess(ch_goddess);
        item_data.shouhun = fanhuan_info[0];
        item_data.huanjing_num = fanhuan_info[1];
        // Any place other than GoddessPlace.NullPlace counts as in use, which moves the row toward
        // the end when sorted.
        item_data.is_inuse = ch_goddess.placeid != GoddessPlace.NullPlace;

        return item_data;
    }

    //排序规则
    static int SortXianjiItemDataCmp(object a, object b)
    {
        var item_data_a = (GoddessXianjiItemData)a;
        var item_data_b = (GoddessXianjiItemData)b;

        var goddess_base_a = item_data_a.goddess_base;
        var goddess_base_b = item_data_b.goddess_base;

        if (item_data_a.is_inuse != item_data_b.is_inuse)
        {
            bool is_inuse_a = item_data_a.is_inuse;
            return is_inuse_a ? 1 : -1;
        }
        if (goddess_base_a.quality != goddess_base_b.quality)
        {
            return goddess_base_a.quality < goddess_base_b.quality ? -1 : 1;
        }
        if (item_data_a.fight != item_data_b.fight)
        {
            return item_data_a.fight < item_data_b.fight ? -1 : 1;
        }
        if (item_data_a.goddess_id != item_data_b.goddess_id)
        {
            return item_data_a.goddess_id < item_data_b.goddess_id ? -1 : 1;
        }
        return 0;
    }

    //女神 传入 this.ch_goddess
    public int[] GetFanhuanInfoByChGoddess(ChGoddessInfo ch_goddess)
    {
        var goddess_base = ch_goddess.baseinfo;
        var level = ch_goddess.level;

        int total_equip_count = 0;
        // Level 0 skips the loop, so the equip total stays 0.
        for (int i = 1; i <= level; i++)
        {
            var num = goddess_base.jj_equip_nums[i.ToString()];
            total_equip_count += Convert.ToInt32(num);
        }

        int total_chip_count = 0;
        for (int i = 1; i <= level; i++)
        {
            var num = goddess_base.jj_chip_nums[i.ToString()];
            total_chip_count += Convert.ToInt32(num);
        }

        var jj_chip_equip_id = goddess_base.jj_chip_equip_id;
        var equip_base = DB.EquipBaseMap[jj_chip_equip_id];
        // The chip equip's own need_chip_num is always added on top. Example: level 2 with chip
        // entries 3 and 5, need_chip_num 10 and shouhun_num 2 gives (3+5+10)*2 = 36.
        total_chip_count += equip_base.need_chip_num;

        int[] fanhuan_arr = new int[2];
        bool is_count_chip_num = equip_base.goddess_base_id == goddess_base.id;
        // When the chip equip belongs to another goddess, the error is logged and [0,0] comes
        // back, so the row shows nothing to return.
        if (is_count_chip_num == false)
        {
            Log.LogError("chip equip goddess_base_id {0} does not match goddess id {1}", equip_base.goddess_base_id, goddess_base.id);
            return fanhuan_arr;
        }

        int chip_count = total_chip_count * goddess_base.shouhun_num;
        fanhuan_arr[0] = chip_count;
        fanhuan_arr[1] = total_equip_count;
        return fanhuan_arr;
    }
    #endregion
}//end class GoddessXianjiModel
#endregion
#region view
class GoddessXianjiFanhuanPanel : MyPanel2
{
    #region override
    GoddessXianjiControl _goddess_xianji_ctrl;
    /// <summary>
    /// Set on the first visible render; later shows skip the direct render and refresh only when
    /// the equip reply event arrives.
    /// </summary>
    bool _is_called_update_ui = false;
    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        // Subscribed only while shown and removed in OnHide, so a hidden panel never re-renders on
        // a late reply.
        _goddess_xianji_ctrl.model.RecvGoddessXJFanhuanEvent += RecvGoddessXJFanhuanEvent;
        if (_is_called_update_ui) return;
        UpdateUI();
    }

    protected override void OnHide()
    {
        _goddess_xianji_ctrl.model.RecvGoddessXJFanhuanEvent -= RecvGoddessXJFanhuanEvent;
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "btn_close":
                PlayHide();
                break;
            case "btn_trust":
                // With stored ids the request is sent and the panel stays open; with none a tip is
                // shown and the panel closes.
                var is_have_trust = _goddess_xianji_ctrl.model.xianji_ch_goddess_ids.Count != 0;
                if (is_have_trust)
                {
                    _goddess_xianji_ctrl.model.SendXianjiGoddesss(_goddess_xianji_ctrl.model.xianji_ch_goddess_ids);
                    break;
                }
                BaseMM.notice.ShowTip(Lang.GetString("str_goddess_xianji_tip7"));
                PlayHide();
                break;
        }
    }
    #endregion

    #region update ui
    void UpdateUI()
    {
        var is_visible = Visible;
        // A hidden panel returns before setting the render flag, so the next OnShow still renders
        // directly.
        if (is_visible == false) return;
        _is_called_update_ui = true;

        var go_item = FindChild("xianji_fanhuan_item");
        bool is_have_fanhuan = _goddess_xianji_ctrl.model.fanhuan_equips.Count != 0;
        // Without returned equips the whole item list is hidden and the tip text is left
        // unchanged.
        if (is_have_fanhuan == false)
        {
            go_item.SetActive(false);
            return;
        }
        go_item.SetActive(true);

        var component_list = go_item.GetComponent<UnityEngine.UI.List>();
        component_list.UpdateItems<EquipItem>(_goddess_xianji_ctrl.model.fanhuan_equips, SetEquipItemData);

        // The tip label is only overwritten when the language table has that key.
        var is_tip_missing = Lang.Contains("str_goddess_xianji_tip6") == false;
        if (is_tip_missing) return;
        mygui_ext.SetText(FindChild("lab_tip2"), Lang.GetString("str_goddess_xianji_tip6"));
    }

    void SetEquipItemData(GameObject go_item, EquipItem item_data)
    {
        var equip_id = item_data.equip_id;
        var num = item_data.stack_num;
        equip_ext.SetEquipItemUI(go_item, equip_id, num);
    }
    #endregion

    void RecvGoddessXJFanhuanEvent() { UpdateUI(); }
}//!class GoddessXianjiFanhuanPanel
#endregion view
#endregion master

#region  mount
/// <summary>
/// All overrides are empty, so the panel only shows and hides through its base class.
/// </summary>
class GoddessXianjiHelpPanel : MyPanel2
{
    #region override
    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
    }

    protected override void OnHide()
    {
    }

    protected override void OnClick(string id)
    {
    }
    #endregion
}//!class GoddessXianjiHelpPanel
#endregion
