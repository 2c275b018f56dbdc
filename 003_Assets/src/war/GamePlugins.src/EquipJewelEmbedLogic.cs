/*
 * Drives the jewel-embedding tab of the equipment-jewel panel: a left list of equipment slots and
 * a right area showing the selected slot's holes, either the normal holes 1–3 or the hidden holes
 * 4–6. The list's ToggleGroup holds the selection, and GetSelOrderBy copies it into
 * _cur_sel_order_by and _cur_sel_item_data, so most actions call it before looking the slot up in
 * chItemStrongDic. UpdateJewelInfoUIBase stores a JewelEmbedState and a hole position as GUI data
 * on each hole. OnClick reads them back and routes to open-hole, embed, clear, upgrade or bless
 * actions, which confirm with the player where needed and send requests through the jewel
 * control's model. The hidden-hole flag lives on the root EquipJewelMainPanel and switches both
 * the list's hole icons and which right-hand panel is active.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using entity;
using mygui2;

/// <summary>
/// Tab logic registered under the jewel main panel; the parent and root logic are both cast to
/// EquipJewelMainPanel for the selected menu tab and shared flags.
/// </summary>
class EquipJewelEmbedLogic : UiLogicSelTab
{
    // 镶嵌宝石逻辑
    private EquipJewelControl _equip_jewel_ctrl;
    /// <summary>
    /// Root of the slot list; it carries both the List component used to fill rows and the
    /// ToggleGroup that GetSelOrderBy reads. It is found again on every OnShow.
    /// </summary>
    private GameObject _obj_zhbei_bar_items;
    private EquipBarControl _equip_bar_ctrl;
    /// <summary>
    /// order_by key of the selected slot, with 0 meaning nothing is selected; it is overwritten on
    /// every GetSelOrderBy call and used as the chItemStrongDic key.
    /// </summary>
    private int _cur_sel_order_by;
    /// <summary>
    /// Row data of the selected slot, or null when nothing is selected; UpdateJewelInfoUIBase reads
    /// its equip_id for the equipment icon.
    /// </summary>
    private ChItemBar _cur_sel_item_data;
    /// <summary>
    /// Hole position (1–6) taken from the last clicked control's data; DoClear, DoUpgrade,
    /// DoJewelBless, OnConfirmUpgrade and OnSelJewel read it later, so a click must set it before
    /// those run.
    /// </summary>
    private int _cur_sel_jewel_pos;

    /// <summary>
    /// Kept so the OnSelJewel handler is attached only on the first DoEmbed that fills this field.
    /// </summary>
    private EquipJewelEmbedSelPanel _jewel_embed_sel_panel;
    private EquipJewelEmbedSelV110Panel _jewel_embed_sel_v110_panel;

    /// <summary>
    /// Stored as data on each hole icon and switched on in OnClick. CLEAR replaces EMBEDED when the
    /// equipment has expired, and EXPIRE replaces both empty states.
    /// </summary>
    public enum JewelEmbedState
    {
        NO_OPEN_HOLE = 0,
        NO_EMBEDED = 1,
        EMBEDED = 2,
        CLEAR = 3,
        EXPIRE = 4,
    }

    /// <summary>
    /// Backed by the root panel, so the choice between normal and hidden holes survives this tab
    /// being hidden and shown again.
    /// </summary>
    public bool IsSelHideHole
    {
        get
        {
            return (GetRootLogic() as EquipJewelMainPanel).is_sel_hide_hole;
        }
        set
        {
            (GetRootLogic() as EquipJewelMainPanel).is_sel_hide_hole = value;
        }
    }
    public int CurSelOrderBy { get { return _cur_sel_order_by; } }

    /// <summary>
    /// Subscribes to the strong-info response; OnTerm removes the same handler, so the two must
    /// stay paired.
    /// </summary>
    protected override void OnInit()
    {
        _obj_zhbei_bar_items = FindChild("go_zhbei_bar_items");

        // Starts every initialisation in the normal-hole view.
        IsSelHideHole = false;
        _equip_bar_ctrl.model.OnGetEquipBarStrongInfo += OnGetEquipBarStrongInfo;
    }

    protected override void OnTerm()
    {
        _equip_bar_ctrl.model.OnGetEquipBarStrongInfo -= OnGetEquipBarStrongInfo;
    }
    /// <summary>
    /// Resets the hole position and rebuilds everything before any requested slot is applied,
    /// because selecting a sub-tab needs the list rows to exist already.
    /// </summary>
    protected override void OnShow()
    {
        _obj_zhbei_bar_items = FindChild("go_zhbei_bar_items");
        _cur_sel_jewel_pos = 0;
        UpdateUI();

        EquipJewelMainPanel ej_main_panel = GetParentLogic() as EquipJewelMainPanel;

        // A non-empty sub-tab name on the parent means a specific slot was requested from outside;
        // SelSubTab handles it.
        if (!string.IsNullOrEmpty(ej_main_panel.sel_sub_tab_name))
        {
            SelSubTab(ej_main_panel);
        }
    }

    protected override void OnHide()
    {
    }

    protected override void OnClick(string id)
    {
        JewelEmbedState sEmbedState;
        switch (id)
        {
            case "go_jewel_icon_frame":
                // The position sits on the icon's parent (the hole item set in
                // UpdateJewelInfoUIBase), while the embed state sits on the icon itself.
                _cur_sel_jewel_pos = System.Convert.ToInt32(mygui_ext.GetData(_cur_sender.transform.parent.gameObject));
                sEmbedState = (JewelEmbedState)System.Convert.ToInt32(mygui_ext.GetData(_cur_sender));
                switch (sEmbedState)
                {
                    case JewelEmbedState.NO_OPEN_HOLE:
                        // Only normal holes open straight from the icon; hidden holes 4–6 open
                        // through btn_open_hole, so clicking a locked hidden-hole icon does
                        // nothing here.
                        if (_cur_sel_jewel_pos <= 3)
                        {
                            DoOpenHole(_cur_sel_jewel_pos);
                        }
                        break;
                    // Empty and filled holes both open the jewel selection panel; the chosen jewel
                    // is sent with the same embed request either way.
                    case JewelEmbedState.NO_EMBEDED:
                        DoEmbed();
                        break;
                    case JewelEmbedState.EMBEDED:
                        DoEmbed();
                        break;
                    // An expired slot answers both CLEAR and EXPIRE icons with the same tip, so
                    // nothing can be embedded on it.
                    case JewelEmbedState.CLEAR:
                        BaseMM.notice.ShowTip(Lang.GetString("l4116"));
                        break;
                    case JewelEmbedState.EXPIRE: // 已过期
                        BaseMM.notice.ShowTip(Lang.GetString("l4116"));
                        break;
                }
                break;
            case "btn_upgrade":
                // The button's data is the hole position set in UpdateJewelInfoUIBase.
                _cur_sel_jewel_pos = System.Convert.ToInt32(mygui_ext.GetData(_cur_sender));
                // The upgrade button doubles as the clear button: for expired equipment
                // UpdateJewelInfoUIBase relabels it with the l3913 text, so comparing the label
                // picks the action.
                if (mygui_ext.GetText(_cur_sender.gameObject) == Lang.GetString("l3913"))
                {
                    DoClear();
                }
                else
                {
                    DoUpgrade();
                }
                break;
            case "go_btn_reach_effect":
                _equip_jewel_ctrl.ShowJewelReachEffectPanel();
                break;
            case "go_btn_shopping": // 前往商城
                PluginMM.shop.ShowPanel("319", 0);
                break;
            case "go_btn_jewel_bless":
                // The bless button carries the same hole position as the upgrade button.
                _cur_sel_jewel_pos = System.Convert.ToInt32(mygui_ext.GetData(_cur_sender));
                DoJewelBless();
                break;
            case "go_chk_hide_hole":
                // Flipping the flag changes the hole range shown both in the list rows and on the
                // right, so the full UpdateUI is needed rather than only the info area.
                IsSelHideHole = !IsSelHideHole;
                UpdateUI();
                break;
            case "btn_open_hole":
                // This button's data is the first openable hidden hole chosen in
                // UpdateJewelInfoUIBase.
                _cur_sel_jewel_pos = System.Convert.ToInt32(mygui_ext.GetData(_cur_sender));
                DoOpenHole(_cur_sel_jewel_pos);
                break;
            default:
                return;
        }
    }

    protected override void OnChange(string id)
    {
        switch (id)
        {
            // A new list selection only redraws the right side; the rows themselves are left as
            // they are.
            case "list_zhbei_view":
                DoSelEquipBarItem();
                break;
            default:
                return;
        }
    }

    // 更新了装备栏项
    private void OnEquipBarItemUpdate(ChItemBar item_data)
    {
        if (!Visible)
        {
            return;
        }
        GetSelOrderBy();
        // Reacts only when the updated slot is the selected one and has become empty (ch_equip_id
        // 0); any other update is ignored.
        if (item_data.ch_equip_id != 0 || item_data.order_by != _cur_sel_order_by)
        {
            return;
        }
        // Clears the selection before the rebuild so the right side does not keep using the
        // emptied slot.
        _cur_sel_order_by = 0;
        _cur_sel_item_data = null;
        UpdateZhBeiListUI();
    }

    // 更新装备栏强化信息
    private void OnEquipBarItemStrongUpdate(ChItemStrong item_strong_data)
    {
        if (!Visible)
        {
            return;
        }
        GetSelOrderBy();
        bool _b_need_update = false;
        // Only a change to the selected slot's strong info causes a redraw; updates for other
        // slots are ignored.
        if (_cur_sel_order_by == item_strong_data.order_by)
        {
            _b_need_update = true;
        }
        if (!_b_need_update)
        {
            return;
        }
        UpdateUI();
    }

    // 服务器请求回应自己装备栏物品的强化信息
    public void OnGetEquipBarStrongInfo()
    {
        if (!Visible)
        {
            return;
        }
        // The strong-info response only redraws the right side; the list rows keep their current
        // icons.
        UpdateJewelInfoUI();
    }

    private void OnSelJewel(int sel_jewel_eid)
    {
        if (!Visible)
        {
            return;
        }
        GetSelOrderBy();
        // With no slot selected there is nothing to embed into; otherwise the request carries the
        // slot, the clicked hole position and the chosen jewel id.
        if (_cur_sel_order_by != 0)
        {
            _equip_jewel_ctrl.model.SendJewelEmbed(_cur_sel_order_by, _cur_sel_jewel_pos, sel_jewel_eid);
        }
        else
        {
            Log.LogError("self._cur_sel_order_by != ChItemDefs.EquipPart.Hushen:{0}", sel_jewel_eid);
        }
    }

    private void OnJewelEmbed()
    {
        // Plays the embed sound only; the UI redraw comes through the strong-info handlers.
        SoundManager.PlayUISound(SoundDefs.ID_EQUIP_JEWEL_EMBED, false, false);
    }

    // 开孔的服务器回调
    private void OnJewelOpenHole(PackChItemBar.M2C_CHITEM_BAR_JEWEL_OPENHOLE data)
    {
        if (!Visible)
        {
            return;
        }
        // The unlock effect plays only in the hidden-hole view, for the currently selected slot
        // (GetSelOrderBy re-reads the list) and only for a hidden hole above position 3.
        bool b_is_hide_hole = IsSelHideHole && data.order_by == GetSelOrderBy() && data.embed_pos > 3;
        if (!b_is_hide_hole)
        {
            return;
        }
        // Runs as a named task, so PlayOpenHoleEffect can yield between steps.
        StartTask("PlayOpenHoleEffect", PlayOpenHoleEffect(data));
    }

    IEnumerator PlayOpenHoleEffect(PackChItemBar.M2C_CHITEM_BAR_JEWEL_OPENHOLE data)
    {
        // The effect nodes are looked up under the hole root named by position, for example
        // go_jewel_icon_frame_5_new_unlocked_hole for hole 5.
        GameObject go_new_unlocked_hole_root = FindChild(string.Format("go_jewel_icon_frame_{0}_new_unlocked_hole", data.embed_pos), false, true);
        GameObject lay_new_unlocked_hole_effectbg = mygui_ext.FindChild(go_new_unlocked_hole_root, "lay_new_unlocked_hole_effectbg", false, true);
        GameObject lay_new_unlocked_hole_effect = mygui_ext.FindChild(go_new_unlocked_hole_root, "lay_new_unlocked_hole_effect", false, true);
        // Registers a leave callback on the task that clears the background effect, provided the
        // tab is still visible.
        Task.SetLeave(delegate
        {
            if (!Visible)
            {
                return;
            }
            ClearEffect(lay_new_unlocked_hole_effectbg);
        });
        // Remembers whether the pulse effect was on so it can be restored after the unlock
        // animation, which needs it off while playing.
        bool b_old_b_trigger_jihuo = ugui_ext.IsActive(lay_new_unlocked_hole_effect);
        lay_new_unlocked_hole_effect.SetActive(false);
        lay_new_unlocked_hole_effectbg.SetActive(true);
        PlayEffect("ui_hole", lay_new_unlocked_hole_effectbg, Vector2.zero, 5f, -5);
        // Waits 1500 through the task's yield before putting the effect nodes back.
        yield return 1500;
        // If the tab was hidden while waiting, the nodes are left as they are and the coroutine
        // ends.
        if (!Visible)
        {
            yield break;
        }
        lay_new_unlocked_hole_effect.SetActive(b_old_b_trigger_jihuo);
        lay_new_unlocked_hole_effectbg.SetActive(false);
    }

    public override void OnSelSubTab(string sel_sub_id)
    {
        if (!Visible)
        {
            return;
        }
        if (string.IsNullOrEmpty(sel_sub_id))
        {
            return;
        }
        // The sub-tab id is the slot's order_by; Convert.ToInt32 throws on text that is not a
        // number.
        int _select_equip_eid = System.Convert.ToInt32(sel_sub_id);
        if (_select_equip_eid <= 0)
        {
            return;
        }
        UnityEngine.UI.List list_bar_items = _obj_zhbei_bar_items.GetComponent<UnityEngine.UI.List>();
        // Ids up to 22 must exist in chItemBarDic and ids above 68 are rejected; ids 23–68 pass
        // without that check, for example 25.
        if (_select_equip_eid <= 22 && !_equip_bar_ctrl.model.chItemBarDic.ContainsKey(_select_equip_eid))
        {
            Log.LogError("self._sel_tower__order != SEL_EQUIP_EID_ITEM: {0}", _select_equip_eid);
            return;
        }
        if (_select_equip_eid > 68)
        {
            Log.LogError("self._sel_tower__order != SEL_EQUIP_EID_ITEM: {0}", _select_equip_eid);
            return;
        }
        ChItemBar _sel_item_data = null;
        EquipJewelMainPanel _sel_ret_tab = GetParentLogic() as EquipJewelMainPanel;
        string _cur_tab_name = _sel_ret_tab.GetSelMenuTab();
        // The three wing-type tabs read pet bars 0, 1 and 2 from the pet equip control instead of
        // the ordinary slot dictionary.
        if (_cur_tab_name == "tab_wing")
        {
            _sel_item_data = PluginMM.petEquipControl.GetPetBWBarItemByBarIdOrderBy(0, _select_equip_eid);
        }
        else if (_cur_tab_name == "tab_wing2")
        {
            _sel_item_data = PluginMM.petEquipControl.GetPetBWBarItemByBarIdOrderBy(1, _select_equip_eid);
        }
        else if (_cur_tab_name == "tab_cloak")
        {
            _sel_item_data = PluginMM.petEquipControl.GetPetBWBarItemByBarIdOrderBy(2, _select_equip_eid);
        }
        else
        {
            // For the remaining tabs the slot comes straight from the dictionary; an empty slot
            // (ch_equip_id 0) leaves the selection unchanged, otherwise the list selects it by its
            // data object.
            _sel_item_data = _equip_bar_ctrl.model.chItemBarDic[_select_equip_eid];
            if (_sel_item_data.ch_equip_id == 0)
            {
                return;
            }
            list_bar_items.SelectItemByData(_sel_item_data, true, true);
            UpdateJewelInfoUI();
            return;
        }

        // If no pet bar is found, only the right side is redrawn for whatever is currently
        // selected.
        if (_sel_item_data == null)
        {
            UpdateJewelInfoUI();
            return;
        }

        // Pet bars are matched against the row data by three fields, because the list rows hold
        // their own ChItemBar objects. The loop has no break, so the last matching row wins.
        ChItemBar _found_item_data = null;
        GameObject go_ez_bar_item = null;
        int fori = 0;
        while (fori < list_bar_items.ItemCount)
        {
            go_ez_bar_item = list_bar_items.GetItem(fori);
            if (go_ez_bar_item != null)
            {
                ChItemBar _item_data = mygui_ext.GetData(go_ez_bar_item) as ChItemBar;
                if (_item_data != null
                    && _item_data.ch_equip_id == _sel_item_data.ch_equip_id
                    && _item_data.equip_id == _sel_item_data.equip_id
                    && _item_data.order_by == _sel_item_data.order_by)
                {
                    _found_item_data = _item_data;
                }
            }
            fori = fori + 1;
        }
        // Without a match the selection stays as it was, but the right side is still redrawn.
        if (_found_item_data != null)
        {
            list_bar_items.SelectItemByData(_found_item_data, true, true);
        }
        UpdateJewelInfoUI();
    }

    // 更新UI
    private void UpdateUI()
    {
        if (!Visible)
        {
            return;
        }
        // The list is rebuilt first so that the GetSelOrderBy inside UpdateJewelInfoUI reads the
        // fresh toggle state.
        UpdateZhBeiListUI();
        UpdateJewelInfoUI();
    }

    // 更新装备栏列表
    private void UpdateZhBeiListUI()
    {
        UnityEngine.UI.List list_bar_items = _obj_zhbei_bar_items.GetComponent<UnityEngine.UI.List>();
        List<ChItemBar> item_datas = null;
        EquipJewelMainPanel _list_tab = GetParentLogic() as EquipJewelMainPanel;
        string _cur_tab_name = _list_tab.GetSelMenuTab();
        // Each menu tab picks its own source of slots. The wing tabs then append two extra bars
        // through TwostarModel, using fixed ids for each tab.
        if (_cur_tab_name == "tab_horse")
        {
            item_datas = _equip_bar_ctrl.model.GetNoEmptyHorseBarItems();
        }
        else if (_cur_tab_name == "tab_life")
        {
            item_datas = _equip_bar_ctrl.model.GetNoEmptyOtherBarItems();
        }
        else if (_cur_tab_name == "tab_wing")
        {
            item_datas = PluginMM.petEquipControl.GetNoEmptyPetBWBarItemsByBarId(0);
            TwostarModel.addTwoStarBar(item_datas, 23);
            TwostarModel.addTwoStarBar(item_datas, 24);
        }
        else if (_cur_tab_name == "tab_wing2")
        {
            item_datas = PluginMM.petEquipControl.GetNoEmptyPetBWBarItemsByBarId(1);
            TwostarModel.addTwoStarBar(item_datas, 25);
            TwostarModel.addTwoStarBar(item_datas, 26);
        }
        else if (_cur_tab_name == "tab_cloak")
        {
            item_datas = PluginMM.petEquipControl.GetNoEmptyPetBWBarItemsByBarId(2);
            TwostarModel.addTwoStarBar(item_datas, 27);
            TwostarModel.addTwoStarBar(item_datas, 28);
        }
        else if (_cur_tab_name == "tab_forge")
        {
            item_datas = _equip_bar_ctrl.model.GetTowStarMainBarItems();
        }
        else if (_cur_tab_name == "tab_dragon")
        {
            item_datas = _equip_bar_ctrl.model.GetDragonBarItems();
        }
        else if (_cur_tab_name == "tab_twostar")
        {
            item_datas = _equip_bar_ctrl.model.GetTowStarSecondBarItems();
        }
        else
        {
            item_datas = _equip_bar_ctrl.model.GetNoEmptyBarItems(false);
            // The default tab adds the PK bars only when PK jewel embedding is open.
            if (PluginMM.equip_jewel_ctrl.IsOpenPKJewelEmbed())
            {
                item_datas.AddRange(_equip_bar_ctrl.model.GetPkItembars());
            }
        }
        // UpdateItems calls SetZhBeiItemData once for each row with its ChItemBar.
        list_bar_items.UpdateItems<ChItemBar>(item_datas, SetZhBeiItemData, 0);
    }

    // 设置装备部件数据和UI
    private void SetZhBeiItemData(GameObject obj_zhbei_bar_item, ChItemBar item_data)
    {
        Dictionary<int, ChItemStrong> item_strongs = _equip_bar_ctrl.model.chItemStrongDic;
        // Every listed slot needs an entry in chItemStrongDic; the indexer throws on a missing
        // key.
        ChItemStrong _strong_data = item_strongs[item_data.order_by];
        List<int> _embed_jewel_ids = _strong_data.embed_jewel_ids;
        string _strongname = EquipUtils.GetEquipBarOrderByName(item_data.order_by);
        GameObject go_equipbox = mygui_ext.FindChild(obj_zhbei_bar_item, "go_equipbox", false, true);
        GameObject img_equip = mygui_ext.FindChild(go_equipbox, "img_equip", false, true);
        // order_by 30 is not drawn through SetItemBarEquipBoxUI. Its raw image comes from
        // equip_id, its box sprite from the quality lookup on ch_equip_id, and the level and count
        // labels are blanked.
        if (item_data.order_by != 30)
        {
            equip_ext.SetItemBarEquipBoxUI(go_equipbox, item_data.equip_id, _strong_data.level, -1);
            // Greys the icon when this kind of slot can expire (or its order_by is 12) and the
            // equipped item has expired.
            if ((EquipUtils.IsHasExpireZhBeiByOrderBy(_strong_data.order_by) || _strong_data.order_by == 12)
                && PluginMM.equipControl.model.isExpire(item_data.ch_equip_id))
            {
                GameObjectUtils.GetOrCreateComponent<Gray>(go_equipbox).enabled = true;
                GameObjectUtils.GetOrCreateComponent<Gray>(img_equip).enabled = true;
            }
        }
        else
        {
            mygui_ext.SetText(mygui_ext.FindChild(go_equipbox, "lab_level", false, true), "");
            mygui_ext.SetRawImage(img_equip, item_data.equip_id.ToString());
            string sPic = equip_ext.GetItemBoxPicByQuality(item_data.ch_equip_id);
            mygui_ext.SetSprite(go_equipbox, sPic);
            mygui_ext.SetText(mygui_ext.FindChild(go_equipbox, "lab_num", false, true), "");
        }
        mygui_ext.SetText(mygui_ext.FindChild(obj_zhbei_bar_item, "label_name", false, true), _strongname);

        GameObject lay_holes = mygui_ext.FindChild(obj_zhbei_bar_item, "lay_holes", false, true);
        List<int> hole_poss = _strong_data.hole_poss;
        // All hole children are hidden first; the loop then shows only the three holes of the
        // current view.
        mygui_ext.SetChildsActiveIfNeed(lay_holes, false);
        mygui_ext.SetActiveIfNeed(mygui_ext.FindChild(lay_holes, "go_hole_txt_bg", false, true), false);
        // The normal view covers positions 1–3 and the hidden view 4–6, so one loop serves both.
        int min_hole_index = IsSelHideHole ? 4 : 1;
        int max_hole_index = IsSelHideHole ? 6 : 3;
        for (int hole_index = min_hole_index; hole_index <= max_hole_index; hole_index++)
        {
            GameObject go_embed_box_item = mygui_ext.FindChild(lay_holes, "go_jewel_holes_" + hole_index, false, true);
            go_embed_box_item.SetActive(true);
            GameObject go_embed_box = mygui_ext.FindChild(go_embed_box_item, "go_jewel_box_" + hole_index, false, true);
            mygui_ext.SetSprite(mygui_ext.FindChild(go_embed_box_item, "go_jewel_box_" + hole_index + "_bg", false, true), IsSelHideHole ? "img_xuanzhongdingwei_1" : "img_xuanzhongdingwei");
            GameObject go_hole_lock = mygui_ext.FindChild(go_embed_box_item, "go_jewel_box_" + hole_index + "_lock", false, true);
            // Three cases: a position missing from hole_poss is locked; a position counts as
            // filled only if embed_jewel_ids is long enough and holds a positive id at pos-1
            // (position 5 reads index 4); otherwise the hole is open and empty. In the hidden
            // view, locked holes that cannot be opened yet are hidden completely.
            if (hole_poss == null || hole_poss.IndexOf(hole_index) == -1)
            {
                go_embed_box.SetActive(false);
                go_hole_lock.SetActive(true);
                if (IsSelHideHole && !_equip_jewel_ctrl.IsEnOpenJewelHideHole(_strong_data, hole_index))
                {
                    go_embed_box_item.SetActive(false);
                }
            }
            else if (_embed_jewel_ids != null && _embed_jewel_ids.Count >= hole_index && _embed_jewel_ids[hole_index - 1] > 0)
            {
                // 装备宝石
                equip_ext.SetEquipIconAndActive(go_embed_box, _embed_jewel_ids[hole_index - 1]);
                go_hole_lock.SetActive(false);
            }
            else
            {
                go_embed_box.SetActive(false);
                go_hole_lock.SetActive(false);
            }
        }
        // Stores the row data so GetSelOrderBy and the search in OnSelSubTab can read it back from
        // the toggle or the row.
        mygui_ext.SetData(obj_zhbei_bar_item, item_data);
    }

    // 更新右侧宝石信息区
    private void UpdateJewelInfoUI()
    {
        // Refreshes the selection first, then activates exactly one of the two panels and fills
        // that one.
        GetSelOrderBy();
        GameObject go_pnl_normal = FindChild("go_pnl_everything_reach_effect", false, true);
        GameObject go_pnl_hide_hole = FindChild("go_pnl_everything_reach_effect_and_hide_hole", false, true);
        mygui_ext.SetActiveIfNeed(go_pnl_normal, !IsSelHideHole);
        mygui_ext.SetActiveIfNeed(go_pnl_hide_hole, IsSelHideHole);
        UpdateJewelInfoUIBase(IsSelHideHole ? go_pnl_hide_hole : go_pnl_normal);
    }

    private void UpdateJewelInfoUIBase(GameObject go_right_content)
    {
        GameObject lab_tips = FindChild("lab_tips", false, true);
        // With no slot selected the content is hidden, a prompt is shown instead and the
        // hidden-hole checkbox is hidden too.
        if (_cur_sel_order_by <= 0)
        {
            go_right_content.SetActive(false);
            mygui_ext.SetTextAndActive(lab_tips, Lang.GetString("l3915"));
            mygui_ext.SetActiveIfNeed(FindChild("go_chk_hide_hole", false, true), false);
            return;
        }
        lab_tips.SetActive(false);

        GameObject go_equip_info = mygui_ext.FindChild(go_right_content, "go_equip_info", false, false);
        Dictionary<int, ChItemStrong> item_strongs = _equip_bar_ctrl.model.chItemStrongDic;
        // Indexes by the selected order_by, so this runs only after the check above guarantees a
        // value above 0.
        ChItemStrong _strong_data = item_strongs[_cur_sel_order_by];
        List<int> _embed_jewel_ids = _strong_data.embed_jewel_ids;
        ChItemBar _item_bar = null;

        // 是否可以开启暗孔
        bool b_can_open_hide_hole = _equip_jewel_ctrl.IsEnOpenJewelHideHole(_strong_data, 4);
        // Whether hidden holes can be opened is judged by position 4 alone. When they cannot but
        // the hidden view is on, a tip replaces the content; otherwise the checkbox is shown only
        // when hidden holes are possible.
        if (!b_can_open_hide_hole && IsSelHideHole)
        {
            go_right_content.SetActive(false);
            mygui_ext.SetTextAndActive(lab_tips, Lang.GetString("l4234"));
            return;
        }
        mygui_ext.SetActiveIfNeed(FindChild("go_chk_hide_hole", false, true), b_can_open_hide_hole);
        mygui_ext.SetText(FindChild("go_chk_hide_hole", false, true), Lang.GetString(IsSelHideHole ? "l4104" : "l4103"));

        GameObject go_bless_tips = mygui_ext.FindChild(go_right_content, "go_bless_tips", false, true);
        GameObject go_upgrade_tips = mygui_ext.FindChild(go_right_content, "go_upgrade_tips", false, true);
        mygui_ext.SetActiveIfNeed(go_bless_tips, false);
        mygui_ext.SetActiveIfNeed(go_upgrade_tips, false);

        PackChItemBar.M2C_CHITEM_BAR_JEWEL_BLESS_CONF _jewel_bless_conf = _equip_jewel_ctrl.model.jewel_bless_conf;
        // Bless needs the server config and the function for the current tab to be open. For PK
        // bars the flag is replaced by function 314 alone, without the config check.
        bool b_isopen_jewelbless = _jewel_bless_conf != null && IsOpenJewelBless();
        if (ItemBarUtils.isPKBar(_cur_sel_order_by))
        {
            b_isopen_jewelbless = PluginMM.func_open.IsFuncOpen(314);
        }
        List<int> _jewel_bless_levs = _strong_data.jewel_bless_levs;

        // 显示装备信息
        bool b_is_expire = false;
        if (go_equip_info != null)
        {
            GameObject go_equipbox = mygui_ext.FindChild(go_equip_info, "go_equip_icon", false, true);
            GameObject img_equip = mygui_ext.FindChild(go_equipbox, "img_equip", false, true);
            // order_by 30 shows the figure of the role's current wing, with its picture, quality
            // box and name taken from DB.WingFigureMap.
            if (_cur_sel_order_by == 30)
            {
                ChWing role_wing = PluginMM.wing.model.RoleWingInfo;
                int figure_id = WingUtils.getMyfigure(role_wing, null).id;
                ChWingFigureBase figure_base = DB.WingFigureMap[figure_id];
                mygui_ext.SetText(mygui_ext.FindChild(go_equipbox, "lab_level", false, true), "");
                mygui_ext.SetText(mygui_ext.FindChild(go_equipbox, "lab_num", false, true), "");
                mygui_ext.SetRawImage(img_equip, figure_base.source_pic.ToString());
                string sPic = equip_ext.GetItemBoxPicByQuality(figure_base.quality);
                mygui_ext.SetSprite(go_equipbox, sPic);
                mygui_ext.SetText(mygui_ext.FindChild(go_equip_info, "label_equip_name", false, true), figure_base.name);
                GameObjectUtils.GetOrCreateComponent<Gray>(go_equipbox).enabled = false;
                GameObjectUtils.GetOrCreateComponent<Gray>(img_equip).enabled = false;
            }
            else
            {
                // _item_bar is the bar entry for the slot, used by the expiry check that follows.
                _item_bar = PluginMM.equipBarControl.model.GetItemBar(_cur_sel_order_by, 0ul);
                EquipBase ch_view_equipBase = DB.EquipBaseMap[_cur_sel_item_data.equip_id];
                equip_ext.SetEquipBoxNoTips(go_equipbox, ch_view_equipBase.id, 1, _strong_data.level, 2, true);
                equip_ext.SetEquipTitle(mygui_ext.FindChild(go_equip_info, "label_equip_name", false, true), ch_view_equipBase);
            }
            if ((EquipUtils.IsHasExpireZhBeiByOrderBy(_strong_data.order_by) || _strong_data.order_by == 12)
                && PluginMM.equipControl.model.isExpire(_item_bar.ch_equip_id))
            {
                b_is_expire = true;
                GameObjectUtils.GetOrCreateComponent<Gray>(go_equipbox).enabled = true;
                GameObjectUtils.GetOrCreateComponent<Gray>(img_equip).enabled = true;
            }
        }
        else if (EquipUtils.IsHasExpireZhBeiByOrderBy(_strong_data.order_by) || _strong_data.order_by == 12)
        {
            _item_bar = PluginMM.equipBarControl.model.GetItemBar(_cur_sel_order_by, 0ul);
            if (PluginMM.equipControl.model.isExpire(_item_bar.ch_equip_id))
            {
                b_is_expire = true;
            }
        }

        // 展示已经开放和未开放的镶嵌孔
        bool b_has_jewel_in_bag = PluginMM.packageControl.IsOwnJewel();
        // Counters gathered across the holes: the highest embedded jewel level, whether any jewel
        // still has bless room, how many holes have bless level 12 or more, whether any jewel
        // below level 9 can be upgraded, and the first openable hidden hole.
        int _max_jewel_lev = 0;
        bool b_has_unmax_bless = false;
        int _max_bless_cnt = 0;
        bool b_has_upgrade = false;
        int _first_hide_hole = -1;
        int _min_pos = IsSelHideHole ? 4 : 1;
        int _max_pos = IsSelHideHole ? 6 : 3;
        for (int pos = _min_pos; pos <= _max_pos; pos++)
        {
            GameObject go_jewel_hole = mygui_ext.FindChild(go_right_content, "go_jewel_box_" + pos + "_item", false, true);
            GameObject go_jewel_icon = mygui_ext.FindChild(go_jewel_hole, "go_jewel_icon_frame", false, true);
            GameObject go_btns_set = mygui_ext.FindChild(go_jewel_hole, "go_btns_set", false, true);
            GameObject go_btn_upgrade = mygui_ext.FindChild(go_btns_set, "btn_upgrade", false, true);
            GameObject go_btn_to_jewel_bless = mygui_ext.FindChild(go_btns_set, "go_btn_jewel_bless", false, true);
            GameObject lab_jewel_tips = mygui_ext.FindChild(go_jewel_hole, "lab_jewel_tips", false, true);
            // Each hole's widgets are reset before the branch chooses its look, so nothing is left
            // over from the previously selected slot.
            mygui_ext.SetActiveIfNeed(go_jewel_hole, true);
            go_jewel_icon.GetComponent<Image>().enabled = false;
            go_btn_upgrade.SetActive(false);
            // The hole item carries its position; OnClick reaches it through the icon's parent.
            mygui_ext.SetData(go_jewel_hole, pos);
            mygui_ext.SetActiveIfNeed(go_btn_to_jewel_bless, false);
            List<int> hole_poss = _strong_data.hole_poss;
            GameObject go_bless_num = mygui_ext.FindChild(go_jewel_icon, "go_bless_num", false, true);
            mygui_ext.SetActiveIfNeed(go_bless_num, false);
            ClearEffect(mygui_ext.FindChild(go_jewel_icon, "lay_new_unlocked_hole_effectbg", false, true));

            if (hole_poss == null || hole_poss.IndexOf(pos) == -1)
            {
                // 未开孔
                mygui_ext.SetData(go_jewel_icon, b_is_expire ? JewelEmbedState.EXPIRE : JewelEmbedState.NO_OPEN_HOLE);
                equip_ext.SetEquipBoxUI(go_jewel_icon, 0, 0L, 0, 2, true, false, true, -1);
                mygui_ext.FindChild(go_jewel_icon, "lay_new_unlocked_hole_effectbg", false, true).SetActive(true);
                mygui_ext.FindChild(go_jewel_icon, "img_hole_frame", false, true).SetActive(true);
                mygui_ext.SetActiveIfNeed(lab_jewel_tips, false);
                // In the hidden view, holes that cannot be opened are hidden. Because positions
                // run upward, the first openable one found is the lowest, and its cost is shown
                // below.
                if (IsSelHideHole)
                {
                    if (!_equip_jewel_ctrl.IsEnOpenJewelHideHole(_strong_data, pos))
                    {
                        mygui_ext.SetActiveIfNeed(go_jewel_hole, false);
                    }
                    else if (_first_hide_hole == -1)
                    {
                        _first_hide_hole = pos;
                    }
                }
            }
            else if (_embed_jewel_ids == null || _embed_jewel_ids.Count < pos || _embed_jewel_ids[pos - 1] <= 0)
            {
                // 已开孔未镶嵌
                mygui_ext.SetData(go_jewel_icon, b_is_expire ? JewelEmbedState.EXPIRE : JewelEmbedState.NO_EMBEDED);
                equip_ext.SetEquipBoxUI(go_jewel_icon, 0, 0L, 0, 2, true, false, true, -1);
                mygui_ext.FindChild(go_jewel_icon, "lay_new_unlocked_hole_effectbg", false, true).SetActive(false);
                mygui_ext.FindChild(go_jewel_icon, "img_hole_frame", false, true).SetActive(true);
                // The pulse on an empty hole appears only when the bag holds a jewel and the
                // equipment has not expired.
                mygui_ext.FindChild(go_jewel_icon, "lay_new_unlocked_hole_effect", false, true).SetActive(b_has_jewel_in_bag && !b_is_expire);
                mygui_ext.SetTextAndActive(lab_jewel_tips, Lang.GetString("l4121"));
            }
            else
            {
                // 已镶嵌
                int _jewel_eid = _embed_jewel_ids[pos - 1];
                mygui_ext.SetData(go_jewel_icon, JewelEmbedState.EMBEDED);
                equip_ext.SetEquipBoxNoTips(go_jewel_icon, _jewel_eid, 1, 0, 2, true);
                mygui_ext.FindChild(go_jewel_icon, "lay_new_unlocked_hole_effectbg", false, true).SetActive(false);
                mygui_ext.FindChild(go_jewel_icon, "img_hole_frame", false, true).SetActive(true);
                mygui_ext.FindChild(go_jewel_icon, "lay_new_unlocked_hole_effect", false, true).SetActive(false);
                // Tracks the highest embedded jewel level, which the tip logic after the loop
                // compares with the bless requirement.
                EquipBase jewel_base = DB.EquipBaseMap[_jewel_eid];
                if (jewel_base.jewel_level > _max_jewel_lev)
                {
                    _max_jewel_lev = jewel_base.jewel_level;
                }

                string _jewel_effect_name = "";
                // The effect type adds a suffix to a fixed key. When an effect name comes back as
                // well, the value reads as jewel_value followed by + and jewel_value2.
                string _effect_type_name = Lang.GetString("l3950" + EquipUtils.GetJewelEffectTypeBySort(jewel_base.equip_sort_id, ref _jewel_effect_name));
                string _jewel_value = jewel_base.jewel_value.ToString();
                if (!string.IsNullOrEmpty(_jewel_effect_name))
                {
                    _jewel_value = _jewel_value + "+" + jewel_base.jewel_value2;
                }
                string _jewel_desc = _effect_type_name + ":" + _jewel_value;
                // A bless line is added only when this hole's bless level is above 0. The value is
                // shown as a percentage, so 0.05 becomes (5%), in one style when at maximum and
                // another otherwise.
                if (b_isopen_jewelbless && _jewel_bless_levs != null && _jewel_bless_levs.Count >= pos && _jewel_bless_levs[pos - 1] > 0)
                {
                    bool b_is_max = false;
                    double _bless_eft_value = EquipUtils.CalcJewelBlessEffectValue(_jewel_bless_levs[pos - 1], jewel_base.jewel_level, out b_is_max);
                    _jewel_desc = _jewel_desc + "\n" + Lang.GetString("l3950" + ChItemDefs.order_by2jewel_bless_effect_type[_strong_data.order_by])
                        + HtmlUtils.SetColor(string.Format("({0}%)", _bless_eft_value * 100d), b_is_max ? TextStyleId.TEXT_STYLE_03 : TextStyleId.TEXT_STYLE_07);
                }
                mygui_ext.SetTextAndActive(mygui_ext.FindChild(go_jewel_hole, "label_equip_name", false, true), _jewel_desc);

                // A jewel can be upgraded below level 9, or below 10 when function 166 is open.
                // b_has_upgrade counts only jewels below 9, so a level-9 jewel shows the button
                // without setting it.
                bool b_can_upgrade = jewel_base.jewel_level < 9 || (IsFuncOpen(166) && jewel_base.jewel_level < 10);
                if (!b_has_upgrade && b_can_upgrade && jewel_base.jewel_level < 9)
                {
                    b_has_upgrade = b_can_upgrade;
                }
                go_btn_upgrade.SetActive(b_can_upgrade);
                mygui_ext.SetData(go_btn_upgrade, pos);
                mygui_ext.SetData(go_btn_to_jewel_bless, pos);
                mygui_ext.SetText(go_btn_upgrade, Lang.GetString("l4101"));
                // For expired equipment the button is relabeled to the clear text, which OnClick
                // recognises, and the icon becomes CLEAR and is greyed.
                if (b_is_expire)
                {
                    mygui_ext.SetText(go_btn_upgrade, Lang.GetString("l3913"));
                    mygui_ext.SetData(go_jewel_icon, JewelEmbedState.CLEAR);
                    GameObjectUtils.GetOrCreateComponent<Gray>(go_jewel_icon).enabled = true;
                    GameObjectUtils.GetOrCreateComponent<Gray>(mygui_ext.FindChild(go_jewel_icon, "img_equip", false, true)).enabled = true;
                }

                // The bless button appears when the jewel meets the required level and this hole's
                // bless level is below the configured maximum for that jewel level. The maximum is
                // capped at 12 unless function 184 is open.
                if (b_isopen_jewelbless && jewel_base.jewel_level >= _jewel_bless_conf.need_jewel_lev)
                {
                    int _bless_max_lev = System.Convert.ToInt32(_jewel_bless_conf.jewel_lev2max_less_lev[jewel_base.jewel_level]);
                    if (_bless_max_lev > 12 && !IsFuncOpen(184))
                    {
                        _bless_max_lev = 12;
                    }
                    if (_jewel_bless_levs == null || _jewel_bless_levs.Count < pos || _jewel_bless_levs[pos - 1] < _bless_max_lev)
                    {
                        mygui_ext.SetTextAndActive(go_btn_to_jewel_bless, Lang.GetString("l3909"));
                        b_has_unmax_bless = true;
                    }
                    // Counts holes whose bless level has reached 12, for the upgrade tip below.
                    if (_jewel_bless_levs != null && _jewel_bless_levs.Count >= pos && _jewel_bless_levs[pos - 1] >= 12)
                    {
                        _max_bless_cnt++;
                    }
                }

                if (b_isopen_jewelbless)
                {
                    // The badge shows this hole's bless level and stays hidden while it is 0.
                    int _bless_num = _jewel_bless_levs != null && _jewel_bless_levs.Count >= pos ? _jewel_bless_levs[pos - 1] : 0;
                    go_bless_num.SetActive(_bless_num > 0);
                    mygui_ext.SetText(mygui_ext.FindChild(go_bless_num, "lab_num", false, true), _bless_num.ToString());
                }
            }
        }

        // The bless tip shows when the highest jewel is exactly one level below the requirement
        // and no bless levels exist yet; with a requirement of 5 and a best jewel of 4, it shows.
        // Otherwise the upgrade tip shows when a jewel below 9 can upgrade, fewer than 3 holes are
        // at 12, bless is open, the best jewel meets the requirement and no jewel has bless room
        // left.
        if (b_isopen_jewelbless && _max_jewel_lev == _jewel_bless_conf.need_jewel_lev - 1
            && (_strong_data.jewel_bless_levs == null || _strong_data.jewel_bless_levs.Count == 0))
        {
            mygui_ext.SetActiveIfNeed(go_bless_tips, true);
        }
        else if (b_has_upgrade && _max_bless_cnt < 3 && b_isopen_jewelbless
            && _max_jewel_lev >= _jewel_bless_conf.need_jewel_lev && !b_has_unmax_bless)
        {
            mygui_ext.SetActiveIfNeed(go_upgrade_tips, true);
        }

        // 暗孔开启消耗
        if (IsSelHideHole)
        {
            GameObject go_open_hole_cost = mygui_ext.FindChild(go_right_content, "go_open_hole_cost", false, true);
            GameObject go_open_hole = mygui_ext.FindChild(go_right_content, "go_open_hole", false, true);
            mygui_ext.SetActiveIfNeed(go_open_hole_cost, false);
            mygui_ext.SetActiveIfNeed(go_open_hole, false);
            // The cost row and open button appear only when an openable hidden hole exists. The
            // needed count comes from the consume table keyed by that position, and the owned
            // count is coloured by whether it falls short.
            if (_first_hide_hole > -1)
            {
                mygui_ext.SetActiveIfNeed(go_open_hole_cost, true);
                mygui_ext.SetRawImage(mygui_ext.FindChild(go_open_hole_cost, "img_item", false, true), DB.EquipBaseMap[21011090].pic_id.ToString());
                int _has_num = PluginMM.packageControl.model.GetEquipNumberByID(21011090, false);
                int _need_num = System.Convert.ToInt32(EquipConfig.open_hide_jewel_hole_consume[_first_hide_hole]);
                mygui_ext.SetText(go_open_hole_cost, Lang.GetString("l4238", _need_num,
                    HtmlUtils.SetColor(_has_num.ToString(), _has_num < _need_num ? TextStyleId.TEXT_STYLE_03 : TextStyleId.TEXT_STYLE_07)));
                mygui_ext.SetActiveIfNeed(go_open_hole, true);
                mygui_ext.SetData(go_open_hole, _first_hide_hole);
            }
        }

        // The reach button shows the condition value of the current reach tier as a percentage;
        // only the tab_jewel menu shows it and updates its progress.
        EquipExtEffectBase mag_reached_everything_exid = EquipUtils.GetJewelAddiEffects(PluginMM.equipBarControl.model.ChItemStrongInfo.reach_jewel_lev);
        string sel_main_tab = (GetRootLogic() as EquipJewelMainPanel).GetSelMenuTab();
        GameObject go_btn_reach_effect = mygui_ext.FindChild(go_right_content, "go_btn_reach_effect", false, true);
        mygui_ext.SetText(go_btn_reach_effect, mag_reached_everything_exid.cond_value + "%");
        go_btn_reach_effect.SetActive(sel_main_tab == "tab_jewel");
        if (sel_main_tab != "tab_jewel")
        {
            return;
        }
        UpReachEffectProcessUI(go_btn_reach_effect);
    }

    // 更新右上角成就特效
    private void UpReachEffectProcessUI(GameObject go_btn_reach_effect)
    {
        // Replays the button effect on every refresh of the right side.
        PlayEffect("ui_fuer", go_btn_reach_effect, Vector2.zero, 5f, -5);
        ChItemStrongsInfo strong_info = PluginMM.equipBarControl.model.ChItemStrongInfo;

        // 左侧特效为进度圆条
        GameObject go_btn_reach_mag = mygui_ext.FindChild(go_btn_reach_effect, "go_view/go_btn_reach_mag_bg", false, true);
        EquipExtEffectBase next_everything_exid = EquipUtils.GetNextJewelAddiEffects(strong_info.reach_jewel_lev);
        bool b_has_next_everything_exid = next_everything_exid != null && next_everything_exid.id != 0;
        // When there is no next tier the progress ring is hidden.
        if (!b_has_next_everything_exid)
        {
            mygui_ext.SetActiveIfNeed(go_btn_reach_mag, false);
            return;
        }
        mygui_ext.SetActiveIfNeed(go_btn_reach_mag, true);
        GameObject go_slider = mygui_ext.FindChild(go_btn_reach_mag, "go_view/imge_mag_clip_bg", false, true);
        GameObject go_lab_num = mygui_ext.FindChild(go_btn_reach_mag, "go_view/lab_num", false, true);
        int _need_count = strong_info.next_jewel_lev_cnt;
        // Progress is an integer percentage of 30: a count of 12 gives 1200 / 30 = 40, so the
        // slider value is 0.40 and the label reads 12/30.
        int iCur = _need_count * 100 / 30;
        go_slider.GetComponent<UnityEngine.UI.ClipSlider>().Value = iCur / 100f;
        mygui_ext.SetText(go_lab_num, _need_count + "/" + 30);
    }

    // 开孔
    private void DoOpenHole(int open_hole_pos)
    {
        string _tips;
        GetSelOrderBy();
        ChItemStrong _strong = _equip_bar_ctrl.model.chItemStrongDic[_cur_sel_order_by];
        // Positions above 6 do not exist and only produce a tip.
        if (open_hole_pos > 6)
        {
            BaseMM.notice.ShowTip(Lang.GetString("l4088"));
            return;
        }
        // Hidden holes 4–6 cost a configured number of one item, keyed by position. If enough are
        // owned the request is sent without a confirmation dialog; otherwise a tip names the item.
        if (open_hole_pos > 3)
        {
            int hasMoney = PluginMM.packageControl.model.GetEquipNumberByID(21011090, false);
            int consumeMoney = System.Convert.ToInt32(EquipConfig.open_hide_jewel_hole_consume[open_hole_pos]);
            if (hasMoney >= consumeMoney)
            {
                _equip_jewel_ctrl.model.SendOpenHole(_cur_sel_order_by, open_hole_pos);
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("l4087", DB.EquipBaseMap[21011090].title));
            }
            return;
        }
        // Normal holes need a number of one item that depends on the current hole_num, and any
        // shortfall is priced: a need of 3 with 1 owned at price 10 gives 20. The tip depends on
        // whether none are owned, enough are owned (shortfall 0 or less), or only some.
        int _open_hole_need_lev = EquipUtils.GetOpenHoleNeedEquipNum(_strong.hole_num);
        int _cur_equip_num = PluginMM.packageControl.model.GetEquipNumberByID(21010001, false);
        int _equip_price = PluginMM.equipControl.model.GetEquipPrice(21010001);
        int _chmoney_need = _equip_price * (_open_hole_need_lev - _cur_equip_num);
        _tips = "";
        if (_cur_equip_num <= 0)
        {
            _tips = Lang.GetString("l4136", TipsUtils.GetConsumeTips(_chmoney_need, true));
        }
        else if (_chmoney_need <= 0)
        {
            _tips = Lang.GetString("l3806", _open_hole_need_lev);
        }
        else
        {
            _tips = Lang.GetString("l3807", _cur_equip_num, TipsUtils.GetConsumeTips(_chmoney_need, true));
        }
        // The confirmation captures open_hole_pos, so the request uses the position clicked even
        // if the field changes before confirming.
        CommonMessagePanel.ShowYesNo("", _tips, delegate
        {
            _equip_jewel_ctrl.model.SendOpenHole(_cur_sel_order_by, open_hole_pos);
        }, null, "l755", 0);
    }

    // 镶嵌
    private void DoEmbed()
    {
        // Function 171 chooses the V110 selection panel over the older one. Each panel's
        // OnSelJewel feeds back into this tab, which sends the embed request.
        if (PluginMM.func_open.IsFuncOpen(171))
        {
            bool b_need_listen = _jewel_embed_sel_v110_panel == null;
            _jewel_embed_sel_v110_panel = _equip_jewel_ctrl.ShowJewelEnmbedSelV110Panel();
            if (b_need_listen)
            {
                _jewel_embed_sel_v110_panel.OnSelJewel += new Action<int>(OnSelJewel);
            }
        }
        else
        {
            bool b_need_listen = _jewel_embed_sel_panel == null;
            _jewel_embed_sel_panel = _equip_jewel_ctrl.ShowJewelEnmbedSelPanel();
            if (b_need_listen)
            {
                _jewel_embed_sel_panel.OnSelJewel += new Action<int>(OnSelJewel);
            }
        }
    }

    // 清
    private void DoClear()
    {
        //检查背包满
        GetSelOrderBy();
        // The clear request is not sent when checkBagSize(true) returns true.
        if (PluginMM.packageControl.model.checkBagSize(true))
        {
            return;
        }
        _equip_jewel_ctrl.model.SendJewelClear(_cur_sel_order_by, _cur_sel_jewel_pos);
    }

    // 升
    private void DoUpgrade()
    {
        GetSelOrderBy();
        // The slot's strong entry supplies the jewel at the clicked position, read from index
        // pos-1.
        ChItemStrong _strong = _equip_bar_ctrl.model.chItemStrongDic[_cur_sel_order_by];
        if (!(_strong == null))
        {
            List<int> _embed_jewel_ids = _strong.embed_jewel_ids;
            int _jewel_eid = _embed_jewel_ids[_cur_sel_jewel_pos - 1];

            int _jewel_cnt = PluginMM.packageControl.model.GetEquipNumberByID(_jewel_eid, false);
            // The upgrade is priced as two of the same jewel: owning 1 at price 100 leaves 100 to
            // cover, and owning 2 or more leaves 0 or less, so it is sent directly when the level
            // is below 9.
            int _chmoney_need = (2 - _jewel_cnt) * PluginMM.equipControl.model.GetEquipPrice(_jewel_eid);
            EquipBase ch_view_equipBase = DB.EquipBaseMap[_jewel_eid];
            if (_chmoney_need <= 0 && ch_view_equipBase.jewel_level < 9)
            {
                _equip_jewel_ctrl.model.SendJewelUpgrade(_jewel_eid, _cur_sel_order_by, _cur_sel_jewel_pos);
                return;
            }

            if (ch_view_equipBase.jewel_level < 9)
            {
                // 用低级宝石补足缺少的宝石
                bool b_can_upgrade = false;
                // Lower jewels are taken as _jewel_eid minus the level step. Each stack's value is
                // subtracted from the shortfall until one stack covers the rest: a shortfall of
                // 100 with 60 at one step down and 50 at two steps down succeeds on the second.
                for (int _lower_lev = 1; _lower_lev <= ch_view_equipBase.jewel_level - 1; _lower_lev++)
                {
                    int _lower_jewel_eid = _jewel_eid - _lower_lev;
                    int _lower_jewel_cnt = PluginMM.packageControl.model.GetEquipNumberByID(_lower_jewel_eid, false);
                    int _lower_jewel_value = PluginMM.equipControl.model.GetEquipPrice(_lower_jewel_eid) * _lower_jewel_cnt;
                    if (_lower_jewel_value >= _chmoney_need)
                    {
                        b_can_upgrade = true;
                        break;
                    }
                    _chmoney_need -= _lower_jewel_value;
                }

                if (b_can_upgrade)
                {
                    _equip_jewel_ctrl.model.SendJewelUpgrade(_jewel_eid, _cur_sel_order_by, _cur_sel_jewel_pos);
                }
                else
                {
                    // When the lower jewels cannot cover the shortfall, a dialog shows the
                    // remaining cost and OnConfirmUpgrade sends the request if the player accepts.
                    string _strJewelCost = Lang.GetString("l3148", TipsUtils.GetConsumeTips(_chmoney_need, true));
                    CommonMessagePanel.ShowYesItemdropNo("", _strJewelCost, _jewel_eid, OnConfirmUpgrade, null, "l756");
                }
                return;
            }

            // From level 9 up the upgrade needs one item of id 21010700 in the bag and 20000000
            // silver, and the silver is checked only when the dialog is confirmed. Id _jewel_eid +
            // 1 supplies the target jewel's title.
            EquipBase _upgrade_stone = DB.EquipBaseMap[21010700];
            int _stone_cnt = PluginMM.packageControl.model.GetEquipNumberByID(21010700, false);
            if (_stone_cnt > 0)
            {
                EquipBase _target_jewel = DB.EquipBaseMap[_jewel_eid + 1];
                string _strJewelCost = Lang.GetString("l3149", 20000000, 1, _upgrade_stone.title, _target_jewel.title);
                CommonMessagePanel.ShowYesNo("", _strJewelCost, delegate
                {
                    if (PluginMM.role.model.role.silver >= 20000000)
                    {
                        _equip_jewel_ctrl.model.SendJewelUpShengShi(_jewel_eid, _cur_sel_order_by, _cur_sel_jewel_pos);
                    }
                    else
                    {
                        BaseMM.notice.ShowTip(Lang.GetString("l4115"));
                    }
                }, null, "", 0);
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("l4087", _upgrade_stone.title));
            }
        }
        else
        {
            Log.LogError("self._cur_sel_order_by == 0, _cur_sel_order_by = {0}", _cur_sel_order_by);
        }
    }

    /// <summary>
    /// Runs when the dialog is accepted and uses the slot and position fields as they are at that
    /// moment, without reading the selection again.
    /// </summary>
    private void OnConfirmUpgrade()
    {
        ChItemStrong _strong = _equip_bar_ctrl.model.chItemStrongDic[_cur_sel_order_by];
        if (_strong == null)
        {
            Log.LogError("self._cur_sel_order_by == 0, _cur_sel_order_by = {0}", _cur_sel_order_by);
            return;
        }
        List<int> _embed_jewel_ids = _strong.embed_jewel_ids;
        int _jewel_eid = _embed_jewel_ids[_cur_sel_jewel_pos - 1];
        _equip_jewel_ctrl.model.SendJewelUpgrade(_jewel_eid, _cur_sel_order_by, _cur_sel_jewel_pos);
    }

    // 点击选择装备栏某格子
    private void DoSelEquipBarItem()
    {
        // A list selection change rereads the selected slot and redraws only the right side.
        GetSelOrderBy();
        UpdateJewelInfoUI();
    }

    /// <summary>
    /// Builds the bless confirmation: the hole's current bless level n gives the effect value for
    /// level n + 1 on this jewel. If a bless item is owned it is spent, otherwise its price is
    /// shown, and the dialog sends the bless request for the selected slot and hole.
    /// </summary>
    private void DoJewelBless()
    {
        int jewel_eid;
        string _left_tips;
        GetSelOrderBy();
        ChItemStrong _strong_data = _equip_bar_ctrl.model.chItemStrongDic[_cur_sel_order_by];
        int _used_equip_num;
        List<int> _jewel_bless_levs = _strong_data.jewel_bless_levs;
        List<int> _embed_jewel_ids = _strong_data.embed_jewel_ids;
        if (_jewel_bless_levs == null)
        {
            _used_equip_num = 0;
        }
        else
        {
            // A bless list shorter than the position means this hole has no bless level yet, so
            // counting starts at 0.
            _used_equip_num = _jewel_bless_levs.Count >= _cur_sel_jewel_pos ? _jewel_bless_levs[_cur_sel_jewel_pos - 1] : 0;
        }
        if (_embed_jewel_ids == null)
        {
            jewel_eid = 0;
        }
        else
        {
            jewel_eid = _embed_jewel_ids.Count > 0 ? _embed_jewel_ids[_cur_sel_jewel_pos - 1] : 0;
        }
        int bless_eid = 21010645;
        int _consume_num = PluginMM.equipControl.model.GetEquipPrice(bless_eid);
        int _consume_numfrm = PluginMM.packageControl.model.GetEquipNumberByID(bless_eid, false);
        EquipBase ch_view_equipBase = DB.EquipBaseMap[jewel_eid];
        double _bless_eft_valuecnt = EquipUtils.CalcJewelBlessEffectValue(_used_equip_num + 1, ch_view_equipBase.jewel_level);

        // 强化属性描述
        _left_tips = Lang.GetString("l3950" + ChItemDefs.order_by2jewel_bless_effect_type[_strong_data.order_by]);

        string _strJewelblessCost = Lang.GetString("l3914", TipsUtils.GetConsumeTips(_consume_num, true), _left_tips, string.Format("{0}%", _bless_eft_valuecnt * 100d));
        // Owning at least one bless item switches both the message and the confirm-button key to
        // the item-cost variant.
        if (_consume_numfrm > 0)
        {
            _strJewelblessCost = Lang.GetString("l3916", 1, DB.EquipBaseMap[bless_eid].title, _left_tips, string.Format("{0}%", _bless_eft_valuecnt * 100d), _consume_numfrm);
        }
        CommonMessagePanel.ShowYesNo("", _strJewelblessCost, delegate
        {
            _equip_jewel_ctrl.model.SendJewelBless(_cur_sel_order_by, _cur_sel_jewel_pos);
        }, null, _consume_numfrm > 0 ? "l3912" : "l3911", 0);
    }
    // 获取当前选中的装备栏
    private int GetSelOrderBy()
    {
        // The first selected toggle in the list's group decides the slot; its data is the
        // ChItemBar stored in SetZhBeiItemData, and the list scrolls to it.
        UnityEngine.UI.Toggle _select_toggle_grp = _obj_zhbei_bar_items.GetComponent<UnityEngine.UI.ToggleGroup>().GetFirstSelected();
        if (!(_select_toggle_grp == null))
        {
            ChItemBar _tmpData = mygui_ext.GetData(_select_toggle_grp) as ChItemBar;
            _cur_sel_order_by = _tmpData.order_by;
            _cur_sel_item_data = _tmpData;
            _obj_zhbei_bar_items.GetComponent<UnityEngine.UI.List>().MoveToItem(_cur_sel_item_data, true, false);
        }
        else
        {
            // No selected toggle resets both fields, so callers compare _cur_sel_order_by with 0
            // to detect no selection.
            _cur_sel_order_by = 0;
            _cur_sel_item_data = null;
        }
        return _cur_sel_order_by;
    }

    private bool IsOpenJewelBless()
    {
        EquipJewelMainPanel ej_main_panel = GetParentLogic() as EquipJewelMainPanel;
        string sel_main_tab = ej_main_panel.GetSelMenuTab();
        int _clostype;

        // Maps the current menu tab to the function id that gates bless; the three wing-type tabs
        // share one id and any other tab uses the default.
        switch (sel_main_tab)
        {
            case "tab_horse":
                _clostype = 151;
                break;
            case "tab_life":
                _clostype = 152;
                break;
            case "tab_dragon":
                _clostype = 305;
                break;
            case "tab_wing":
            case "tab_wing2":
            case "tab_cloak":
                _clostype = 172;
                break;
            default:
                _clostype = 150;
                break;
        }
        return IsFuncOpen(_clostype);
    }
}
