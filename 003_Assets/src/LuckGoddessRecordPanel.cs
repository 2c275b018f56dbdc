/*
 * Lists the results of past rounds. OnInit asks the luckGoddess model to fetch records and caches
 * the List widget. OnShow sorts the model's recordList by descending bout_id and fills one row per
 * entry with the round id, the winner's nick and that round's equip reward. OnHide sets recordList
 * to null, so a later show lists nothing until the model's recordList is filled again.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using mygui2;
using UnityEngine.UI;
using PackLuckGoddess;

public class LuckGoddessRecordPanel : MyPanel2
{
    List m_rewardList;
    protected override void OnInit()
    {
        PluginMM.luckGoddess.model.SendGetRecord();
        m_rewardList = FindChild( JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232626)).GetComponent<List>();
    }
    protected override void OnShow()
    {
        updateview();
    }
    int sortitem(RewardedInfo itema, RewardedInfo itemb)
    {
        // Comparator for List.Sort: it returns b minus a, so higher bout_id comes first. For
        // example, with a=5 and b=3 it returns -2, which puts 5 before 3.
        return itemb.bout_id- itema.bout_id;
    }
    void updateview()
    {
        if (Visible)
        {
            var model = PluginMM.luckGoddess.model;
            // Old rows are cleared first, so showing the panel again does not stack a second copy
            // of the list.
            m_rewardList.RemoveAllItems();
            if (model.recordList != null)
            {
                // Sorts the model's own list in place, so other readers of recordList also see the
                // new order.
                model.recordList.Sort(sortitem);
                m_rewardList.UpdateItems(model.recordList, udpateitem);
            }
        }
    }
    void udpateitem(GameObject item, RewardedInfo info)
    {
        mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26554)).SetText(info.bout_id.ToString());
        mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(68206)).SetText(info.rewarded_nick);
        // The reward config is looked up by the row's bout_id, and its equip id and count fill the
        // one reward slot added below.
        var conf = PluginMM.luckGoddess.model.GetRoundConfg(info.bout_id);
        var reward = mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(60166)).GetComponent<List>();
        var item1 = reward.AddItem();
        equip_ext.SetEquipBoxUI(item1, conf.zhuanshu_equip_id, conf.zhuanshu_equip_num, 0, 2, true);
    }
    protected override void OnHide()
    {
        PluginMM.luckGoddess.model.recordList = null;
    }
    protected override void OnClick( string id )
	{

	}
}
