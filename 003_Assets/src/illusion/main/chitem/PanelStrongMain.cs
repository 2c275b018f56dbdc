/*
 * Main equipment strengthening panel with tabs. OnInitComp shows or hides tabs by feature-open
 * checks, and OnPreChange blocks switching to the shenbing tab until goddess 116 is owned.
 * OnChange sends the selected transform tab to its logic object through _tab2logics and passes the
 * stored sub-tab order. OnHide and ModifyFlags keep the red-dot flags in step: one for this panel
 * and one for the DuanZao right-menu entry.
 */
using System.Collections.Generic;
using System.Text;
using mygui2;
using UnityEngine;
using UnityEngine.UI;
using entity;
using UnityEngine.EventSystems;

class EquipStrongMainPanel : MPanelSelTab 
{
    MoneyBarLogic _moneybar;
    /// <summary>
    /// Built in OnInit from the logic fields' values at that moment, so assigning those fields
    /// later does not change the map.
    /// </summary>
    Dictionary<string, UiLogicSelTab> _tab2logics;

    EquipBarStrongLogic _strong_logic;
    EquipChaosLogic _chaos_logic;
    EquipBarJinglianLogic _jinglian_logic;
    EquipBetterTuijianLogic _tuijian_logic;

    ShenBingLogic _shenbing;
    ShenBingXiLianLogic _shenbing_xilian;

    YueQiStrongLogic _yueqi_strong;
    YueQiXilianLogic _yueqi_xilian;

    PkEquipUpLogic m_pklogic;

    EquipFuMoLogic m_fumologic;

    /// <summary>
    /// In OnChange, values of 0 or below become 1, and the value is then used as sel_sub_tab_name,
    /// so 0 gives "1".
    /// </summary>
    public int sel_chitem_bar_order_by;

    protected override void OnInit()
    {
        _tab2logics = new Dictionary<string, UiLogicSelTab> { { "tab_equip", _strong_logic }, { "tab_jinglian", _jinglian_logic }, { "tab_chaos", _chaos_logic } };
    }

    protected override void OnShow()
    {
        _moneybar.MoneyMask = MoneyMask.All;
        var goTab = FindChild("tabs");
        mygui_ext.SetActive(goTab, "tab_zhulingshi", false);
        mygui_ext.SetActive(goTab, "tab_fumo", false);
        UpdateUI();
        var tg = goTab.GetComponent<ToggleGroup>();
        Toggle toggle = tg.GetFirstSelected();
        // Scrolls the tab strip so the currently selected toggle is in view.
        FindChild<ScrollRect>("center/inner/scrollrect").MoveToTarget(toggle.gameObject);
    }

    protected override void OnChange(string id)
    {
        // Only the transform_tabs group is routed here; every other group change is ignored.
        if (id != "transform_tabs")
        {
            return;
        }

        if (sel_chitem_bar_order_by <= 0)
        {
            sel_chitem_bar_order_by = 1;
        }
        sel_sub_tab_name = sel_chitem_bar_order_by.ToString();

        Toggle t = (_cur_sender as ToggleGroup).GetFirstSelected();
        if (t.gameObject.name == "tab_equip")
        {
            _tab2logics["tab_equip"].SelSubTab(this);
        }
        else if (t.gameObject.name == "tab_jinglian")
        {
            _tab2logics["tab_jinglian"].SelSubTab(this);
        }
        else if (t.gameObject.name == "tab_chaos")
        {
            _tab2logics["tab_chaos"].SelSubTab(this);
        }
        else
        {
            // A selected tab outside the three mapped ones clears the sub-tab name instead of
            // calling a logic.
            sel_sub_tab_name = "";
        }
    }

    protected override void OnPreChange(string id)
    {
        // Only a switch to tab_shenbing is checked. It is canceled with tip 1061 when goddess 116
        // is missing, and the base handler is then skipped.
        bool deny = false;
        if (id == "transform_tabs")
        {
            var item = _cur_event_data.item;
            if (item != null)
            {
                deny = item.gameObject.name == "tab_shenbing";
            }
        }

        if (deny)
        {
            if (!PluginMM.goddess.model.HaveGoddess(116))
            {
                _cur_event_data.canceled = true;
                BaseMM.notice.ShowTip(Lang.GetString("1061"));
                return;
            }
        }

        base.OnPreChange(id);
    }

    protected override void OnHide()
    {
        var chaos_ctrl = PluginMM.equip_chaos_ctrl;
        // HasFlag is checked before the removal below, so a flag that is still present while a
        // chaos action is done becomes a persistent "already flagged" mark.
        if (chaos_ctrl.is_chaos_done_one && UILogic.HasFlag("equip_strong_main"))
        {
            chaos_ctrl.is_already_red_flaged = true;
        }

        if (chaos_ctrl.is_already_red_flaged)
        {
            UILogic.RemoveFlag("equip_strong_main");
        }
    }

    protected override void OnClick(string id)
    {
    }

    protected override void OnInitComp(string id)
    {
        string tab_key = "transform_tabs";
        if (id == tab_key)
        {
            SetActive(tab_key + "/" + "tab_chaos", PluginMM.equip_strong_ctrl.IsOpenJinglian());

            // Feature ids gate visibility: 22 for jinglian, 119 for transform_equip and 250 for
            // the one-step tab.
            SetFuncOpen(tab_key + "/" + "tab_jinglian", 22);

            SetFuncOpen(tab_key + "/" + "transform_equip", 119);

            //神兵
            SetActive("transform_tabs/tab_shenbing", PluginMM.shenbing.IsOpen());
            SetActive("slvl_tabs/tab_shenbing", PluginMM.shenbing.IsOpen());

            SetActive("transform_tabs/tab_yueqi", PluginMM.yue_qi.IsOpen());

            // Runs after the 119 check, so opening feature 250 hides transform_equip even when 119
            // made it visible.
            if (PluginMM.func_open.IsFuncOpen(250))
            {
                SetActive(tab_key + "/" + "transform_equip", false);
            }

            SetFuncOpen("onestep_tabs/tab_onestepEquipStrong", 250);

            SetActive("slvl_tabs/tab_yueqi", PluginMM.yue_qi.IsOpen());

            SetActive("onestep_tabs/tab_pk", PluginMM.equipBarControl.model.IsPkOpen());
        }

        // Base initialization runs after the tab visibility has been set.
        base.OnInitComp(id);
    }

    void UpdateUI()
    {
    }

    protected override void ModifyFlags(List<FlagInfo> list)
    {
        string guid = mainui.RightMenu.GetMenuItemGUID(mainui.RightMenuType.DuanZao);

        // A null or empty list removes the DuanZao red dot, and any entry adds it.
        if (list != null && list.Count > 0)
        {
            UILogic.AddFlag(guid, FlagType.RedDot, null);
        }
        else
        {
            UILogic.RemoveFlag(guid);
        }
    }

}
