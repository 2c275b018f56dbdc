/*
 * Decides whether the worldcup top-menu entry is open and which red-dot flags to add, by comparing
 * server time with the phase times in model.TimeInfo. It also builds the reward list for the help
 * panel. OnAppInit subscribes CheckIsOpen to role level-ups and time-info updates, and CheckRedDot
 * to time-info updates, so both re-run when the schedule changes. OnPostFirstEnterScene runs
 * CheckIsOpen once on first scene entry. Help rewards come from DB.WorldCupAwardList, with each
 * award's reward table turned into EquipItems sorted by equip_id.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using entity;

public class WorldCupControl : Control
{
    public WorldCupModel model;

    WorldCupEnterPanel _panel;

    public override void OnAppInit()
    {
        PluginMM.role.model.RoleLevelUpEvent += CheckIsOpen;
        model.EventTimeInfoUpdate += CheckIsOpen;
        model.EventTimeInfoUpdate += CheckRedDot;

    }

    public override void OnPostFirstEnterScene()
    {
        CheckIsOpen();
    }

    public void CheckIsOpen()
    {
        var top = PluginMM.mainui.top_menu2;
        // The entry opens only when TimeInfo is loaded, server time is strictly past
        // team_predict_begin_time, and function 245 is open; a null TimeInfo leaves it closed.
        var isOpen = false;

        var timeInfo = model.TimeInfo;
        if (timeInfo != null)
        {
            var now = TimeUtils.GetServerTimeSec();
            if (now > timeInfo.team_predict_begin_time)
            {
                isOpen = true;
            }
        }

        if (isOpen && !PluginMM.func_open.IsFuncOpen(245))
        {
            isOpen = false;
        }

        top.SetLogicOpen(TopMenuType2.worldcup, isOpen);
    }

    void CheckRedDot()
    {
        var info = model.TimeInfo;
        if (info == null) { return; }

        // The top-bar flag is added whenever TimeInfo exists, whatever the phase; each panel
        // button flag is added only inside its own window.
        var flagId_forMenuTopBar = MainUIUtils.GetMenu2FlagId(TopMenuType2.worldcup);
        mygui2.UILogic.AddFlag(flagId_forMenuTopBar, mygui2.FlagType.RedDot, null, true, (-17), (-17));

        var flagId_forPanel = "MainPanel";
        var now = TimeUtils.GetServerTimeSec();

        // Each window is exclusive at both ends: with begin 100 and end 200, now values of 100 and
        // 200 add no flag, while 150 does.
        if (now > info.team_predict_begin_time && now < info.team_predict_end_time)
        {
            mygui2.UILogic.AddFlag(flagId_forPanel + "/btn_day/flag", mygui2.FlagType.RedDot, null, true, (-27), (-27));
        }

        if (now > info.champion_predict_begin_time && now < info.champion_predict_end_time)
        {
            mygui2.UILogic.AddFlag(flagId_forPanel + "/btn_team/flag", mygui2.FlagType.RedDot, null, true, (-27), (-27));
        }

        if (now > info.team_guess_begin_time && now < info.team_guess_end_time)
        {
            mygui2.UILogic.AddFlag(flagId_forPanel + "/btn_guess/flag", mygui2.FlagType.RedDot, null, true, (-27), (-27));
        }

        if (now > info.final_guess_begin_time && now < info.final_guess_end_time)
        {
            mygui2.UILogic.AddFlag(flagId_forPanel + "/btn_last/flag", mygui2.FlagType.RedDot, null, true, (-27), (-27));
        }
    }

public void ShowWorldCupPanel()
{
    ShowPanel(ref _panel);
}

public void ShowHelp()
{
    List<BossHomeHelpPanel.PanelRewardInfo> lst_info = GetRewardInfoList();
    string title = Lang.GetString("WORLD_CUP_AWARD_HELP");
    BossHomeHelpPanel.ShowHelp(lst_info, title, true);

}

List<BossHomeHelpPanel.PanelRewardInfo> GetRewardInfoList()
{
    var lst = new List<BossHomeHelpPanel.PanelRewardInfo>();
    foreach (WorldCupAward reward in DB.WorldCupAwardList)
    {
        BossHomeHelpPanel.PanelRewardInfo info = new BossHomeHelpPanel.PanelRewardInfo()
        {
            title = reward.desc,
            rewards = GetRewardEquipItemList(reward),
        };

        lst.Add(info);
    }

    return lst;
}

List<EquipItem> GetRewardEquipItemList(entity.WorldCupAward reward)
{
    List<EquipItem> equipList = new List<EquipItem>();
    // Each entry's key becomes the item id and its value the count, both converted through their
    // string form.
    foreach (DictionaryEntry entry in reward.reward)
    {
        EquipItem info = new EquipItem
        {
            equip_id = ConvertUtils.ToInt(entry.Key.ToString()),
            stack_num = ConvertUtils.ToInt(entry.Value.ToString()),
        };

        equipList.Add(info);
    }

    // Sorts ascending by equip_id, so the help panel lists items in a stable id order whatever the
    // table's enumeration order.
    equipList.Sort(_SortReward);

    return equipList;
}

static int _SortReward(System.Object a, System.Object b)
{

    // The id difference is clamped to -1, 0 or 1; for ids 5 and 9, n is -4, so a sorts before b.
    var n = ((EquipItem)a).equip_id - ((EquipItem)b).equip_id;
    int rt;
    if (n < 0)
    {
        rt = -1;
}
else
{
    rt = (n > 0) ? 1 : 0;
}
return rt;
}
}
