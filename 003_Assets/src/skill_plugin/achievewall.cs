/*
 * Fills an achievement wall for the role whose gcid comes from the root logic. On show it fetches
 * that role's achievement view and spreads the entries over three scroll lists by level band. It
 * then sets the buttons and points text, depending on whether the role is the local player. The
 * panel class keeps a logic field, but its init and show hooks are empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class AchieveWallLogic : mygui2.UILogic
{
    private GameObject m_typelistGo;
    private UInt64 m_rolegcid = 0;
    private PackAchieveStamp.one_achieve_view m_achieveinfo;

    protected override void OnInit()
    {
        m_typelistGo = FindChild("scroll_typelist");
    }

    protected override void OnShow()
    {
        m_rolegcid = ObjUtils.GetGcid(GetRootLogic());
        updateview();
    }

    private void updateview()
    {
        if (!Visible) return;
        var achieve_model = PluginMM.achieve.model;
        m_achieveinfo = PluginMM.other_role.model.GetAchieve(m_rolegcid);
        // Level bands are ScrollList3 for levels 8–9, ScrollList2 for levels 5–7 and ScrollList1
        // for levels 2–4.
        updatelevelAchieve(3, 8, 9);
        updatelevelAchieve(2, 5, 7);
        updatelevelAchieve(1, 2, 4);
        // The top list and help buttons appear only when the viewed role is the local player.
        if (m_rolegcid == PluginMM.role.model.role.gcid)
        {
            FindChild("btn_toplist").SetActive(true);
            FindChild("btn_help").SetActive(true);
            string txt;
            // A rank of 0 or below uses the unranked text, and a positive rank is passed into the
            // ranked text.
            if (achieve_model.my_rank <= 0)
                txt = Lang.GetString("my_rank_not_in_toplist1");
            else
                txt = Lang.GetString("my_rank_not_in_toplist2", achieve_model.my_rank);
            mygui_ext.SetText(FindChild("txt_mypoints"), Lang.GetString("my_points", achieve_model.my_achieve_value, txt));
        }
        else
        {
            FindChild("btn_toplist").SetActive(false);
            FindChild("btn_help").SetActive(false);
            // Other roles show only their achievement value from the fetched view.
            mygui_ext.SetText(FindChild("txt_mypoints"), Lang.GetString("other_points", m_achieveinfo.achieve_value));
        }
    }

    private void updatelevelAchieve(int level, int minlevel, int maxlevel)
    {
        // Keeps entries whose achieve_lv lies in the inclusive range, for example 5, 6 or 7 when
        // the call passes 5 and 7.
        var achieveList = m_achieveinfo.achieves.FindAll(x => x.achieve_lv >= minlevel && x.achieve_lv <= maxlevel);
        var curlvl_gameObj = mygui_ext.FindChild(m_typelistGo, "ScrollList" + level);
        var list = mygui_ext.FindChild(curlvl_gameObj, "back_dirty").GetComponent<List>();
        // The list is emptied first, so showing the wall again does not stack duplicate items.
        list.RemoveAllItems(false);
        bool isEmpty = true;
        if (achieveList != null)
        {
            for (int i = 0; i < achieveList.Count; i++)
            {
                // Entries at level 1 or below are skipped and do not clear isEmpty.
                if (achieveList[i].achieve_lv <= 1) continue;
                isEmpty = false;
                // Display data such as the name comes from the matching AchieveStampList row for
                // the same achieve_id.
                var stamp = DB.AchieveStampList.Find(x => x.achieve_id == achieveList[i].achieve_id);
                var itemGo = list.AddItem();
                mygui_ext.SetText(mygui_ext.FindChild(itemGo, "txt_name"), stamp.name);
                AchieveModel.SetAchieveBoxGo(mygui_ext.FindChild(itemGo, "achieve_box"), achieveList[i].achieve_lv, achieveList[i].has_get_reward, achieveList[i].achieve_id);
            }
        }
        // The empty label is shown when no entry in the band produced an item.
        mygui_ext.FindChild(curlvl_gameObj, "txt_empty").SetActive(isEmpty);
    }

    protected override void OnClick(string id)
    {
        if (id == "btn_toplist")
        {
            PluginMM.toplist.ShowMainPanel(ToplistMainPanel.TAB_NAME_TOPLIST, 14);
            return;
        }
        if (id == "btn_help")
        {
            PluginMM.achieve.ShowHelp();
            return;
        }
    }
}

public class AchieveWallPanel : mygui2.MyPanel2
{
    private AchieveWallLogic m_walllogic;

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
    }
}
