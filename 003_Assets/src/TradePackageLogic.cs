/*
 * Shows the player's trade package in the trade UI and keeps it in step with the trade model.
 * OnInit subscribes to the model's package-update and consignment events, and OnTerm removes those
 * same handlers, so the two must stay paired. Showing the panel asks the server for the package
 * when the equipment dictionary is empty or the last update is stale, then redraws at once from
 * whatever the model already holds. UpdateUI fills a list with one bar per package entry through
 * SetEquipBarData, which attaches each record to its bar so OnClick can read it back and pass
 * button presses to the controller or model.
 */
using System;
using System.Collections.Generic;

using entity;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
internal  class TradePackageLogic:UILogic
{
    TradeControl _trade_ctrl;
    protected override void OnInit()
    {

        _trade_ctrl.model.TradePackageUpdateEvent += TradePackageUpdateEvent;
        _trade_ctrl.model.JishouOKEvent += JishouOKEvent;
    }

    protected override void OnTerm()
    {
        _trade_ctrl.model.TradePackageUpdateEvent -= TradePackageUpdateEvent;
        _trade_ctrl.model.JishouOKEvent -= JishouOKEvent;
    }

    protected override void OnShow()
    {
        // Refresh rule: 8*60*1000 = 480000 ms, so after an update at server time 1,000,000 ms a
        // new request is sent once the clock passes 1,480,000 ms; an empty dictionary forces a
        // request whatever the time.
        if(_trade_ctrl.model.TradeMallEquipDic.Count == 0
            || _trade_ctrl.model.trade_package_up_last_time + 8*60 * 1000 < TimeUtils.GetServerTimeMs()) // 8分钟
        {
            _trade_ctrl.model.SendGetMyPackage();
        }
        // Draws right away from cached data; any later model update redraws again through
        // TradePackageUpdateEvent.
        UpdateUI();

    }

    protected override void OnHide()
    {
    }

    protected override void OnClick(string id)
    {
        var sender = _cur_sender;

        var click_id = id;

        // Ids beginning with "tips" read the record from the clicked object itself; every other id
        // reads it from the sender's parent, the bar that SetEquipBarData attached the record to.
        if (click_id.IndexOf("tips") == 0){
            var bar_data = mygui_ext.GetData(sender) as CharacterTradePackage;
            EquipTipsPanel.Show(bar_data.equip_id ,bar_data);
        }
        else
        {
            var parent_node = sender.transform.parent;

            var parent_data = mygui_ext.GetData(parent_node.gameObject);
            var bar_data = parent_data as CharacterTradePackage;

            // This branch opens the selection panel and does not use bar_data.
            if(click_id == "寄售选择"){
                _trade_ctrl.ShowTradeJishouSelPanel();
            }
            else if(click_id == "btn_cancel"){
                _trade_ctrl.model.SendJishouDown(bar_data.unique_key);
            }
            else if(click_id == "寄售"){   //  复杂的流程放到新panel
                 _trade_ctrl.ShowTradeJishouPanel(bar_data);
            }
            else if(click_id == "取回"){
                _trade_ctrl.model.SendQuhui(bar_data.unique_key);
            }
        }
    }

    protected override void OnPreChange(string id)
    {
    }

    protected override void OnChange(string id)
    {
    }

    void TradePackageUpdateEvent()
    {
        UpdateUI();
    }

    /// <summary>
    /// 寄售成功
    /// </summary>
    void JishouOKEvent()
    {

    }

    void UpdateUI()
    {
        // Skips the work while hidden; OnShow calls this again, so updates that arrive off-screen
        // still get drawn.
        if(!base.Visible)
            return;

        var panel = base.FindChild("中间_背包", false, true);
        var node_jishou = mygui_ext.FindChild(panel, "已寄售", false, true);

        var packageDict = _trade_ctrl.model.TradePackageList;
        var has_package = packageDict.Count != 0;

        // Only one of the two nodes is active at a time, chosen by whether the package list has
        // entries.
        mygui_ext.FindChild(panel, "没有寄售", false, true).SetActive(!has_package);
        node_jishou.SetActive(has_package);

        if(has_package)
        {
            var list = mygui_ext.FindChild<List>(node_jishou, "装备列表", false, true);
            list.UpdateItems(packageDict, SetEquipBarData);
        }

        var node_num = mygui_ext.FindChild(panel, "寄售数量", false, true);
        // The counter shows the entry count over a fixed 8, for example "3/8" for three entries.
        // It is written even when the list is empty.
        mygui_ext.SetText(mygui_ext.FindChild(node_num, "text_num", false, true), string.Concat(packageDict.Count, "/", 8));
    }


    /// <summary>
    /// Binds one package record to a bar. It attaches the record for OnClick, fills the equipment
    /// box, title and intro from DB.EquipBaseMap, then chooses which buttons to show from the sale
    /// state.
    /// </summary>
    void SetEquipBarData(GameObject go_bar, CharacterTradePackage bar_data)
    {
        mygui_ext.SetData(go_bar, bar_data);

        var equipBarNode = mygui_ext.FindChild(go_bar, "装备条", false, true);
        equip_ext.SetEquipBoxNoTips(equipBarNode,bar_data.equip_id, bar_data.sale_num,0,2, true);

        var equip_base = DB.EquipBaseMap[bar_data.equip_id];
        equip_ext.SetEquipTitle(mygui_ext.FindChild(go_bar, "equip_title", false, true), equip_base);

        var equip_desc = mygui_ext.FindChild(go_bar, "equip_desc", false, true);
        mygui_ext.SetText(equip_desc, equip_base.intro);

        var text_equip_lab = mygui_ext.FindChild(go_bar, "text_equip_lab", false, true);
        {

            // Server milliseconds are divided by 1000 so they compare with sale_expire in seconds.
            // With sale_expire 1000 and a current time of 400, the bar shows 600 seconds
            // remaining; at or after expiry the entry is treated as not on sale.
            var time_sec =  (int)( TimeUtils.GetServerTimeMs()/1000);
            var has = bar_data.sale_expire > time_sec;
            if (has)
            {
                var calc_time = bar_data.sale_expire - time_sec;
                var time_str = TimeUtils.Format_Time_By_Seconds(calc_time, true);
                var num_describe = string.Concat("市场价格:", bar_data.sale_gold, "金币，剩余时长:", time_str);

                mygui_ext.SetTextAndActive(text_equip_lab, num_describe);

                mygui_ext.FindChild(go_bar, "寄售", false, true).SetActive(false);
                mygui_ext.FindChild(go_bar, "取回", false, true).SetActive(false);
                mygui_ext.FindChild(go_bar, "btn_cancel", false, true).SetActive(true);
                // btn_qh is shown only during an active sale and only when has_sale_pass is set.
                mygui_ext.SetActiveIfNeed(mygui_ext.FindChild(go_bar, "btn_qh", false, true), bar_data.has_sale_pass);
            }
            else
            {
                text_equip_lab.SetActive(false);

                mygui_ext.FindChild(go_bar, "寄售", false, true).SetActive(true);
                mygui_ext.FindChild(go_bar, "取回", false, true).SetActive(true);
                mygui_ext.FindChild(go_bar, "btn_cancel", false, true).SetActive(false);
                mygui_ext.SetActiveIfNeed(mygui_ext.FindChild(go_bar, "btn_qh", false, true), false);
            }
        }

    }



}
