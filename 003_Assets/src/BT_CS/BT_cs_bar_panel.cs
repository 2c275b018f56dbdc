/*
 * Keeps this panel's time and score text in step with the best-team model. UpdateInfo runs once
 * when the panel is shown and again on each EventSelfTeamUpdate, until OnHide unsubscribes it.
 */
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using mygui2;
using PackBestTeam;
using PackCommon;

public class BT_cs_bar_panel : MyPanel2
{
    protected override void OnInit()
    {
        base.OnInit();
    }
    public override bool OnPressBack()
    {
        return false;
    }
    protected override void OnShow()
    {
        PluginMM.best_team.model.EventSelfTeamUpdate += UpdateInfo;
        UpdateInfo();
    }
    protected override void OnHide()
    {
        PluginMM.best_team.model.EventSelfTeamUpdate -= UpdateInfo;
    }
    public void UpdateInfo()
    {
        SetText("time", Lang.GetString("BT_CHUSAI_LOGIN_TIME", PluginMM.best_team.model.GetSelfChusaiLeftTime(),10));
        // Starts from the team score and switches to the score of the member whose unique_key
        // matches the current role, so the team score shows only when no member matches.
        int? num = PluginMM.best_team.model.SelfTeam.team_info.score;
        foreach (team_member team_member in PluginMM.best_team.model.SelfTeam.team_info.members)
        {
            if (team_member.unique_key != PluginMM.role.model.role.unique_key)
            {
                continue;
            }
            num = team_member.score;
            break;
        }
        SetText("btn_score_toggle/score", Lang.GetString("BT.CS.INFO.TXT1", num));
    }
}
