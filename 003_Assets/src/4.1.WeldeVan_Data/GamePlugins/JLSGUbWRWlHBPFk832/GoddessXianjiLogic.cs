/*
 * Drives a goddess selection panel. On show it subscribes to two model events, resets the model's
 * item data and the three quality toggles, and then fills a scrollable goddess list and a panel of
 * returned items. Each change to the selection gathers the selected goddess ids, sends them
 * through the model's SendGetXJFanhuan and redraws the return panel, and the model's reply event
 * redraws it again. A selection change can come from a single list toggle, or from a quality
 * toggle that selects or clears every allowed goddess of one quality. The preview button passes
 * the selected ids to the controller, asking for confirmation first when any selected goddess has
 * quality 4 or higher. OnHide removes the handlers that OnShow adds, so the two must stay paired.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using mygui2;
using UnityEngine.UI;
using entity;

class GoddessXianjiLogic : UILogic
{
    protected override void OnInit()
    {
        // Paths are relative to this panel. The List component on the scroll content found here is
        // the one every selection helper below reads and writes.
        _obj_goddess_scroll = FindChild("background_panel/right/frame2/ScrollView", false);
        _obj_goddess_scroll_content = mygui_ext.FindChild(_obj_goddess_scroll, "ScrollView", false);
        _btn_xianji = FindChild("background_panel/right/bottom/btn_xuanji", false).GetComponent<Button>();
	}
	
	protected override void OnShow()
    {
        // Each show must be matched by one OnHide, which removes these same two handlers;
        // otherwise a handler would run once per registration.
        _goddess_xianji_ctrl.model.RecvGoddessXianjiEvent += RecvGoddessXianjiEvent;
        _goddess_xianji_ctrl.model.RecvGoddessXJFanhuanEvent += RecvGoddessXJFanhuanEvent;
        // The model is cleared with true on show and false on hide, and here the clear comes
        // before UpdateUI rebuilds the item data.
        _goddess_xianji_ctrl.model.ClearXianjiItemData(true);
        var go_leftup = FindChild("background_panel/left/duiGou_panel", false);
        FindChild("background_panel/left/shuxing_Panel", false)
            .SetActiveIfNeed(false);
        mygui_ext.SetActiveIfNeed(go_leftup, true);
        // All three quality toggles start off, so a reopened panel shows no quality filter as
        // active.
        go_leftup.FindChild<Toggle>("Toggle_h", false).isOn = false;
        go_leftup.FindChild<Toggle>("Toggle_c", false).isOn = false;
        go_leftup.FindChild<Toggle>("Toggle_bm", false).isOn = false;
        UpdateUI();
    }

	protected override void OnHide()
	{
        _goddess_xianji_ctrl.model.RecvGoddessXianjiEvent -= RecvGoddessXianjiEvent;
        _goddess_xianji_ctrl.model.RecvGoddessXJFanhuanEvent -= RecvGoddessXJFanhuanEvent;
        _goddess_xianji_ctrl.model.ClearXianjiItemData(false);
		base.OnHide();
	}
	
	protected override void OnClick(string id)
    {
        switch (id)
        {
            //规则
            case "Button_guize":
                {
                    _goddess_xianji_ctrl.ShowGoddessXianjiHelp();
                    break;
                }

            //转换预览
            case "btn_get_reward":
                {
                    var arr_ch_goddess_id = GetSelectedChGoddessIds();
                    //找到当前担任仙化的女神品质
                    int quality = 0;
                    bool has_high_quality = false;
                    // The loop stops at the first goddess of quality 4 or more, so quality then
                    // names that goddess's quality. For example, selected qualities 3, 5, 4 stop
                    // at 5, and the message names quality 5. If none reaches 4, quality keeps the
                    // last value checked and is not used.
                    for (int i = 0; i < arr_ch_goddess_id.Count; i++)
                    {
                        var goddess_info = PluginMM.goddess.model.GetGodInfoByid(arr_ch_goddess_id[i]);
                        quality = goddess_info.baseinfo.quality;
                        if (quality >= 4)
                        {
                            has_high_quality = true;
                            break;
                        }
                    }

                    if (has_high_quality)
                    {
                        // The preview only opens once the player answers yes; the lambda keeps the
                        // id list taken above.
                        Action cb = () => _goddess_xianji_ctrl.ShowGoddessXJFanhuanPreview(arr_ch_goddess_id);
                        // The message key is filled with the localized quality name, whose key is
                        // PP_Quality_ followed by the number.
                        string str_msg = Lang.GetString("goddess_xianji_msg_", Lang.GetString("PP_Quality_" + quality));
                        CommonMessagePanel.ShowYesNo("", str_msg, cb);
                    }
                    else
                    {
                        _goddess_xianji_ctrl.ShowGoddessXJFanhuanPreview(arr_ch_goddess_id);
                    }
                    break;
                }
        }
    }

    protected override void OnPreChange(string id)
    {
        if (id == "ScrollView")
        {
            // Only toggle items in the goddess list are checked. An item whose data is marked in
            // use cancels the change, so it can never be selected.
            Toggle toggle = _cur_event_data.item as Toggle;
            if (toggle != null)
            {
                var item_data = mygui_ext.GetData(toggle) as GoddessXianjiItemData;

                if (item_data.is_inuse)
                {
                    _cur_event_data.canceled = true;
                }
            }
        }
    }

    protected override void OnChange(string id)
    {
        switch (id)
        {
            //紫色强化
            case "Toggle_bm":
                {
                    // This selects or clears, following this toggle's new isOn, all allowed
                    // goddesses of quality 5, then requests the return info for the whole
                    // selection.
                    SelectGoddesssByQuality(5);
                    DoGetXianjiFanhuanInfo();
                    break;
                }

            //橙色强化
            case "Toggle_c":
                {
                    SelectGoddesssByQuality(4);
                    DoGetXianjiFanhuanInfo();
                    break;
                }

            //红色强化
            case "Toggle_h":
                {
                    SelectGoddesssByQuality(3);
                    DoGetXianjiFanhuanInfo();
                    break;
                }
            case "ScrollView":
                {
                    OnSelGoddessItem();
                    break;
                }
        }
    }

    void OnSelGoddessItem()
    {
        // The button is enabled when the group has at least one selected item; this handler does
        // not disable it when the selection becomes empty.
        bool is_selected = _cur_sender.GetComponent<ToggleGroup>().GetFirstSelected() != null;
        if (is_selected)
        {
            _btn_xianji.interactable = true;
        }
        DoGetXianjiFanhuanInfo();
    }

    #region 数据事件

    /// <summary>
    /// A successful action rebuilds the whole panel, which also clears the list selection, and then
    /// shows the success tip.
    /// </summary>
    private void RecvGoddessXianjiEvent(List<int> arr_ch_goddess_id)
    {
        UpdateUI();
        BaseMM.notice.ShowTip(Lang.GetString("goddess_xianji_suc_tip"));
    }

    private void RecvGoddessXJFanhuanEvent()
    {
        UpdateXianjiFanhuanUI();
    }

    #endregion
#region 公共方法
void UpdateUI() {
        // Data events can arrive while the panel is hidden, and this check skips all UI work then;
        // OnShow calls this again anyway.
        if (!Visible)
            return;

        // The model's item data is rebuilt from the player's goddess list before the list and the
        // return panel are drawn from it.
        _goddess_xianji_ctrl.model.initEnXianjiGoddesssItemData(PluginMM.goddess.model.roleGodessList);
        UpdateXianjiGoddessItemsUI();
        UpdateXianjiFanhuanUI();
    }

    /// <summary>
    /// 更新仙化女神item栏
    /// </summary>
    void UpdateXianjiGoddessItemsUI()
    {
        UnityEngine.UI.List scroll_content_script = _obj_goddess_scroll_content.GetComponent<UnityEngine.UI.List>();
        scroll_content_script.UpdateItems(_goddess_xianji_ctrl.model.xianji_item_datas, SetGoddessItemData);

        // Rebuilding ends with no item selected, so after an update the player starts a fresh
        // selection.
        scroll_content_script.SelectNothing();
    }

    /// <summary>
    /// 更新仙化返回女神栏
    /// </summary>
    void UpdateXianjiFanhuanUI()
    {
        if (!Visible)
            return;

        var go_fanhuan_fresh = FindChild("fanHuan_Panel/FreshPanel", false);
        var txt_fanhuan_llimt = FindChild("fanHuan_Panel/txt_limit", false);

        // With no returned items, the panel's children are hidden and the limit text is shown, but
        // btn_get_reward is turned back on so the preview button stays usable.
        if (_goddess_xianji_ctrl.model.fanhuan_equips.Count == 0)
        {
            mygui_ext.SetChildsActive(go_fanhuan_fresh, false);
            mygui_ext.SetTextAndActive(txt_fanhuan_llimt
                , Lang.GetString("goddess_xianji_fanhuan_full"));
            mygui_ext.FindChild(go_fanhuan_fresh, "btn_get_reward", false)
                .SetActive(true);
        }
        else
        {
            txt_fanhuan_llimt.SetActive(false);
            mygui_ext.SetChildsActive(go_fanhuan_fresh, true);

            var scroll_fanhuan = FindChild<UnityEngine.UI.List>("fanHuan_Panel/FreshPanel/Viewport/Content", false);
            scroll_fanhuan.UpdateItems(_goddess_xianji_ctrl.model.fanhuan_equips, SetEquipItemData);
        }
    }
#endregion

#region 内部方法

/// <summary>
    /// 设置仙化返还道具item数据
    /// </summary>
    /// <param name="go_item">item游戏对象</param>
    /// <param name="item_data">道具数据</param>
    void SetEquipItemData(GameObject go_item, EquipItem item_data)
    {
        GameObject go_equip_box = go_item.FindChild("PropBox", false);
        go_item.FindChild("Mask", false).SetActiveIfNeed(false);

        // For an item with ch_equip_id -100 the mask is hidden, but its box is left as it was.
        if (item_data.ch_equip_id == -100)
            return;

        equip_ext.SetEquipBoxUI(go_equip_box, item_data.equip_id, item_data.stack_num, 0, 2,
            true, false, true, -1);
    }

	/// <summary>
    /// 设置仙化女神item数据
    /// </summary>
	/// <param name="go_goddess_item">item游戏对象</param>
    /// <param name="xianji_item_data">女神数据</param>
    void SetGoddessItemData(GameObject go_goddess_item, GoddessXianjiItemData xianji_item_data)
    {
        // The data is attached to the item so that OnPreChange can read it back through
        // mygui_ext.GetData.
        mygui_ext.SetData(go_goddess_item, xianji_item_data);
        go_goddess_item.name = "goddess_" + xianji_item_data.ch_goddess_id;

        var go_name = go_goddess_item.FindChild("goddess_name",false);
        GoddessBase goddess_base = xianji_item_data.goddess_base;
        PetUIExt.SetPetNickByQuality(go_name,goddess_base.quality);
        mygui_ext.SetText(go_name, goddess_base.goddess_nick);
        mygui_ext.SetText(mygui_ext.FindChild(go_goddess_item, "Text8", false),
            goddess_base.intro.Replace("<br/><br/>", ""));

        go_goddess_item.FindChild("selected", false).SetActive(false);
        mygui_ext.SetActiveIfNeed(mygui_ext.FindChild(go_goddess_item, "Mask", false), false);

        var go_icon = go_goddess_item.FindChild("TextureParent/tupian", false);
        mygui_ext.SetActiveIfNeed(go_icon, true);
        GoddessUtils.SetGodHead(go_icon, xianji_item_data.ch_goddess);

        var go_info = go_goddess_item.FindChild("info_panel", false);
        var go_juhun = go_info.FindChild("juhun3", false);
        var go_number = xianji_item_data.shouhun.ToString();

        mygui_ext.SetText(go_juhun, go_number);

        // In-use text takes priority over the return text. When neither applies, the text is
        // empty, so the status text is hidden and the parent of the juhun3 count is shown in its
        // place.
        string txt_desc = "";
        if (xianji_item_data.is_inuse)
        {
            txt_desc = Lang.GetString("goddess_oxianji_lock");
        }
        else if (xianji_item_data.huanjing_num > 0)
        {
            //仙幻
            txt_desc = Lang.GetString("goddess_xianji_fanhuan");
        }

        var go_con = go_info.FindChild("tubiao2", false);
        mygui_ext.SetTextAndActive(go_con, txt_desc);
        mygui_ext.SetActive(go_juhun.transform.parent,
            txt_desc == "");
    }

    /// <summary>
    /// 根据品质的大小和品质执行选择
    /// </summary>
    /// <param name="quality">品质编号color_level</param>
    void SelectGoddesssByQuality(int quality)
    {
        // This only acts when the sender is a Toggle; the Toggle's current isOn decides whether
        // matching items are selected or cleared.
        UnityEngine.UI.Toggle toggle = _cur_sender.gameObject.GetComponent<UnityEngine.UI.Toggle>();
        if (toggle == null)
            return;

        bool is_on = toggle.isOn;

        UnityEngine.UI.List scroll_content_script = _obj_goddess_scroll_content.GetComponent<UnityEngine.UI.List>();
        List<GoddessXianjiItemData> item_datas = _goddess_xianji_ctrl.model.xianji_item_datas;
        for (var i = 0; i < item_datas.Count; i++)
        {
            GoddessXianjiItemData item_data = item_datas[i];
            // Only goddesses of the requested quality that the controller allows are touched; all
            // others keep their current selection state.
            if (item_data.goddess_base.quality == quality)
            {
                bool is_lock = !_goddess_xianji_ctrl.isEnableXianji(item_data.ch_goddess);
                if (is_lock)
                {
                    continue;
                }
            }
            else
            {
                continue;
            }

            scroll_content_script.SelectItemByData(item_data, is_on, false);
        }

        // The button is enabled whenever the list has any items, even if this call just cleared
        // the selection.
        if (item_datas.Count > 0)
        {
            _btn_xianji.interactable = true;
        }
    }

    /// <summary>
    /// The ids come back in the order the List returns its selected data, one per selected item.
    /// </summary>
    List<int> GetSelectedChGoddessIds()
    {
        UnityEngine.UI.List scroll_content_script = _obj_goddess_scroll_content.GetComponent<UnityEngine.UI.List>();
        List<object> list_item_datas = scroll_content_script.GetSelectedDataList();

        List<int> ch_goddess_ids = new List<int>();
        for (int i = 0; i < list_item_datas.Count; i++)
        {
            GoddessXianjiItemData xianji_item_data = list_item_datas[i] as GoddessXianjiItemData;
            ch_goddess_ids.Add(xianji_item_data.ch_goddess_id);
        }

        return ch_goddess_ids;
    }

    //选中女神集灵球返回的总计数量
    List<EquipItem> GetSelGoddesssFanhuanTotal()
    {
        // This sums shouhun and huanjing_num over the selection, and each total above zero becomes
        // one EquipItem with a fixed equip id. For example, two goddesses with shouhun 3 and 5 and
        // no huanjing give a single item with stack_num 8.
        UnityEngine.UI.List scrollcontentscript = _obj_goddess_scroll_content.GetComponent<UnityEngine.UI.List>();
        List<object> datas = scrollcontentscript.GetSelectedDataList();
        int totalshouhun = 0;
        int totalhuanjing = 0;
        for (int i = 0; i < datas.Count; i++)
        {
            GoddessXianjiItemData xianjiitemdata = datas[i] as GoddessXianjiItemData;
            totalshouhun += xianjiitemdata.shouhun;
            totalhuanjing += xianjiitemdata.huanjing_num;
        }

        List<EquipItem> equipslist = new List<EquipItem>();

        if (totalshouhun > 0)
        {
            EquipItem shouhun = new EquipItem();
            shouhun.equip_id = 21010007;
            shouhun.stack_num = totalshouhun;

            equipslist.Add(shouhun);
        }

        if (totalhuanjing > 0)
        {
            EquipItem huanjinglingqiu = new EquipItem();
            huanjinglingqiu.equip_id = 21010014;
            huanjinglingqiu.stack_num = totalhuanjing;

            equipslist.Add(huanjinglingqiu);
        }

        return equipslist;
    }

    /// <summary>
    /// The request is sent and the return panel is redrawn at once from current model data; it is
    /// drawn again when RecvGoddessXJFanhuanEvent fires.
    /// </summary>
    void DoGetXianjiFanhuanInfo()
    {
        var arr_ch_goddess_id = GetSelectedChGoddessIds();
        _goddess_xianji_ctrl.model.SendGetXJFanhuan(arr_ch_goddess_id);

        UpdateXianjiFanhuanUI();
    }

    #endregion

#region 私有成员

private GameObject _obj_goddess_scroll;
private GameObject _obj_goddess_scroll_content;
/// <summary>
/// This holds the model whose events, item data and requests every handler above goes through.
/// </summary>
private GoddessXianjiControl _goddess_xianji_ctrl;
private Button _btn_xianji;
#endregion

}
