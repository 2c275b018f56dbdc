/*
 * Fills a fight-result panel from two models: the player's own team info and the scene fight
 * result. UpdateUI runs on every show and rebuilds all content from those models. It first decides
 * whether the player is in a team, then picks a win or lose effect, a round or stage caption,
 * which camp goes on which side, and up to five member slots per side. OnClick and OnPressBack
 * leave the current scene behaviour or ask the fight model to return to the prepare scene.
 */
using mygui2;
using PackBestTeam;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BT_juesai_scene_result_panel : MyPanel2
{
    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        this.UpdateUI();
    }

    protected override void OnHide()
    {
    }

    public void UpdateUI()
    {
        // The player counts as in a team only when both the own-team message and its team_info are
        // non-null. Every later read of sELF_TEAM.team_info is guarded by this flag.
        bool isInTeam = true;
        PKB2C_BEST_TEAM_GET_MY_TEAM_INFO sELF_TEAM = PluginMM.best_team.model.SelfTeam;
        if ((sELF_TEAM == null) || (sELF_TEAM.team_info == null))
        {
            isInTeam = false;
        }
        // This child is shown only for players without a team, and hidden otherwise.
        base.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(626148), !isInTeam);
        PKM2C_BEST_TEAM_FINISH info = PluginMM.bt_js.model.SceneFightResult;
        bool isWin = false;
        int winTeamId = 0;
        // Takes the team_id of the first camp flagged is_win. If no camp is flagged, winTeamId
        // stays 0.
        foreach (js_result_info camp in info.camps)
        {
            if (camp.is_win)
            {
                winTeamId = camp.team_id;
                break;
            }
        }
        if (isInTeam && (winTeamId == sELF_TEAM.team_info.id))
        {
            isWin = true;
        }
        if (isInTeam)
        {
            string txt = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(650866);
            if (isWin)
            {
                txt = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(650846);
            }
            // Plays one of two effect names under the same child. The first is the default, and
            // the second replaces it on a win.
            base.PlayEffect(txt, base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(553456), false, true), new Vector2(0f, 0f), 0f, -5);
        }
        // From round 3 on, the caption is a stage label followed by the win or lose text. Before
        // that, it shows the next round number.
        if (info.round >= 3)
        {
            base.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(189220), true);
            string text = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(650922));
            if (!isWin)
            {
                text = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(650960));
            }
            // The default stage label is formatted with half of top_n, using integer division. For
            // example, top_n 8 gives 4 and top_n 7 gives 3. The values 2 and 4 use their own fixed
            // strings instead.
            string str3 = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(650996), new object[] { info.top_n / 2 });
            if (info.top_n == 2)
            {
                str3 = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(648442));
            }
            else if (info.top_n == 4)
            {
                str3 = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(648474));
            }
            base.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608460), str3 + text);
            // For players without a team, the caption object is hidden again after its text is
            // set.
            if (!isInTeam)
            {
                base.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(189220), false);
            }
        }
        else
        {
            base.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(189220), true);
            // Shows round + 1, so round 1 displays 2.
            base.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608460), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(650886), new object[] { info.round + 1 }));
        }
        // Needs at least two camps. Only the first two are drawn.
        js_result_info leftCamp = info.camps[0];
        js_result_info rightCamp = info.camps[1];
        // If the player's team is the first camp, the two camps are swapped. As a result, the
        // player's team ends up on the right whenever it is one of the first two camps.
        if (isInTeam && (leftCamp.team_id == sELF_TEAM.team_info.id))
        {
            leftCamp = info.camps[1];
            rightCamp = info.camps[0];
        }
        // For players without a team, two sprite names are exchanged between two children so that
        // the winning side gets the first sprite name.
        if (!isInTeam)
        {
            if (leftCamp.team_id == winTeamId)
            {
                mygui_ext.SetSprite(base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(651032), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(651052));
                mygui_ext.SetSprite(base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(651098), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(651120));
            }
            else
            {
                mygui_ext.SetSprite(base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(651032), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(651120));
                mygui_ext.SetSprite(base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(651098), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(651052));
            }
        }
        base.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(651166), false);
        base.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(651186), false);
        base.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(651214), leftCamp.title);
        base.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(651240), rightCamp.title);
        // Each side has five fixed slots whose names end in 1 to 5. Slot n shows members[n - 1],
        // and it is hidden when the list is null or holds fewer than n members. For example, with
        // 3 members, slots 4 and 5 are hidden.
        for (int n = 1; n <= 5; n++)
        {
            GameObject leftItem = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(651274) + n.ToString(), false, true);
            if ((leftCamp.members == null) || (leftCamp.members.Count < n))
            {
                leftItem.SetActive(false);
            }
            else
            {
                leftItem.SetActive(true);
                js_result_member_info member = leftCamp.members[n - 1];
                mygui_ext.SetText(leftItem, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(68206), member.nick);
                mygui_ext.SetText(leftItem, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230506), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(651302), new object[] { member.kill_num }));
                // A missing head_id falls back to index 0 when building the head image path,
                // together with prof and gender.
                int headIndex = member.head_id.HasValue ? member.head_id.Value : 0;
                string headImage = PluginMM.role.model.GetHeadPath(headIndex, member.prof, member.gender);
                mygui_ext.SetRawImage(mygui_ext.FindChild(leftItem, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(339600), false, true), headImage);
                // Grays out the whole slot when the member's is_entry is false.
                ugui_ext.SetGrayAll(leftItem, !member.is_entry, true, false);
            }
            GameObject rightItem = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(651342) + n.ToString(), false, true);
            if ((rightCamp.members == null) || (rightCamp.members.Count < n))
            {
                rightItem.SetActive(false);
            }
            else
            {
                rightItem.SetActive(true);
                js_result_member_info member = rightCamp.members[n - 1];
                mygui_ext.SetText(rightItem, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(68206), member.nick);
                mygui_ext.SetText(rightItem, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230506), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(651302), new object[] { member.kill_num }));
                int headIndex = member.head_id.HasValue ? member.head_id.Value : 0;
                string headImage = PluginMM.role.model.GetHeadPath(headIndex, member.prof, member.gender);
                mygui_ext.SetRawImage(mygui_ext.FindChild(rightItem, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(339600), false, true), headImage);
                ugui_ext.SetGrayAll(rightItem, !member.is_entry, true, false);
            }
        }
    }

    /// <summary>
    /// Yields the value 3000 once and then hides the panel.
    /// </summary>
    private IEnumerator _AutoClose()
    {
        yield return 3000;
        base.Hide();
    }

    protected override void OnClick(string id)
    {
        // Null ids are ignored.
        if (id == null)
        {
            return;
        }
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(248222))
        {
            // Leaves the current scene behaviour first, and only then hides this panel.
            PluginMM.scene.LeaveCurrentBehaviour();
            base.Hide();
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(583804))
        {
            // This button leaves the panel open and only calls the fight model.
            PluginMM.bt_js.model.ReturnToPrepareScene();
        }
    }

    public override bool OnPressBack()
    {
        // Leaves the current scene behaviour without hiding the panel here, then returns true.
        PluginMM.scene.LeaveCurrentBehaviour();
        return true;
    }
}
