/*
 * Drives the equipment-bar strengthening tab: a list of non-empty bars on the left, the selected
 * bar's details and cost on the right, and buttons that send single, batch or all-bar
 * strengthening requests. Server results arrive as model events subscribed in OnInit. When the tab
 * is visible, those events start named coroutine tasks that replay the result step by step, moving
 * the shown level, silver and fight capacity from their old values toward the model values. Most
 * methods first call GetSelOrderBy so that _cur_sel_order_by matches the selected toggle before
 * they index the bar dictionaries. While a replay runs, _last_fight_capacity holds the server's
 * final fight capacity; StopEffectStrongBatch cancels the tasks and applies it, so each button,
 * the toggle and hiding call it first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using mygui2;
using entity;

class EquipBarStrongLogic : UiLogicSelTab
{
    EquipStrongControl _equip_strong_ctrl;
    EquipBarControl _equip_bar_ctrl;
    GameObject _obj_zhbei_bar_items;
    /// <summary>
    /// Slot number of the selected bar as set by GetSelOrderBy, or 0 when no toggle is selected; it
    /// is the key into chItemBarDic and chItemStrongDic.
    /// </summary>
    int _cur_sel_order_by;
    /// <summary>
    /// EquipBase for the selected bar's equip_id, looked up by GetSelOrderBy; null when nothing is
    /// selected.
    /// </summary>
    EquipBase _cur_sel_equip_base;
    /// <summary>
    /// Strength level drawn during a replay; it starts at the pre-upgrade level and climbs toward
    /// the model level.
    /// </summary>
    int _now_show_strong_level;
    /// <summary>
    /// Silver drawn during a replay; it is lowered step by step but never below the role's actual
    /// silver.
    /// </summary>
    int _now_own_silver;
    // 当前战力
    int _cur_fight_capacity;
    // 原战力
    int _old_fight_capacity;
    // 玩家身上缓存的战力
    int _last_fight_capacity;
    // 是否已发送批量强化
    bool _is_req_strong_batch;

    public int CurSelOrderBy { get { return _cur_sel_order_by; } }

    /// <summary>
    /// Subscribes five model handlers; OnTerm removes the same five, so the two lists must stay in
    /// step.
    /// </summary>
    protected override void OnInit()
    {
        _obj_zhbei_bar_items = FindChild("main/content/left/scrview/content", false);
        _equip_strong_ctrl.model.OnEquipBarStrong += OnEquipBarStrong;
        _equip_strong_ctrl.model.OnEquipBarStrongBatch += OnEquipBarStrongBatch;
        _equip_strong_ctrl.model.OnGetEquipBarStrongAll += OnGetEquipBarStrongAll;
        _equip_bar_ctrl.model.OnGetEquipBarStrongInfo += OnGetEquipBarStrongInfo;
        _equip_bar_ctrl.model.OnEquipBarItemUpdate += OnEquipBarItemUpdate;
    }

    protected override void OnTerm()
    {
        _equip_strong_ctrl.model.OnEquipBarStrong -= OnEquipBarStrong;
        _equip_strong_ctrl.model.OnEquipBarStrongBatch -= OnEquipBarStrongBatch;
        _equip_strong_ctrl.model.OnGetEquipBarStrongAll -= OnGetEquipBarStrongAll;
        _equip_bar_ctrl.model.OnGetEquipBarStrongInfo -= OnGetEquipBarStrongInfo;
        _equip_bar_ctrl.model.OnEquipBarItemUpdate -= OnEquipBarItemUpdate;
    }

    protected override void OnShow()
    {
        // Refreshes first so the list is filled before the parent panel's requested sub tab is
        // selected; then leftover replay state is cleared.
        UpdateUI();

        EquipStrongMainPanel panel = GetParentLogic() as EquipStrongMainPanel;
        if (!string.IsNullOrEmpty(panel.sel_sub_tab_name))
        {
            SelSubTab(panel);
        }

        _last_fight_capacity = 0;
        _is_req_strong_batch = false;
    }

    protected override void OnHide()
    {
        // Hiding ends any replay and pushes the stored server fight capacity, so the role value is
        // not left mid-animation.
        StopEffectStrongBatch();
    }

    protected override void OnClick(string id)
    {
        if (id == null)
        {
            return;
        }

        if (id == "btn_strong")
        {
            // Each action first cancels a running replay so the right panel shows model values
            // before a new request goes out.
            StopEffectStrongBatch();
            DoEquipBarStrong(false);
        }
        else if (id == "btn_strong_batch")
        {
            StopEffectStrongBatch();
            DoEquipBarStrong(true);
        }
        else if (id == "btn_strong_batch_auto")
        {
            StopEffectStrongBatch();
            // is_strong_all is true here, so DoEquipBarStrong checks the cost of every bar instead
            // of only the selected one.
            DoEquipBarStrong(false, true);
        }
        else if (id == "btn_strong_info_reach_effect")
        {
            StopEffectStrongBatch();
            _equip_strong_ctrl.ShowStrongReachEffectPanel();
        }
    }

    protected override void OnChange(string id)
    {
        if (id == null)
        {
            return;
        }

        if (id == "tog_equip_bar_order_by_1")
        {
            StopEffectStrongBatch();
            
            // UpdateEquipStrongUI re-reads the selected toggle, so _cur_sel_order_by is current
            // when it is copied to the parent panel on the next line.
            UpdateEquipStrongUI();
            (GetParentLogic() as EquipStrongMainPanel).sel_chitem_bar_order_by = _cur_sel_order_by;
        }
    }

    // 战备条强化全部
    void OnGetEquipBarStrongAll(Hashtable order_by2fc, int error_id, int fight_capacity)
    {
        // When visible, the final fight capacity is kept for StopEffectStrongBatch and the per-bar
        // results are replayed; when hidden, it is applied at once and cleared.
        if (Visible)
        {
            _last_fight_capacity = fight_capacity;
            StartTask("PlayEffectStrongAll", PlayEffectStrongAll(order_by2fc, error_id));
            UpdateEquipStrongUI();
            SoundManager.PlayUISound(SoundDefs.ID_EQUIP_STRONG, false, false);
        }
        else
        {
            PluginMM.role.model.UpdateChFightCapacity(fight_capacity);
            _last_fight_capacity = 0;
        }
    }

    /// <summary>
    /// Replays an all-bar result: a start effect, then one tip per bar present in order_by2fc (keys
    /// checked 1 to 10 in slot order) with a pause after each, then an error tip if error_id is
    /// positive.
    /// </summary>
    IEnumerator PlayEffectStrongAll(Hashtable order_by2fc, int error_id)
    {
        GameObject go = FindChild("main/right/content", false);

        // Callback registered on the task: if the tab is still visible, it writes each listed
        // bar's model level into its left_level_text and leaves the text blank at level 0.
        Task.SetLeave(new Action(delegate()
        {
            if (!Visible)
            {
                return;
            }

            GameObject go_bar_items = FindChild("main/content/left/scrview/content", false);
            for (int i = 1; i <= 10; ++i)
            {
                if (!order_by2fc.ContainsKey(i))
                {
                    continue;
                }

                ChItemStrong item_strong = _equip_bar_ctrl.model.GetItemStrong(i);
                int strong_lv = item_strong.level;
                GameObject go_bar_item = mygui_ext.FindChild(go_bar_items, "bar_" + i, false, false);
                if (go_bar_item != null)
                {
                    mygui_ext.SetText(go_bar_item, "left_level_text", strong_lv > 0 ? strong_lv.ToString() : "");
                }
            }
        }));

        PlayEffect("effect_strong_start", go, Vector2.zero, 0.6f, -5);
        yield return 200;

        Character now_ch = PluginMM.role.model.role;
        for (int i = 1; i <= 10; ++i)
        {
            if (!order_by2fc.ContainsKey(i))
            {
                continue;
            }

            // Each entry is the fight capacity after that bar. It is applied only when positive
            // and different from the role's current value, so the shown capacity rises bar by bar.
            int fc = Convert.ToInt32(order_by2fc[i]);
            ChItemStrong cur_strong_lv = _equip_bar_ctrl.model.GetItemStrong(i);

            string s_content;
            s_content = Lang.GetString("14000043", EquipUtils.GetEquipBarOrderByName(i), cur_strong_lv.level);
            BaseMM.notice.ShowTip(s_content, false, false);

            if (fc > 0 && fc != now_ch.fight_capacity)
            {
                PluginMM.role.model.UpdateChFightCapacity(fc);
            }

            yield return 800;
        }

        if (error_id > 0)
        {
            PluginMM.serverMsgControl.model.ShowCommonOkErrShowTips(0, error_id, null);
        }
    }

    /// <summary>
    /// A bar item changed, so the list and right panel are rebuilt and the controller recomputes
    /// its strengthen red flag.
    /// </summary>
    public void OnEquipBarItemUpdate(ChItemBar item_data)
    {
        UpdateUI();
        _equip_strong_ctrl.AddDelStrongRedFlag();
    }

    public void OnGetEquipBarInfo()
    {
        UpdateUI();
    }

    public void OnGetEquipBarStrongInfo()
    {
        if (Visible)
        {
            UpdateUI();
        }
    }

    public void OnChSilverUpdate()
    {
        if (!Visible)
        {
            return;
        }

        // While a batch request is pending, the consume text is left alone so the replay's own
        // silver figures are not overwritten.
        if (!_is_req_strong_batch)
        {
            GetSelOrderBy();
            GameObject go_strong_info = FindChild("main/right/content");
            ChItemBar item_data = _equip_bar_ctrl.model.chItemBarDic[_cur_sel_order_by];
            ChItemStrong itemStrongInfo = _equip_bar_ctrl.model.chItemStrongDic[_cur_sel_order_by];
            UpdateConsumeUI(go_strong_info, item_data, itemStrongInfo.level);
        }

        SetAllBarItemRedFlag();
    }
    
    // 主角升级通知
    public void OnCharacterLevelUp()
    {
        if (Visible)
        {
            UpdateUI();
        }
    }

    //  战备条批量强化
    public void OnEquipBarStrongBatch(PackChItemBar.M2C_CHITEM_BAR_STRONG_BATCH data)
    {
        // The reply has arrived, so the pending flag clears whether or not the tab is shown.
        _is_req_strong_batch = false;

        // When hidden there is no replay; the final fight capacity is applied directly.
        if (!Visible)
        {
            PluginMM.role.model.UpdateChFightCapacity(data.fight_capacity);
            _last_fight_capacity = 0;
            return;
        }
        
        StartTask("PlayEffectStrongBatch", PlayEffectStrongBatch(data));
        SoundManager.PlayUISound(SoundDefs.ID_EQUIP_STRONG, false, false);
        _equip_strong_ctrl.AddDelStrongRedFlag();
    }

    // 战备条强化
    public void OnEquipBarStrong(int baoji_multi)
    {
        if (!Visible)
        {
            return;
        }

        // The replay starts from the level recorded before the upgrade when the model has one,
        // otherwise from the current level.
        Dictionary<int, int> order_by2old_level = _equip_strong_ctrl.model.orderby2old_level;
        _now_show_strong_level = order_by2old_level.ContainsKey(_cur_sel_order_by) ?
                                order_by2old_level[_cur_sel_order_by] :
                                _equip_bar_ctrl.model.chItemStrongDic[_cur_sel_order_by].level;
        // A single-step silver replay starts from the role's current silver.
        _now_own_silver = PluginMM.role.model.role.silver;
        StartTask("PlayEffectStrong", PlayEffectStrong(baoji_multi, false));

        ChItemBar item_data = _equip_bar_ctrl.model.chItemBarDic[_cur_sel_order_by];
        GameObject go_bar_item;
        // The red dot is refreshed on the object at main/bar_<order>, for example main/bar_3 for
        // slot 3.
        go_bar_item = FindChild("main/bar_" + _cur_sel_order_by, false);
        
        SetRedFlag(go_bar_item, item_data);
        _equip_strong_ctrl.AddDelStrongRedFlag();
        SoundManager.PlayUISound(SoundDefs.ID_EQUIP_STRONG, false, false);
    }
    
    /// <summary>
    /// Shows one strengthen step. is_batch_auto marks a step inside a batch replay, where only the
    /// first step (is_first) plays the start effect. The shown level rises by baoji_multi but is
    /// capped at the model level: shown 5, model 8 and multiplier 4 give 9, which is capped to 8.
    /// </summary>
    IEnumerator PlayEffectStrong(int baoji_multi, bool is_batch_auto, bool is_first = false)
    {   
        GameObject go = FindChild("main/right/content", false);

        if (!(is_batch_auto && !is_first))
        {
            PlayEffect("effect_strong_start", go, Vector2.zero, 0.6f, -5);
            yield return 250;
        }

        ChItemStrong item_strong = _equip_bar_ctrl.model.chItemStrongDic[_cur_sel_order_by];
        ChItemBar item_data = _equip_bar_ctrl.model.chItemBarDic[_cur_sel_order_by];
        // Subtracts the cost at the shown level. With 1000 shown, a cost of 300 and 800 actually
        // owned, the result of 700 is raised back to 800.
        _now_own_silver -= EquipUtils.GetZhBeiStrongNeedSilver(item_data.equip_id, _now_show_strong_level);
        int own_silver = PluginMM.role.model.role.silver;
        if (_now_own_silver < own_silver)
        {
            _now_own_silver = own_silver;
        }

        int max_strong_level = item_strong.level;
        if (_now_show_strong_level < max_strong_level)
        {
            _now_show_strong_level += baoji_multi;
            if (_now_show_strong_level > max_strong_level)
            {
                _now_show_strong_level = max_strong_level;
            }

            UpdateStrongInfoUI(FindChild("main/right/content"), _now_show_strong_level, item_strong.jl_lev, _now_own_silver);

            // 显示左侧战备条强化等级贴图特效
            GameObject strong_left_level = FindChild("main/bar_" + _cur_sel_order_by, false);
            mygui_ext.SetText(strong_left_level, "left_level_text", _now_show_strong_level > 0 ? _now_show_strong_level.ToString() : "");
        }

        // Batch steps float an image whose id is "319999" followed by the multiplier. Single steps
        // play effect 34070010 plus the multiplier, where a multiplier of 1 or below uses 34070010
        // itself and a multiplier of 3 uses 34070013.
        if (is_batch_auto)
        {
            // 显示暴击飘字
            PluginMM.mainui.prop_change_panel.PlayImage("319999" + baoji_multi, "mall_stage_gold_image");
        }
        else
        {
            // 显示强化变强贴图特效
            int effect_num = 34070010 + (baoji_multi <= 1 ? 0 : baoji_multi);
            PlayEffect(effect_num.ToString(), go, Vector2.zero, 2.0f, -400);
        }

        // 显示战力增加
        if (_now_show_strong_level < max_strong_level)
        {
            // Below the cap, the increment for this multiplier is added; once the cap is reached,
            // the value jumps to the server's final figure in _last_fight_capacity.
            _cur_fight_capacity += EquipUtils.GetIncFCEquipStrong(item_data.equip_id, baoji_multi, item_strong);
        }
        else
        {
            _cur_fight_capacity = _last_fight_capacity;
        }

        // The running value is pushed only if nothing else changed the role's capacity since the
        // last step, and it then becomes the new baseline.
        if (PluginMM.role.model.role.fight_capacity == _old_fight_capacity)
        {
            PluginMM.role.model.UpdateChFightCapacity(_cur_fight_capacity);
            _old_fight_capacity = _cur_fight_capacity;
        }

        // Batch steps wait 600 to match the spacing of the batch loop; single steps wait 2000.
        if (is_batch_auto)
        {
            yield return 600;
        }
        else
        {
            yield return 2000;
        }
    }

    /// <summary>
    /// Replays a batch result as one PlayEffectStrong sub task per crit multiplier in
    /// data.arr_baoji_multi, started 600 apart and all sharing the fields set here; afterwards it
    /// shows a tip, refreshes the cost with data.now_silver and applies the final fight capacity.
    /// </summary>
    IEnumerator PlayEffectStrongBatch(PackChItemBar.M2C_CHITEM_BAR_STRONG_BATCH data)
    {
        List<int> arr_baoji_multi = data.arr_baoji_multi;
        Dictionary<int, int> order_by2old_level = _equip_strong_ctrl.model.orderby2old_level;
        _now_show_strong_level = order_by2old_level.ContainsKey(_cur_sel_order_by) ?
                                order_by2old_level[_cur_sel_order_by] :
                                _equip_bar_ctrl.model.chItemStrongDic[_cur_sel_order_by].level;
        // The silver replay starts from the server's pre-batch silver.
        _now_own_silver = data.old_silver;
        _old_fight_capacity = PluginMM.role.model.role.fight_capacity;
        _cur_fight_capacity = _old_fight_capacity;
        // The server's final capacity, used when a step reaches the cap and again at the end.
        _last_fight_capacity = data.fight_capacity;

        // 显示效果
        for (int i = 0; i < arr_baoji_multi.Count; ++i)
        {
            Task.RunSubTask(PlayEffectStrong(arr_baoji_multi[i], true, i == 0));
            yield return 600;
        }

        int strong_level = _equip_bar_ctrl.model.chItemStrongDic[_cur_sel_order_by].level;
        // The tip depends on whether the level is still below twice the role level; a role at
        // level 30 compares against 60.
        if (strong_level < PluginMM.role.model.role.level * 2)
        {
            BaseMM.notice.ShowTip(Lang.GetString("61464"), false, false);
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString("strong_level_limit_tip"), false, false);
        }

        yield return 200;

        ChItemBar item_data = _equip_bar_ctrl.model.chItemBarDic[_cur_sel_order_by];
        ChItemStrong item_strong = _equip_bar_ctrl.model.chItemStrongDic[_cur_sel_order_by];
        UpdateConsumeUI(FindChild("main/right/content"), item_data, item_strong.level, data.now_silver);

        if (PluginMM.role.model.role.fight_capacity != _last_fight_capacity)
        {
            PluginMM.role.model.UpdateChFightCapacity(_last_fight_capacity);
        }
        // Cleared so that a later StopEffectStrongBatch does not apply it again.
        _last_fight_capacity = 0;

        GameObject go_left = FindChild("main/bar_" + _cur_sel_order_by, false);
        SetRedFlag(go_left, item_data);
    }

    /// <summary>
    /// Cancels both replay tasks, clears the pending flag and applies any stored final fight
    /// capacity. Then, if the object and the right panel are still active, it redraws the selected
    /// bar's level, red dot, details and cost from the model.
    /// </summary>
    public void StopEffectStrongBatch()
    {
        StopTask("PlayEffectStrongAll");
        StopTask("PlayEffectStrongBatch");
        _is_req_strong_batch = false;

        // A value of 0 means no final capacity is stored.
        if (_last_fight_capacity > 0
            && PluginMM.role.model.role.fight_capacity != _last_fight_capacity)
        {
            PluginMM.role.model.UpdateChFightCapacity(_last_fight_capacity);
        }
        _last_fight_capacity = 0;

        if (gameObject == null || gameObject.transform == null)
        {
            return;
        }

        if (!ugui_ext.IsActive(FindChild("main/right")))
        {
            return;
        }

        ChItemBar item_data = _equip_bar_ctrl.model.chItemBarDic[_cur_sel_order_by];
        ChItemStrong item_strong = _equip_bar_ctrl.model.chItemStrongDic[_cur_sel_order_by];
        UpdateStrongInfoUI(FindChild("main/right/content"), item_strong);

        GameObject go_left = FindChild("main/bar_" + _cur_sel_order_by, false);
        mygui_ext.SetText(go_left, "left_level_text", item_strong.level > 0 ? item_strong.level.ToString() : "");
        SetRedFlag(go_left, item_data);
        UpdateConsumeUI(FindChild("main/right/content"), item_data, item_strong.level);
    }

    /// <summary>
    /// Selects the bar whose slot equals the numeric sub tab id. Ids that are not positive, slots
    /// missing from chItemBarDic and bars with ch_equip_id 0 are ignored. Otherwise the list item
    /// is selected and scrolled to, the right panel is refreshed and the slot is stored on the
    /// parent panel.
    /// </summary>
    public override void OnSelSubTab(string sel_sub_id)
    {
        if (!Visible || string.IsNullOrEmpty(sel_sub_id))
        {
            return;
        }

        int order_by_num = Convert.ToInt32(sel_sub_id);
        if (order_by_num <= 0)
        {
            return;
        }

        GameObject go_bar_items = FindChild("main/content/left/scrview/content", false);
        UnityEngine.UI.List list_bar = go_bar_items.GetComponent<UnityEngine.UI.List>();

        if (!_equip_bar_ctrl.model.chItemBarDic.ContainsKey(order_by_num))
        {
            Log.LogError("sel_sub_id Error:{0}", order_by_num);
            return;
        }

        ChItemBar data = _equip_bar_ctrl.model.chItemBarDic[order_by_num];
        if (data.ch_equip_id == 0)
        {
            return;
        }

        list_bar.SelectItemByData(data, true, true);
        list_bar.MoveToFirstSelectedItem(true, false);
        UpdateEquipStrongUI();
        (GetParentLogic() as EquipStrongMainPanel).sel_chitem_bar_order_by = GetSelOrderBy();
    }

    void UpdateUI()
    {
        // Does nothing while hidden, so handlers can call it at any time.
        if (Visible)
        {
            UpdateZhBeiListUI();
            UpdateEquipStrongUI();
        }
    }

    void UpdateZhBeiListUI()
    {
        GameObject go_zhbei_list = FindChild("main/content/left/scrview/content", false);
        UnityEngine.UI.List list = go_zhbei_list.GetComponent<UnityEngine.UI.List>();

        // Only non-empty bars get a row, and SetZhBeiItemData fills each one.
        List<ChItemBar> dataSource = _equip_bar_ctrl.model.GetNoEmptyBarItems(false);
        list.UpdateItems<ChItemBar>(dataSource, SetZhBeiItemData, 0);
    }

    /// <summary>
    /// Binds one row. It stores the ChItemBar as the row's data for GetSelOrderBy and renames the
    /// object to bar_&lt;order_by&gt; so that red-dot flags and FindChild lookups can find it. It
    /// also sets the icon with the strength level, the slot name and the effect name.
    /// </summary>
    void SetZhBeiItemData(GameObject go_zhbei_bar_item, ChItemBar item_data)
    {
        string order_by_name, effect_name;
        EquipBase euqipBase;

        mygui_ext.SetData(go_zhbei_bar_item, item_data);
        go_zhbei_bar_item.name = "bar_" + item_data.order_by;
        Dictionary<int, ChItemStrong> chItemStrongDic = _equip_bar_ctrl.model.chItemStrongDic;
        GameObject con_icon = mygui_ext.FindChild(go_zhbei_bar_item, "content/icon");
        ChItemStrong item_strong_info = chItemStrongDic[item_data.order_by];

        equip_ext.SetItemBarEquipBoxUI(con_icon, item_data.equip_id, item_strong_info.level, -1);
        effect_name = EquipUtils.GetZhBeiEffectName(item_data.equip_id);
        order_by_name = EquipUtils.GetEquipBarOrderByName(item_data.order_by);
        mygui_ext.SetText(mygui_ext.FindChild(go_zhbei_bar_item, "content/name"), order_by_name);
        mygui_ext.SetText(mygui_ext.FindChild(go_zhbei_bar_item, "level"), "+" + effect_name);
        euqipBase = DB.EquipBaseMap[item_data.equip_id];

        SetRedFlag(go_zhbei_bar_item, item_data);
    }

    void SetRedFlag(GameObject go_zhbei_bar_item, ChItemBar item_data)
    {
        bool is_strongAvail = _equip_strong_ctrl.IsEnStrongRedFlag(item_data);
        // The flag key is built from the object name, for example my_bags_btn@bar_3, so the row
        // must already have been renamed.
        string flagName = "my_bags_btn@" + go_zhbei_bar_item.name;

        if (is_strongAvail)
        {
            UILogic.AddFlag(flagName, FlagType.RedDot, null, false, -14, -19);
        }
        else
        {
            UILogic.RemoveFlag(flagName);
        }
    }

    /// <summary>
    /// Walks slots 1 to 10, each of which is indexed in both dictionaries, and refreshes the red
    /// dot only for slots that hold an equip.
    /// </summary>
    void SetAllBarItemRedFlag()
    {
        GameObject go_zhbei_bar_items = FindChild("main/content/left/scrview/content", false);

        for (int i = 1; i <= 10; ++i)
        {
            ChItemBar item_data = _equip_bar_ctrl.model.chItemBarDic[i];
            ChItemStrong item_strong = _equip_bar_ctrl.model.chItemStrongDic[i];
            bool have_equip = item_data.equip_id > 0;
            if (have_equip)
            {
                GameObject go_bar_item = mygui_ext.FindChild(go_zhbei_bar_items, "bar_" + i, false);
                SetRedFlag(go_bar_item, item_data);
            }
        }
    }

    protected override void OnUpdate()
    {

    }

    /// <summary>
    /// With no selection, the content panel is swapped for the empty panel. Otherwise it fills the
    /// title, the details and the reach-bonus button, and keeps btn_strong_batch hidden.
    /// </summary>
    void UpdateEquipStrongUI()
    {
        if (!Visible)
        {
            return;
        }

        GetSelOrderBy();
        if (_cur_sel_order_by <= 0)
        {
            FindChild("main/right/content").SetActive(false);
            FindChild("main/right/empty").SetActive(true);
            return;
        }

        GameObject go_strong_info = FindChild("main/right/content");
        go_strong_info.SetActive(true);
        FindChild("main/right/empty").SetActive(false);

        // 标题
        equip_ext.SetEquipTitle(mygui_ext.FindChild(go_strong_info, "title"), _cur_sel_equip_base);

        ChItemStrong itemStrongInfo = _equip_bar_ctrl.model.chItemStrongDic[_cur_sel_order_by];
        UpdateStrongInfoUI(go_strong_info, itemStrongInfo);

        // The reach-bonus button shows the cond_value of the bonus for the overall
        // reach_strong_lev.
        EquipExtEffectBase effectBase = EquipUtils.GetStrongAddiEffects(PluginMM.equipBarControl.model.ChItemStrongInfo.reach_strong_lev);
        GameObject go_reach_strong_effect = mygui_ext.FindChild(go_strong_info, "btn_strong_info_reach_effect");
        mygui_ext.SetText(go_reach_strong_effect, "+" + effectBase.cond_value.ToString());
        UpReachEffectProcessUI(go_reach_strong_effect);

        mygui_ext.FindChild(go_strong_info, "btn_strong_batch").SetActive(false);
    }

    /// <summary>
    /// Plays the button effect. When a next bonus exists (non-null with a non-zero id), it shows
    /// progress out of 10: next_strong_lev_cnt 7 gives 7*100/10 = 70, a slider value of 0.7 and the
    /// text 7/10.
    /// </summary>
    void UpReachEffectProcessUI(GameObject go_btn_reach_effect)
    {
        PlayEffect("353410260", go_btn_reach_effect, Vector2.zero, 5.0f, -5);

        ChItemStrongsInfo item_strong_info = PluginMM.equipBarControl.model.ChItemStrongInfo;
        GameObject go_process = mygui_ext.FindChild(go_btn_reach_effect, "redpoint", false);
        EquipExtEffectBase nextEffectBase = EquipUtils.GetNextStrongAddiEffects(item_strong_info.reach_strong_lev);

        if (nextEffectBase != null && nextEffectBase.id != 0)
        {
            mygui_ext.SetActiveIfNeed(go_process, true);

            GameObject go_go = mygui_ext.FindChild(go_process, "go_num");
            GameObject go_prop = mygui_ext.FindChild(go_process, "value_num");

            int next_reach_strong_lev = item_strong_info.next_strong_lev_cnt;
            int show_per = next_reach_strong_lev * 100 / 10;
            go_go.GetComponent<UnityEngine.UI.ClipSlider>().Value = show_per / 100f;

            mygui_ext.SetText(go_prop, next_reach_strong_lev + "/" + 10);
        }
        else
        {
            mygui_ext.SetActiveIfNeed(go_process, false);
        }
    }

    // 更新强化区域
    void UpdateStrongInfoUI(GameObject obj_right_content, ChItemStrong item_strong)
    {
        // Draws the model's own level and jl_lev, with the role's real silver in the cost line.
        UpdateStrongInfoUI(obj_right_content, item_strong.level, item_strong.jl_lev);
    }
    
    /// <summary>
    /// Takes the level separately so that replays can draw a level that lags the model; own_silver,
    /// when given, replaces the role's silver in the cost line. It shows the base effect for
    /// jl_lev, the strength bonus at this level and at level + 1, and then the cost.
    /// </summary>
    void UpdateStrongInfoUI(GameObject go_right_content, int item_strong_level, int jl_lev, int? own_silver = null)
    {
        equip_ext.SetItemBarEquipBoxUI(mygui_ext.FindChild(go_right_content, "mid/con_strong_show/con_icon", false), _cur_sel_equip_base.id, item_strong_level, -1);

        ChItemBar item_data = _equip_bar_ctrl.model.chItemBarDic[_cur_sel_order_by];
        string color_att_src = Lang.GetString("61465");
        string color_att_next = Lang.GetString("61445");

        GameObject con_left_con_att = mygui_ext.FindChild(go_right_content, "mid/con_strong_show/left/con_base_att", false);
        string zhbei_effect_name = EquipUtils.GetZhBeiEffectName(item_data.equip_id);
        List<int> lst_value = EquipUtils.GetZhBeiEffectValue(item_data.equip_id, jl_lev);
        mygui_ext.SetText(mygui_ext.FindChild(go_right_content, "mid/con_strong_show/left/desc_first", false), color_att_src + zhbei_effect_name + "[-]:" + FormatEffectValues(lst_value));

        {
            // 战备条强化等级加成相关
            List<int> src_value = EquipUtils.GetZhBeiStrongEffectValue(item_data.equip_id, item_strong_level, jl_lev);
            List<int> next_value = EquipUtils.GetZhBeiStrongEffectValue(item_data.equip_id, item_strong_level + 1, jl_lev);
            GameObject left_con = mygui_ext.FindChild(con_left_con_att, "left_level_att", false);
            mygui_ext.SetText(left_con, Lang.GetString("61471", item_strong_level, color_att_next + zhbei_effect_name, FormatEffectValues(src_value)));
            GameObject right_con = mygui_ext.FindChild(con_left_con_att, "right_level_att", false);
            mygui_ext.SetText(right_con, Lang.GetString("61472", item_strong_level + 1, FormatEffectValues(next_value)));
        }
        
        UpdateConsumeUI(go_right_content, item_data, item_strong_level, own_silver);
    }

    // 战备强化的消耗
    void UpdateConsumeUI(GameObject go_right_content, ChItemBar item_data, int item_strong_level, int? own_silver = null)
    {
        // The cost is for strengthening from item_strong_level. The owned figure turns red when it
        // is below the cost, for example 500 owned against 800 needed.
        int consume_silver = EquipUtils.GetZhBeiStrongNeedSilver(item_data.equip_id, item_strong_level);
        if (own_silver == null) own_silver = PluginMM.role.model.role.silver;
        UnityEngine.UI.TextStyleId own_silver_style = ((consume_silver > own_silver)) ? UnityEngine.UI.TextStyleId.TipTextRed : UnityEngine.UI.TextStyleId.TipTextWhite;

        GameObject go_silver_con = mygui_ext.FindChild(go_right_content, "bottom/con_silver", false);
        mygui_ext.SetText(go_silver_con, Lang.GetString("61446", HtmlUtils.SetColor(own_silver.ToString(), own_silver_style), consume_silver));
    }

    /// <summary>
    /// Checks silver before sending. Single and batch requests check the selected bar's next cost.
    /// The all-bars request passes if any slot with a positive equip_id and ch_equip_id can afford
    /// its next cost. On failure it shows a tip and an item-source window and sends nothing.
    /// </summary>
    void DoEquipBarStrong(bool is_batch, bool is_strong_all = false)
    {
        GetSelOrderBy();

        bool is_error = false;

        Dictionary<int, ChItemBar> lst_chItemBar = _equip_bar_ctrl.model.chItemBarDic;
        Dictionary<int, ChItemStrong> chItemStrongDic = _equip_bar_ctrl.model.chItemStrongDic;
        int own_silver = PluginMM.role.model.role.silver;

        if (!is_strong_all)
        {
            ChItemBar item_data = lst_chItemBar[_cur_sel_order_by];
            ChItemStrong itemStrongInfo = chItemStrongDic[_cur_sel_order_by];
            int need_silver = EquipUtils.GetZhBeiStrongNeedSilver(item_data.equip_id, itemStrongInfo.level);
            is_error = need_silver > own_silver ? true : false;
        }
        else
        {
            // 如果有一个是需要强化的则不提示
            is_error = true;
            for (int i = 1; i <= 10; i++)
            {
                ChItemBar item_data = lst_chItemBar[i];
                if (item_data.equip_id <= 0 || item_data.ch_equip_id <= 0)
                {
                    continue;
                }

                ChItemStrong itemStrongInfo = chItemStrongDic[i];
                int need_silver = EquipUtils.GetZhBeiStrongNeedSilver(item_data.equip_id, itemStrongInfo.level);
                if (need_silver > own_silver)
                {
                    continue;
                }
                
                is_error = false;
                break;
            }
        }

        if (is_error)
        {
            BaseMM.notice.ShowTip(Lang.GetString("61464"), false, false);
            PluginMM.packageControl.ShowItemGet(89000002);
            return;
        }

        _equip_strong_ctrl.model.SendEquipBarStrong(_cur_sel_order_by, is_batch, is_strong_all);
        // Set after sending; OnEquipBarStrongBatch clears it when the reply arrives.
        _is_req_strong_batch = is_batch;
    }

    // 返回的字符串,如果1个数值返回,如果2个的话最小数值+"~"+最大的数值
    public static string FormatEffectValues(List<int> effect_values)
    {
        // A null list, or a count other than 1 or 2, is logged and gives an empty string. Two
        // values are put in order, so [30, 12] gives 12~30.
        if (effect_values == null)
        {
            Log.LogError("effect_values is null");
            return "";
        }

        string cal_fc_str = "";
        if (effect_values.Count == 1)
        {
            cal_fc_str = "" + effect_values[0];
        }
        else if (effect_values.Count == 2)
        {
            int min_value = effect_values[0] < effect_values[1] ? effect_values[0] : effect_values[1];
            int max_value = effect_values[0] > effect_values[1] ? effect_values[0] : effect_values[1];

            cal_fc_str = min_value + "~" + max_value;
        }
        else
        {
            Log.LogError("effect_values.Count is {0}", effect_values.Count);
        }
        return cal_fc_str;
    }

    /// <summary>
    /// Reads the first selected toggle in the list's ToggleGroup and its bound ChItemBar, then
    /// caches the slot and the EquipBase; with no selection, both are reset. Most methods call this
    /// before they use _cur_sel_order_by.
    /// </summary>
    int GetSelOrderBy()
    {
        UnityEngine.UI.Toggle firstSelected = _obj_zhbei_bar_items.GetComponent<UnityEngine.UI.ToggleGroup>().GetFirstSelected();
        if (firstSelected != null)
        {
            ChItemBar chItemBar = mygui_ext.GetData(firstSelected) as ChItemBar;
            _cur_sel_order_by = chItemBar.order_by;
            _cur_sel_equip_base = DB.EquipBaseMap[chItemBar.equip_id];
        }
        else
        {
            _cur_sel_order_by = 0;
            _cur_sel_equip_base = null;
        }
        return _cur_sel_order_by;
    }
}
