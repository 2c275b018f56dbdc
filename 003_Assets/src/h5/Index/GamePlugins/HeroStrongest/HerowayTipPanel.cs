/*
 * Shows season times, today's honor progress and team actions for the heroway mode, filled once
 * each time the panel is shown. Start and end come from server seconds converted to dates and
 * formatted with a localized pattern, and honor is read from the g3v3 model as "gained/max".
 * Clicks either enter a team, open the team panel or open the reward panel.
 */
using System;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class HerowayTipPanel : MyPanel2
{
    protected override void OnInit()
    {

    }

    protected override void OnShow()
    {
        updateview();
    }

    private void updateview()
    {
        HerowayModel model = PluginMM.heroway.model;

        DateTime startTime = TimeUtils.GetServerTimeAsDateTime_AtSec(model.saiji_start);
        string start = String.Format(Lang.GetString("h5_Time_MDHM"), startTime);

        DateTime endTime = TimeUtils.GetServerTimeAsDateTime_AtSec(model.saiji_end);
        string end = String.Format(Lang.GetString("h5_Time_MDHM"), endTime);

        mygui_ext.SetText(FindChild("tip/time", false),
            Lang.GetString("h5_herotop_str_16", start, end));

        // Builds the text "TodayGetHonor/max_p_point", e.g. 40/100, before it is localized.
        mygui_ext.SetText(FindChild("now_get_zhanjidian/num", false),
            Lang.GetString("herotop_today_honor", PluginMM.g3v3.model.TodayGetHonor+"/"+PluginMM.g3v3.model.max_p_point));

        // The "jiesan_group" button appears only when team info exists and is_start equals 1.
        FindChild("jiesan_group", false).SetActive(model.my_teaminfo != null && model.my_teaminfo.is_start == 1);
    }

    protected override void OnClick(string id)
    {
        HerowayModel model = PluginMM.heroway.model;
        if (id == "jiesan_group")
        {
            // Checks the same condition again on click and shows a tip instead of continuing when
            // it fails.
            if (model.my_teaminfo == null || model.my_teaminfo.is_start != 1)
            {
                BaseMM.notice.ShowTip(Lang.GetString("herotop_tystartteam"));
                return;
            }
            PluginMM.team.EnterDirect(17, 0);
            Hide();
            return;
        }

        if (id == "detailgroup")
        {
            PluginMM.heroway.ShowTeamPanel("my_team_;");
            Hide();
            return;
        }

        if (id == "charpoin")
        {
            // Unlike the other two actions, this leaves the tip panel open.
            PluginMM.heroway.ShowRewardPanel();
            return;
        }
    }

}
