/*
 * Drives the operations-activity UI: it turns data events from the activity, reward and red-flag
 * models into top-menu icons, red dots and panels. OnAppInit subscribes the handlers once. The
 * first base-data event starts a repeating task that rebuilds the top-menu open state from the
 * active menu list on each pass. Panels are created lazily and opened by group id through
 * ShowActPanelByGroupId, which SDK notifications and VIP-top events also call. The red-dot helpers
 * read the shared reward and red-flag models, and OnRestart closes most menu entries until the
 * next check reopens them.
 */
using entity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using mygui2;
using UnityEngine.EventSystems;

// OpeActivityControl control class
class OpeActivityControl : Control
{
    /// <summary>
    /// Must be assigned before OnAppInit runs, because OnAppInit subscribes to its
    /// OnReceiveYaozhuInfo event. Its yaozhu info and its id lookups are read throughout the class.
    /// </summary>
    public OpeActivityModel model;
    /// <summary>
    /// Raised by setHelpGuidOk only after the per-role flag has been saved, so listeners that call
    /// getHelpGuidStatus already see true.
    /// </summary>
    public event Action OnHelpGuidChange;
    /// <summary>
    /// Built in OnAppInit, but the event handlers and showActivityPanel still create it again if
    /// the field is null.
    /// </summary>
    OpeActivityPanel m_activityPanel;
    OpeActPanelVerUpNotice _act_panel_up_notice;
    OpeActPanelCallReturn _act_panel_call_return;
    OpeActPanelRotaryScore _act_panel_rotary_score;
    public OpeActPanelFULI m_fulipanel;
    RedFlagModel _redflag_mode;
    RewardSpecialModel _reward_special_model;
    VTopActPanel _vtop_panel_wing;
    VTopActPanel _vtop_panel_shenbing;
    LimitTimeExhPanel _limit_time_exh_panel1;
    LimitTimeExhPanel _limit_time_exh_panel2;
    OpeTopChargePanel topcharge_panel;
    OpeTopChargePanel topcost_panel;
    OpeTopChargeRewardPanel m_toprewardpanel;
    /// <summary>
    /// Runs the CheckOpeActShowTimer coroutine started by OpeActivityBaseGetEvent.
    /// </summary>
    Task _task;
    
    override public void OnAppInit()
    {
        _task = new Task(true);
        m_activityPanel = new OpeActivityPanel();
        _redflag_mode = PluginMM.redflag.model;
        _redflag_mode.RedFlagUpdateEvent += RedFlagUpdateEvent;
        PluginMM.ope_act_comm.model.ChUpLevOpeActOpenEvent += OnChUpLevOpeActOpenEvent;
        _act_panel_rotary_score = new OpeActPanelRotaryScore();
        // Each panel gets a fixed group id. The literal 1 given to the version-up notice matches
        // case 1 in ShowActPanelByGroupId and group 1 in CheckOpenMenuOpeAct.
        _act_panel_rotary_score.ope_act_group_id = OpeActivityDefs.GROUP_ID_ROTARY_JIFEN;
        m_activityPanel.ope_act_group_id = OpeActivityDefs.GROUP_ID_COMMON;
        _act_panel_up_notice = new OpeActPanelVerUpNotice();
        _act_panel_up_notice.ope_act_group_id = 1;
        _act_panel_call_return = new OpeActPanelCallReturn();
        _act_panel_call_return.ope_act_group_id = OpeActivityDefs.GROUP_ID_CALL_RETURN;
        m_fulipanel = new OpeActPanelFULI();
        m_fulipanel.ope_act_group_id = OpeActivityDefs.GROUP_ID_LIMIT_FULI;
        _reward_special_model = PluginMM.reward_special.model;
        _reward_special_model.MagicPeaFetchedEvent += MagicPeaFetchedEvent;
        PluginMM.ope_act_comm.model.OpeActivityBaseGetEvent += OpeActivityBaseGetEvent;
        PluginMM.ope_act_comm.model.HasNewVoucherBuyEvent += HasNewVoucherBuyEvent;
        PluginMM.ope_act_comm.model.HasNewUpdateNotceEvent += HasNewUpdateNotceEvent;
        PluginMM.ope_act_comm.model.HasNewVTopEvent += HasNewVTopEvent;
        _reward_special_model.RewardUpdateEvent += RewardUpdateEvent;
        // Throws if model is still null at this point; see the field comment.
        this.model.OnReceiveYaozhuInfo += HandleOnReceiveYaozhuInfo;
        // SDK pushes reach the same ShowNotifyPage path that CheckNotify uses when it polls.
        BaseMM.sdk.OnSdkNotify += ShowNotifyPage;
        _reward_special_model.MagicPeaUpdateEvent += MagicPeaUpdateEvent;
        PluginMM.ope_act_comm.model.ChOpeActivityUpEvent += ChOpeActivityUpEvent;
        PluginMM.ope_act_comm.model.OpeActPublishFinishEvent += OpeActPublishFinishEvent;
    }

    private void HandleOnReceiveYaozhuInfo()
    {
        // The menu at base id 37 has its is_fetch_finished flag driven by yaozhu data.
        // showActivityPanel(37) refuses to open while that flag is false. For example,
        // is_has_yaozhu = 2 gives false and the panel stays closed, while 0 gives true and the
        // panel opens.
        var widget = PluginMM.opeActivity.model.GetOpeInfo_bybaseid(37);
        // If either the menu or the yaozhu info is missing, the flag keeps its previous value.
        if(null == widget || null == model._yaozhu_info)
        {
            return;
        }

        bool is_not_have = model._yaozhu_info.is_has_yaozhu <= 0;
        widget.is_fetch_finished = is_not_have;
    }

    override public void OnRestart()
    {
        // Closes thirteen top-menu entries. The next CheckOpenMenuOpeAct pass reopens those whose
        // activities are still active.
        var mt = PluginMM.mainui.top_menu2;
        mt.SetLogicOpen(TopMenuType2.xjlb, false);
        mt.SetLogicOpen(TopMenuType2.xjlb2, false);
        mt.SetLogicOpen(TopMenuType2.xjlb3, false);
        mt.SetLogicOpen(TopMenuType2.xsdh1, false);
        mt.SetLogicOpen(TopMenuType2.xsdh2, false);
        mt.SetLogicOpen(TopMenuType2.lev_xjlb, false);
        mt.SetLogicOpen(TopMenuType2.tree, false);
        mt.SetLogicOpen(TopMenuType2.call_return, false);
        mt.SetLogicOpen(TopMenuType2.mysc, false);
        mt.SetLogicOpen(TopMenuType2.vtop_wing, false);
        mt.SetLogicOpen(TopMenuType2.vtop_shenbing, false);
        mt.SetLogicOpen(TopMenuType2.rotary_score, false);
        mt.SetLogicOpen(TopMenuType2.ver_up_notice, false);
    }

    public void ShowCostPanel()
    {
        // ShowCostPanel and ShowChargePanel share this one topcost_panel instance. Whichever ran
        // last decides its opeitemid and toplistid: 70/154 here, 69/153 in ShowChargePanel.
        if (topcost_panel == null)
        {
            topcost_panel = new OpeTopChargePanel();
        }
        // The ids are written after ShowPanel, so the panel only sees them on reads that happen
        // after this call returns.
        ShowPanel(ref topcost_panel,true);
        topcost_panel.opeitemid = 70;
        topcost_panel.toplistid = 154;
    }
    public void ShowChargePanel()
    {
        if (topcost_panel == null)
        {
            topcost_panel = new OpeTopChargePanel();
        }
        ShowPanel(ref topcost_panel, true);
        topcost_panel.opeitemid = 69;
        topcost_panel.toplistid = 153;
    }
    #region set help status
    public bool getHelpGuidStatus()
    {
        // The key is the fixed prefix plus the role's mr_gcid, so each role keeps its own
        // help-guide flag.
        return MyPlayerPrefs.GetBoolean("help_guid_opeact" + PluginMM.role.model.mr_gcid);
    }
    public void setHelpGuidOk()
    {
        MyPlayerPrefs.SetBoolean("help_guid_opeact" + PluginMM.role.model.mr_gcid, true);
        if (OnHelpGuidChange != null)
        {
            OnHelpGuidChange();
        }
    }
    #endregion
    
    void HasNewUpdateNotceEvent(OpeActivity update_notice_opeact)
    {
        if (m_activityPanel == null)
        {
            m_activityPanel = new OpeActivityPanel();
        }
        // Only a hidden panel is redirected. It preselects the page keyed "id_etime"; for example,
        // id 12 with etime 5000 gives "12_5000".
        if (!m_activityPanel.Visible)
        {
            OpeActivityPanel.SelectPageId = update_notice_opeact.id + "_" + update_notice_opeact.c__etime_sec;
            ShowPanel(ref m_activityPanel, true);
        }
        // The same string is stored as the remind version only if the panel is actually visible.
        // If ShowPanel did not make it visible, the red dot stays.
        string remin_version = update_notice_opeact.id + "_" + update_notice_opeact.c__etime_sec;
        if (m_activityPanel != null && m_activityPanel.Visible)
        {
            //隐藏红点
            MyPlayerPrefs.SetString("OpeActRemindVersion", remin_version);
        }
    }

    void HasNewVoucherBuyEvent(OpeActivity xianshi_gift_opeact)
    {
        
    }

    void HasNewVTopEvent(OpeActivity ope_act_base)
    {
        // Converts the activity id to its base id, then finds the menu entry for that base id. The
        // menu's group id decides which panel opens.
        int opeid = model.getopeBaseid(ope_act_base.id);
        var vtop_ope_info = model.GetOpeInfo_bybaseid(opeid);
        // No matching menu means nothing is opened and no remind version is stored.
        if (vtop_ope_info == null)
        {
            Log.LogError("打开新的VIP天榜 id = {0}", ope_act_base.id);

            return;
        }
        ShowActPanelByGroupId(vtop_ope_info.ope_gourp_id);
        // Unlike the update-notice path, this version string uses the start time, for example
        // "7_3000" for id 7 starting at 3000.
        string remin_version = ope_act_base.id + "_" + ope_act_base.c__stime_sec;
        MyPlayerPrefs.SetString("OpeActVTopGlobalRemindVersion", remin_version);
    }

    void OpeActivityBaseGetEvent()
    {
        // Starts the polling coroutine each time base activity data arrives.
        _task.Start(CheckOpeActShowTimer());
    }

    /// <summary>
    /// Never ends by itself. It yields 500, skips the pass while ope_act_base_data_uptime is still
    /// -1, and otherwise runs the menu check and yields another 1500. Once data is loaded, a full
    /// cycle yields 2000 in total.
    /// </summary>
    IEnumerator CheckOpeActShowTimer()
    {
        OpeActivityCommModel comm_model = PluginMM.ope_act_comm.model;
        while (true)
        {
            yield return 500;
            if (comm_model.ope_act_base_data_uptime == -1)
            {
                continue;
            }
            CheckOpenMenuOpeAct();
            yield return 1500;
        }
    }

    // 主界面开启功能判断 - 依赖于 OpeActivityBaseGetEvent
    void CheckOpenMenuOpeAct()
    {
        // Snapshots the current open state of fifteen top-menu entries and recomputes each one
        // from the active menus. SetLogicOpen is called only for entries whose state changed, so
        // unchanged icons are not touched on every pass.
        var mt = PluginMM.mainui.top_menu2;
        OpeActivityCommControl occc = PluginMM.ope_act_comm;

        bool old_vtop_shenbing = mt.IsLogicOpen(TopMenuType2.vtop_shenbing);
        bool old_vtop_wing = mt.IsLogicOpen(TopMenuType2.vtop_wing);
        bool old_ver_up_notice = mt.IsLogicOpen(TopMenuType2.ver_up_notice);
        bool old_call_return = mt.IsLogicOpen(TopMenuType2.call_return);
        bool old_xjlb = mt.IsLogicOpen(TopMenuType2.xjlb);
        bool old_xjlb2 = mt.IsLogicOpen(TopMenuType2.xjlb2);
        bool old_xjlb3 = mt.IsLogicOpen(TopMenuType2.xjlb3);
        bool old_lev_xjlb = mt.IsLogicOpen(TopMenuType2.lev_xjlb);
        bool old_mysc = mt.IsLogicOpen(TopMenuType2.mysc);
        bool old_xsdh1 = mt.IsLogicOpen(TopMenuType2.xsdh1);
        bool old_xsdh2 = mt.IsLogicOpen(TopMenuType2.xsdh2);
        bool old_tree = mt.IsLogicOpen(TopMenuType2.tree);
        bool old_rotary_score = mt.IsLogicOpen(TopMenuType2.rotary_score);
        bool old_vtop_charge = mt.IsLogicOpen(TopMenuType2.vtop_charge);
        bool old_vtop_cost = mt.IsLogicOpen(TopMenuType2.vtop_cost);

        bool new_vtop_shenbing = false;
        bool new_vtop_wing = false;
        bool new_ver_up_notice = false;
        bool new_xjlb = false;
        bool new_xjlb2 = false;
        bool new_xjlb3 = false;
        bool new_lev_xjlb = false;
        bool new_call_return = false;
        bool new_mysc = false;
        bool new_xsdh1 = false;
        bool new_xsdh2 = false;
        bool new_tree = false;
        bool new_rotary_score = false;
        bool new_vtop_charge = false;
        bool new_vtop_cost = false;

        // Server time, in the same seconds unit as the menu stime and etime it is compared with.
        int cur_time = TimeUtils.GetServerTimeSec();
        List<OpeActivityMenu> menus = PluginMM.ope_act_comm.model.ope_act_menus;
        foreach (OpeActivityMenu item in menus)
        {
            // Both window ends are inclusive. With stime 100 and etime 200, times 100 and 200
            // count and 201 is skipped. Menus with a group id of 0 or below are always skipped.
            if (item.ope_gourp_id <= 0 || cur_time > item.etime || cur_time < item.stime)
            {
                continue;
            }

            // True when IsVEndAndUnFetchVoucherAct says the item should stay visible.
            bool is_enjoin;
            if (item.ope_gourp_id == 3)
            {
                new_vtop_shenbing = true;
            }
            else if (item.ope_gourp_id == 2)
            {
                new_vtop_wing = true;
            }
            else if (item.ope_gourp_id == 1)
            {
                new_ver_up_notice = true;
            }
            else if (item.ope_gourp_id == OpeActivityDefs.GROUP_ID_CALL_RETURN)
            {
                new_call_return = true;
            }
            else if (item.ope_gourp_id == 51)
            {
                new_xsdh1 = true;
                // Exhibition groups 51 and 52 record their item id on every pass while active,
                // with no visibility test.
                occc.SetOpeActivityItemId(TopMenuType2.xsdh1, item.one_act_item_id);
            }
            else if (item.ope_gourp_id == 52)
            {
                new_xsdh2 = true;
                occc.SetOpeActivityItemId(TopMenuType2.xsdh2, item.one_act_item_id);
            }
            else if (item.ope_gourp_id == 5)
            {
                // The item id is written only when it differs. The visibility flag is assigned
                // rather than OR-ed, so if several group-5 menus are active the last one in the
                // list decides.
                if (occc.GetOpeActivityItemId(TopMenuType2.lev_xjlb) != item.one_act_item_id)
                {
                    occc.SetOpeActivityItemId(TopMenuType2.lev_xjlb, item.one_act_item_id);
                }
                new_lev_xjlb = !IsVEndAndUnFetchVoucherAct(item.one_act_item_id, cur_time);
            }
            else if (item.ope_gourp_id == 9)
            {
                // Groups 9, 8 and 4 OR their flags: any one item that can still be joined opens
                // the entry. Each item id is passed on together with its is_enjoin state, even
                // when that state is false.
                is_enjoin = !IsVEndAndUnFetchVoucherAct(item.one_act_item_id, cur_time);
                if (is_enjoin)
                {
                    new_xjlb3 = true;
                }
                occc.SetLimitGiftOpeActivityItemId(TopMenuType2.xjlb3, item.one_act_item_id, is_enjoin);
            }
            else if (item.ope_gourp_id == 8)
            {
                is_enjoin = !IsVEndAndUnFetchVoucherAct(item.one_act_item_id, cur_time);
                if (is_enjoin)
                {
                    new_xjlb2 = true;
                }
                occc.SetLimitGiftOpeActivityItemId(TopMenuType2.xjlb2, item.one_act_item_id, is_enjoin);
            }
            else if (item.ope_gourp_id == 4)
            {
                is_enjoin = !IsVEndAndUnFetchVoucherAct(item.one_act_item_id, cur_time);
                if (is_enjoin)
                {
                    new_xjlb = true;
                }
                occc.SetLimitGiftOpeActivityItemId(TopMenuType2.xjlb, item.one_act_item_id, is_enjoin);
            }
            else if (item.ope_gourp_id == 10)
            {
                // Same pattern as group 5: the last active group-10 menu decides mysc.
                if (occc.GetOpeActivityItemId(TopMenuType2.mysc) != item.one_act_item_id)
                {
                    occc.SetOpeActivityItemId(TopMenuType2.mysc, item.one_act_item_id);
                }
                new_mysc = !IsVEndAndUnFetchVoucherAct(item.one_act_item_id, cur_time);
            }
            else if (item.ope_gourp_id == 11)
            {
                // The tree entry depends on the wish-tree control's own check, not just on the
                // time window.
                new_tree = PluginMM.wish_tree.IsNeedShowWishTree();
            }
            else if (item.ope_gourp_id == OpeActivityDefs.GROUP_ID_ROTARY_JIFEN && item.id < 6000000)
            {
                new_rotary_score = true;
                occc.SetOpeActivityItemId(TopMenuType2.rotary_score, item.one_act_item_id);
            }
            else if (item.ope_gourp_id == 13)
            {
                new_vtop_charge = true;
            }
            else if (item.ope_gourp_id == 14)
            {
                new_vtop_cost = true;
            }
        }

        if (new_vtop_shenbing != old_vtop_shenbing)
        {
            mt.SetLogicOpen(TopMenuType2.vtop_shenbing, new_vtop_shenbing);
        }
        if (new_ver_up_notice != old_ver_up_notice)
        {
            mt.SetLogicOpen(TopMenuType2.ver_up_notice, new_ver_up_notice);
        }
        if (new_call_return != old_call_return)
        {
            mt.SetLogicOpen(TopMenuType2.call_return, new_call_return);
        }
        // A change to the wing entry also refreshes the VIP-top icon; the other entries only
        // toggle.
        if (new_vtop_wing != old_vtop_wing)
        {
            mt.SetLogicOpen(TopMenuType2.vtop_wing, new_vtop_wing);
            mt.UpdateVTopIcon();
        }
        if (new_lev_xjlb != old_lev_xjlb)
        {
            mt.SetLogicOpen(TopMenuType2.lev_xjlb, new_lev_xjlb);
        }
        if (new_xjlb != old_xjlb)
        {
            mt.SetLogicOpen(TopMenuType2.xjlb, new_xjlb);
        }
        if (new_xjlb2 != old_xjlb2)
        {
            mt.SetLogicOpen(TopMenuType2.xjlb2, new_xjlb2);
        }
        if (new_xjlb3 != old_xjlb3)
        {
            mt.SetLogicOpen(TopMenuType2.xjlb3, new_xjlb3);
        }
        if (new_mysc != old_mysc)
        {
            mt.SetLogicOpen(TopMenuType2.mysc, new_mysc);
        }
        if (new_xsdh1 != old_xsdh1)
        {
            mt.SetLogicOpen(TopMenuType2.xsdh1, new_xsdh1);
        }
        if (new_xsdh2 != old_xsdh2)
        {
            mt.SetLogicOpen(TopMenuType2.xsdh2, new_xsdh2);
        }
        if (new_tree != old_tree)
        {
            mt.SetLogicOpen(TopMenuType2.tree, new_tree);
        }
        if (new_vtop_cost != old_vtop_cost)
        {
            mt.SetLogicOpen(TopMenuType2.vtop_cost, new_vtop_cost);
        }
        if (new_vtop_charge != old_vtop_charge)
        {
            mt.SetLogicOpen(TopMenuType2.vtop_charge, new_vtop_charge);
        }
        if (new_rotary_score != old_rotary_score)
        {
            mt.SetLogicOpen(TopMenuType2.rotary_score, new_rotary_score);
        }
    }
    

    public void showActivityPanel(int opetypeid = 0)
    {
        OpeActivityMenu opeinfo;
        bool fetch_finished;
        // With opetypeid 0 the panel opens on whatever page it already has selected.
        if (opetypeid != 0)
        {
            opeinfo = PluginMM.opeActivity.model.GetOpeInfo_bybaseid(opetypeid);
            // A missing menu is treated as finished. The method then skips the page selection
            // below and still shows the panel.
            fetch_finished = opeinfo == null ? true : opeinfo.is_fetch_finished;
            // Waits for the menu's data; for base id 37 this flag is set by
            // HandleOnReceiveYaozhuInfo.
            if (!fetch_finished)
            {
                Log.LogInfo("ActivityPanel 等待请求数据返回 id = {0}, ope_gourp_id = {1}", opetypeid, opeinfo.id);
                return;
            }
            if (opeinfo != null && opetypeid != 0)
            {
                if (m_activityPanel == null)
                {
                    m_activityPanel = new OpeActivityPanel();
                }
                // The page key is PRE_STRING followed by the menu id. It is a static field, so it
                // must be set before ShowPanel.
                OpeActivityPanel.SelectPageId = OpeActivityPanel.PRE_STRING + opeinfo.id;
            }
        }
        ShowPanel(ref m_activityPanel, true);
    }

    public void ShowActPanelByGroupId(int group_id, int opetypeid = 0)
    {
        // The common group goes through showActivityPanel so that the fetch-finished check and
        // page selection apply.
        if (group_id == OpeActivityDefs.GROUP_ID_COMMON)
        {
            showActivityPanel(opetypeid);
            return;
        }
        // Looked up before the switch and handed as is, possibly null, to the VIP-top and
        // exhibition panels as their current menu.
        OpeActivityMenu item = PluginMM.ope_act_comm.model.GetOpeActMenuByGroupId(group_id);
        switch (group_id)
        {
            case 1:
                ShowPanel(ref _act_panel_up_notice, true);
            break;
            case OpeActivityDefs.GROUP_ID_CALL_RETURN:
                ShowPanel(ref _act_panel_call_return, true);
            break;
            case OpeActivityDefs.GROUP_ID_ROTARY_JIFEN:
                ShowPanel(ref _act_panel_rotary_score, true);
                break;
            case 2:
                // VIP-top panels are constructed with their group id only once. After that only
                // cur_opeinfo is refreshed.
                if (null == _vtop_panel_wing)
                {
                    _vtop_panel_wing = new VTopActPanel(group_id);
                }
                _vtop_panel_wing.ope_vtop_logic.cur_opeinfo = item;
                ShowPanel(ref _vtop_panel_wing, true);
            break;
            //神兵套
            case 3:
                if (null == _vtop_panel_shenbing)
                {
                    _vtop_panel_shenbing = new VTopActPanel(group_id);
                }
                _vtop_panel_shenbing.ope_vtop_logic.cur_opeinfo = item;
                ShowPanel(ref _vtop_panel_shenbing, true);
            break;
            case 4:
                // The limited gift groups 4, 8 and 9 open one static gift panel keyed by the menu
                // type; no panel field is kept here.
                LimitedChargeGiftPanel.ShowGiftPanel(TopMenuType2.xjlb);
                break;
            case 8:
                LimitedChargeGiftPanel.ShowGiftPanel(TopMenuType2.xjlb2);
                break;
            case 9:
                LimitedChargeGiftPanel.ShowGiftPanel(TopMenuType2.xjlb3);
                break;
            case 51:
                 if(null == _limit_time_exh_panel1)
                 {
                    _limit_time_exh_panel1 = new LimitTimeExhPanel(group_id);
                 }
                // The exhibition panels keep the menu item in two places, their logic object and
                // the panel itself, and both are set each time.
                _limit_time_exh_panel1.ope_act_comm_logic.cur_opeinfo = item;
                _limit_time_exh_panel1.cur_opeinfo = item;
                 ShowPanel(ref _limit_time_exh_panel1, true);
            break;
            case 52:
                if(null == _limit_time_exh_panel2)
                {
                    _limit_time_exh_panel2 = new LimitTimeExhPanel(group_id);
                }
                _limit_time_exh_panel2.ope_act_comm_logic.cur_opeinfo = item;
                _limit_time_exh_panel2.cur_opeinfo = item;
                ShowPanel(ref _limit_time_exh_panel2, true);
                break;
            case OpeActivityDefs.GROUP_ID_LIMIT_FULI:
               ShowPanel(ref m_fulipanel, true);
            break;
            // Unknown group ids open nothing.
            default:
            break;
        }
    }

    /// <summary>
    /// A red-flag update recomputes all four dots, while reward updates skip the magic-pea dot and
    /// the pea events recompute only that one.
    /// </summary>
    private void RedFlagUpdateEvent()
    {
        AddDelInviteCodeRedFlag();
        AddDelMothCardRedFlag();
        AddDelFundRedFlag();
        AddDelMagicPeaRedFlag();
    }

    void MagicPeaUpdateEvent()
    {
        AddDelMagicPeaRedFlag();
    }
    void MagicPeaFetchedEvent(int _1, int _2)
    {
        AddDelMagicPeaRedFlag();
    }

    void RewardUpdateEvent()
    {
        AddDelInviteCodeRedFlag();
        AddDelMothCardRedFlag();
        AddDelFundRedFlag();
    }

    /// <summary>
    /// Each red-dot helper follows one pattern. If the feature is closed, the dot is removed. If
    /// reward data for the key has not arrived, the server red-flag entry decides. Otherwise the
    /// reward model's fetchable check decides.
    /// </summary>
    private void AddDelInviteCodeRedFlag()
    {
        bool is_need_show_red = false;
        if(PluginMM.func_open.IsFuncOpen(91))
        {
            if(!_reward_special_model.RewardsDic.ContainsKey(5))
            {
                //红点有
                if(_redflag_mode.redflags_dic.ContainsKey(1) && _redflag_mode.redflags_dic[1])
                {
                    is_need_show_red = true;
                }
            }
            else if(_reward_special_model.isHasEnFetchReward(5))
            {
                is_need_show_red = true;
            }

            // Only while feature 91 is open, the menu and left-tab flags for getopeid(3) are
            // updated too. When it closes they keep their last value.
            PluginMM.ope_act_comm.model.SetMenuRedFlag(model.getopeid(3), is_need_show_red);
            OpeActivityPanel.AddLeftFlags(model.getopeid(3), is_need_show_red);
        }

        if(!is_need_show_red)
        {
            UILogic.RemoveFlag("INVITE_CODE");
        }
        else
        {
            // All four helpers place their dot at the same -14, -19 offset.
            UILogic.AddFlag("INVITE_CODE", mygui2.FlagType.RedDot, null, false, -14f, -19f);
        }
    }

    private void AddDelMothCardRedFlag()
    {
        bool is_show = false;
        if(PluginMM.func_open.IsFuncOpen(86))
        {
            // Only key 1 is tested for presence, but once it is present, fetchable rewards under
            // either key 1 or key 2 show the dot. Before that, red flag 2 or red flag 3 shows it.
            if(!_reward_special_model.RewardsDic.ContainsKey(1))
            {
                //红点有
                if(_redflag_mode.redflags_dic.ContainsKey(2) && _redflag_mode.redflags_dic[2])
                {
                    is_show = true;
                }
                else if(_redflag_mode.redflags_dic.ContainsKey(3) && _redflag_mode.redflags_dic[3])
                {
                    is_show = true;
                }
            }
            else if(_reward_special_model.isHasEnFetchReward(1) || _reward_special_model.isHasEnFetchReward(2))
            {
                is_show = true;
            }
        }

        if(is_show)
        {
            UILogic.AddFlag("WELFARE", mygui2.FlagType.RedDot, null, false, -14f, -19f);
        }
        else
        {
            UILogic.RemoveFlag("WELFARE");
        }
    }

    private void AddDelFundRedFlag()
    {
        bool is_show = false;
        if(PluginMM.func_open.IsFuncOpen(87))
        {
            // Fund uses reward key 3 and red-flag key 4.
            if(!_reward_special_model.RewardsDic.ContainsKey(3))
            {
                 //红点有
                if(_redflag_mode.redflags_dic.ContainsKey(4) && _redflag_mode.redflags_dic[4])
                {
                    is_show = true;
                }
            }
            else if(_reward_special_model.isHasEnFetchReward(3))
            {
                is_show = true;
            }
        }

        if(is_show)
        {
            UILogic.AddFlag("FUND_GATE", mygui2.FlagType.RedDot, null, false, -14f, -19f);
        }
        else
        {
            UILogic.RemoveFlag("FUND_GATE");
        }
    }

    private void AddDelMagicPeaRedFlag()
    {
        bool is_show = false;
        if(PluginMM.func_open.IsFuncOpen(180))
        {
            // Magic pea checks a received-data flag instead of a dictionary key, and falls back to
            // red-flag key 11.
            if(!_reward_special_model.is_recv_magic_pea_data)
            {
                 //红点有
                if(_redflag_mode.redflags_dic.ContainsKey(11) && _redflag_mode.redflags_dic[11])
                {
                    is_show = true;
                }
            }
            else if(PluginMM.reward_special.IsEnFetchMagicPea())
            {
                is_show = true;
            }
        }

        if(is_show)
        {
            UILogic.AddFlag("WELFARE_PEA", mygui2.FlagType.RedDot, null, false, -14f, -19f);
        }
        else
        {
            UILogic.RemoveFlag("WELFARE_PEA");
        }
    }

    void ChOpeActivityUpEvent()
    {
    }

    void OpeActPublishFinishEvent()
    {
    }

    public bool HasCashGiftUnFetch(TopMenuType2 type)
    {
        OpeActivityCommControl occc = PluginMM.ope_act_comm;
        // Stops at the first stored item with join times above 0. An empty list returns false.
        System.Collections.Generic.List<int> baseids = PluginMM.ope_act_comm.GetLimitGiftOpeActivityItemId(type);
        int enJoinTimes;
        for(int i = 0; i < baseids.Count; i++)
        {
            OpeActivityItem itembase = occc.model.GetOpeActItemById(baseids[i]);
            enJoinTimes = occc.GetEnJoinTimes(itembase.id);
            if(enJoinTimes > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true when the item should be hidden; CheckOpenMenuOpeAct shows an entry only when
    /// this is false. An id with no base item counts as hidden.
    /// </summary>
    public bool IsVEndAndUnFetchVoucherAct(int act_item_id, int now_time)
    {
        OpeActivityItem base_item = null;
        PackOpeActivity.ChOpeActivityItem item;

        PluginMM.ope_act_comm.model.ope_act_item_bases_dic.TryGetValue(act_item_id, out base_item);
        if(null == base_item)
        {   
            return true;
        }

        // While the voucher period runs, the result is true only if the player has a record for
        // this item with join_times above 0. No record, or 0 joins, returns false.
        if(base_item.c__voucher_etime > now_time)
        {
            Dictionary<int, PackOpeActivity.ChOpeActivityItem> act_items = PluginMM.ope_act_comm.model.ch_act_items_dic;
            if(!act_items.ContainsKey(act_item_id))
            {
                return false;
            }

            item = act_items[act_item_id];
            if(item.join_times <= 0)
            {
                return false;
            }

            return true;
        }

        // After the voucher end, the item is hidden when no join times remain. For example,
        // voucher_etime 100 at now 150 with 0 remaining returns true, and with 2 remaining returns
        // false.
        if(PluginMM.ope_act_comm.GetEnJoinTimes(act_item_id) <= 0)
        {
            return true;
        }

        return false;
    }

    public entity.OpeActivityItem GetEnJoinActItemByMenuType(TopMenuType2 menu_type)
    {
        int act_item_id = PluginMM.ope_act_comm.GetOpeActivityItemId(menu_type);
        bool is_has_vouchper = IsVEndAndUnFetchVoucherAct(act_item_id, TimeUtils.GetServerTimeSec());
        OpeActivityItem item = null;
        // The indexer in the else branch cannot miss. A false result from
        // IsVEndAndUnFetchVoucherAct means TryGetValue found the id.
        if(is_has_vouchper || act_item_id <= 0)
        {
            item = null;
        }
        else
        {
            item = PluginMM.ope_act_comm.model.ope_act_item_bases_dic[act_item_id];
        }
        return item;
    }

    public bool HasRewardUnFetch(TopMenuType2 menu_type)
    {
        OpeActivityItem itemtype = GetEnJoinActItemByMenuType(menu_type);
        int times = 0;
        bool b = false;
        // True only for a visible item that still has join times above 0; otherwise false.
        if(itemtype != null)
        {
            times = PluginMM.ope_act_comm.GetEnJoinTimes(itemtype.id);
            if(times <= 0)
            {
                b = false;
            }
            else
            {
                b = true;
            }
        }
        
        return b;
    }

    void OnChUpLevOpeActOpenEvent(int level)
    {
        // Re-runs the menu check at once instead of waiting for the next timer pass, then shows
        // the level gift panel.
        CheckOpenMenuOpeAct();
        LimitedLevelChargePanel.ShowGiftPanel();
    }

    public void showChargeRewardPanel(int sortid)
    {
        if(m_toprewardpanel ==null)
        {
            m_toprewardpanel = new OpeTopChargeRewardPanel();
        }
        // Here the list id is set before the panel is shown.
        m_toprewardpanel.toplistid = sortid;
        ShowPanel(ref m_toprewardpanel,true);
    }

    #region 获取公告
    public void CheckNotify()
    {
        // Polling happens only on Europe builds whose vercode is above the threshold; all others
        // return.
        if (BuilderConfig.vercode <= 1568256386 || !BaseApp.IsEurope)
        {
            return;
        }
        string noticecontentstr = App.sdk.CallSDKFuncString("get_message");
        Debug.Log("CheckNotify result:" + noticecontentstr);
        // A non-empty reply must hold at least three ';'-separated parts (batch id, event, extra).
        // Fewer parts throw IndexOutOfRangeException.
        if (noticecontentstr != "")
        {
            string[] noticecontentsarr = noticecontentstr.Split(';');
            string batchidstr = noticecontentsarr[0];
            string appeventstr = noticecontentsarr[1];
            string extstr = noticecontentsarr[2];
            ShowNotifyPage(batchidstr, appeventstr, extstr);
        }
    }

    public void ShowNotifyPage(string batchid, string appevent, string ext)
    {
        int opeid;
        bool pagestate;
        UnityEngine.Debug.Log(string.Format("ShowNotifyPage batchid:{0};appevent:{1};ext:{2}", batchid, appevent, ext));
        // Any other event is ignored, except DelayShowNotify, which dismisses its batch first.
        if(appevent != "ShowNotify")
        {
            if(appevent == "DelayShowNotify")
            {
                App.sdk.CallSDKFunc("dismiss_message", batchid);
            }
            return;
        }
        // The extra field carries the activity id. The message is dismissed only if that activity
        // is open; otherwise it is left in place.
        opeid = ConvertUtils.ToInt(ext);
        pagestate = IsOpeOpen(opeid);
        if(pagestate == false)
        {
            return;
        }

        OpeActivityMenu jumpitem = PluginMM.opeActivity.model.GetOpeInfo_byid(opeid);
        UnityEngine.Debug.Log(string.Format("ShowActPanelByGroupId gourpid={0} panelid={1}", jumpitem.ope_gourp_id, jumpitem.panel_type_id));
        // The group id chooses the panel and the base id preselects the page when the group is
        // common. Both dismiss calls follow only after the panel has opened.
        PluginMM.opeActivity.ShowActPanelByGroupId(jumpitem.ope_gourp_id, PluginMM.opeActivity.model.getopeBaseid(opeid));
        App.sdk.CallSDKFunc("dismiss_message", batchid);
        App.sdk.CallSDKFunc("delay_dismiss_message", batchid);
    }
    #endregion

    public bool IsOpeOpen(int opeid)
    {
        // An id of 0 is rejected before any lookup.
        if(0 == opeid)
        {
            Log.LogError("获取活动为空 id {0}", opeid);
            return false;
        }
        int svrTime = TimeUtils.GetServerTimeSec();
        OpeActivityMenu openfo = PluginMM.opeActivity.model.GetOpeInfo_byid(opeid);
        if(null == openfo)
        {
            Log.LogError("获取活动为空 04", opeid);
            return false;
        }
        if(!PluginMM.ope_act_comm.model.ope_act_bases_dic.ContainsKey(opeid))
        {
            return false;
        }
        entity.OpeActivity opemenu = PluginMM.ope_act_comm.model.ope_act_bases_dic[opeid];

        // Both ends are exclusive, unlike the inclusive window in CheckOpenMenuOpeAct. With stime
        // 100 and etime 200, only times 101 through 199 return true.
        if(svrTime <= opemenu.c__stime_sec || svrTime >= opemenu.c__etime_sec)
        {
            Log.LogError("获取活动时间不在范围内 id {0} stime {1} etime {2} svrtime {3}", opeid, opemenu.c__stime_sec, opemenu.c__etime_sec, svrTime);
            return false;
        }
        return true;
    }
}
