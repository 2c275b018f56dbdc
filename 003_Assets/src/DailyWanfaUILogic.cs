/*
 * Builds the daily activity panel from DB.DailyActiveList and routes clicks on its entries. Each
 * time the panel is shown, ShowWanfaList filters the entries, fills one list item per entry
 * through updateitem, then adds flags for two specific activities before refreshing flags.
 * updateitem names each item with GetItemName and attaches its DailyActiveInfo, which OnClick
 * relies on to read the clicked entry back. ModifyFlags passes whether any flag remains on to the
 * main panel's left tab.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Text;
using mygui2;

//每日玩法
public class DailyWanfaUILogic : UILogic
{
    List m_wanfaList;
    protected override void OnInit()
    {
        m_wanfaList = FindChild<List>("center/list");

    }

    protected override void OnShow()
    {
        ShowWanfaList();
    }

    public static string GetItemName(int wanfaid)
    {
        return "wanfa" + wanfaid.ToString();//创建节点的时候会用id作为名称
    }

    /// <summary>
    /// Locked entries get the level-requirement text and return early, so the counter text below is
    /// only built for open entries.
    /// </summary>
    String GetTitleStr(DailyActiveInfo info)
    {
        String tip = "";

        bool flg = PluginMM.func_open.IsFuncOpen(info.function_id);
        if (flg == false)
        {
            string levelNeed = Lang.GetString("#{3330_287492___1}", PluginMM.func_open.model.GetInfo(info.function_id).level_limit);

            tip = levelNeed;
            return info.game_title + tip;
        }

        if (info.id == DailyActiveDef.LoversCity)
        {
            var counter = PluginMM.counter.GetCounter(67);
            if (counter != null)
            {
                // Example: now_storeup_count 3 and count 1 shows 2; when count reaches or passes
                // now_storeup_count the text shows 0 instead of a negative number.
                bool noFreeTime = counter.now_storeup_count <= counter.count;
                if(noFreeTime)
                {
                    return info.game_title + Lang.GetString("#{ui_dailywanfalogic_0001}", 0);
                }
                else
                {
                    return info.game_title + Lang.GetString("#{ui_dailywanfalogic_0001}", counter.now_storeup_count - counter.count);
                }
            }
        }

        return info.game_title + tip;
    }
    /// <summary>
    /// Returns info.intro whether or not the function is open.
    /// </summary>
    String GetDescStr(DailyActiveInfo info)
    {
        String desc = "";

        bool flg = PluginMM.func_open.IsFuncOpen(info.function_id);
        if (flg == false)
        {
            desc = info.intro;
        }
        else
        {
            //功能已开放
            desc = info.intro;
        }
        return desc;
    }
    void updateitem(GameObject item, DailyActiveInfo info)
    {
        var label = item.FindChild("name");
        label.SetTextAndActive(this.GetTitleStr(info));
        // The attached info is what OnClick reads back from the clicked object.
        item.SetData(info);

        var desc = item.FindChild("intro");
        desc.SetTextAndActive(this.GetDescStr(info));

        var headimg = item.FindChild("headimg");
        headimg.GetComponent<RawImage>().SetRawImage("ui/icon/wanfa/" + info.id);

        // The "wanfa" prefix is what OnClick matches to treat a click as entering this activity.
        item.name = GetItemName(info.id);

        // Only the two activities below get a nonzero value; all others pass 0.
        int offlust = 0;
        if (info.id == DailyActiveDef.G2v2Type)
        {
            offlust = 104;
        }
        else if (info.id == DailyActiveDef.GangDragon)
        {
            offlust = 107;
        }

        //红点
        DoubleRewardUtils.AddFlag_200p(offlust, item, new Vector2(1,0.5f), new Vector2(-64,0));

        //玩法动画提示
        var tip = item.FindChild("new");
        tip.SetActive(info.up_flag);

        var redbtn = item.FindChild("Button");
        // The ranking button is hidden but still carries the info, so a click on it can tell which
        // activity it belongs to.
        redbtn.SetActive(false);
        redbtn.SetData(info);
    }
    void ShowWanfaList()
    {
        var list = new List<DailyActiveInfo>();
        DailyActiveInfo mineralInfo = null;
        DailyActiveInfo eventInfo = null;
        for (int i = 0; i < DB.DailyActiveList.Count; i++)
        {
            DailyActiveInfo info = DB.DailyActiveList[i];
            // Entries with a level limit of 999 or more are left out of the list entirely.
            if (PluginMM.func_open.GetLevelLimit(info.function_id) < 999)
            {
                if (info.id == DailyActiveDef.MineralWar)
                {
                    mineralInfo = info;
                }
                if (info.id == DailyActiveDef.EventWanfa)
                {
                    eventInfo = info;
                }
                list.Add(info);
            }
        }

        // Items must be built and named before the flags below are added against them.
        m_wanfaList.UpdateItems<DailyActiveInfo>(list, updateitem);

        if (mineralInfo != null)
        {
            bool hasMineralFlag = PluginMM.func_open.IsFuncOpen(mineralInfo.function_id) && PluginMM.minera_war.HasRedFlg4Entry();
            if (hasMineralFlag)
            {
                String tagForOpeningTip = "wanfa" + GetItemName(DailyActiveDef.MineralWar);
                AddFlag(tagForOpeningTip);
            }
        }

        if (eventInfo != null)
        {
            bool hasEventFlag = PluginMM.func_open.IsFuncOpen(eventInfo.function_id) && PluginMM.eventwanfa.HasUndoEventWanfaForMain();
            if (hasEventFlag)
            {
                String flag = "wanfa" + GetItemName(DailyActiveDef.EventWanfa);
                AddFlag(flag);
            }
        }

        // Runs after both optional AddFlag calls so the refresh includes them.
        base.UpdateFlags();

    }

    protected override void OnClick(String id)
    {
        if (id.StartsWith("wanfa"))
        {
            // The sender's data is the DailyActiveInfo set in updateitem.
            var info = _cur_sender.GetData() as DailyActiveInfo;

            bool flg = PluginMM.func_open.IsFuncOpen(info.function_id);
            if (flg)
            {
                //参与玩法
                PluginMM.wanfa.EnterDailyWanfa(info.id);
            }
            else
            {
                //功能未开放提示
                PluginMM.func_open.ShowFuncNotOpenTip(info.function_id);
            }
            return;
        }

        if (id == "Button")
        {
            var info = _cur_sender.GetData() as DailyActiveInfo;
            //显示排行榜
            PluginMM.wanfa.DailyWanfaToplist(info.id);
        }
    }

    /// <summary>
    /// A non-empty flag list turns on the left-side flag for this panel; an empty or null list
    /// turns it off.
    /// </summary>
    protected override void ModifyFlags(List<FlagInfo> list)
    {
        if (list != null && list.Count > 0)
        {
            WanfaMainPanel.AddLeftFlags(DataConst.WANFA_CENTER_PANEL, true);
        }
        else
        {
            WanfaMainPanel.AddLeftFlags(DataConst.WANFA_CENTER_PANEL, false);
        }
    }
}
