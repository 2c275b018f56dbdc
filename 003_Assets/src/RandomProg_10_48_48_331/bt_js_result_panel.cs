/*
 * Shows the result of one other team's fight, taken from the model's OtherTeamFightResult by KEY.
 * OnShow subscribes UpdateUI to EventOtherResultUpdate and draws at once, and OnHide unsubscribes,
 * so the handler runs only while the panel is shown. UpdateUI sets the winner markers and team
 * titles. It then passes each round result to SetRoundInfo, which fills that round's child object
 * with win markers and each slot's nickname and kill count.
 */
using System;
using System.Linq;
using UnityEngine;
using PackBestTeam;
using mygui2;
using BT_ENCODE_key=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ;
public class BT_js_result_panel : mygui2.MyPanel2
{
    /// <summary>
    /// Key into OtherTeamFightResult; a key with no entry leaves the panel's current contents
    /// untouched.
    /// </summary>
    public int KEY;

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        PluginMM.bt_js.model.EventOtherResultUpdate += UpdateUI;
        // Draws once right away, so the panel shows the current model without waiting for the next
        // event.
        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.bt_js.model.EventOtherResultUpdate -= UpdateUI;
    }

    private void UpdateUI()
    {
        var results = PluginMM.bt_js.model.OtherTeamFightResult;
        // With no result for KEY nothing is cleared, so the earlier values stay on screen.
        if ( !results.ContainsKey(KEY) )
        {
            return;
        }
        var fightResult = results[KEY];

        // Both of these markers turn on only when team 1's score is higher; on a tie neither this
        // pair nor the pair below is shown.
        this.SetActive(BT_ENCODE_key.AiVF0Wc6T(650376), fightResult.vs_info.team1_score > fightResult.vs_info.team2_score);
        this.SetActive(BT_ENCODE_key.AiVF0Wc6T(650458), fightResult.vs_info.team2_score < fightResult.vs_info.team1_score);

        this.SetText(BT_ENCODE_key.AiVF0Wc6T(650338), fightResult.vs_info.team1_title);
        this.SetText(BT_ENCODE_key.AiVF0Wc6T(650356), fightResult.vs_info.team2_title);

        // Both of these turn on only when team 2 scored higher; for example, scores of 1 and 2
        // hide the pair above and show this one.
        this.SetActive(BT_ENCODE_key.AiVF0Wc6T(650402), fightResult.vs_info.team1_score < fightResult.vs_info.team2_score);
        this.SetActive(BT_ENCODE_key.AiVF0Wc6T(650430), fightResult.vs_info.team2_score > fightResult.vs_info.team1_score);
        foreach ( var round_result in fightResult.results )
        {
            GameObject one;
            int role_num;
            // Round 1 uses a one-slot layout and round 2 a three-slot layout; any other round
            // number, such as 0 or 4, uses the five-slot layout. Two results with the same round
            // write to the same child, and the later one wins.
            switch ( round_result.round )
            {
                case 1:
                    one = this.FindChild(BT_ENCODE_key.AiVF0Wc6T(500208), false, true);
                    role_num = 1;
                    break;
                case 2:
                    one = this.FindChild(BT_ENCODE_key.AiVF0Wc6T(508754), false, true);
                    role_num = 3;
                    break;
                default:
                    one = this.FindChild(BT_ENCODE_key.AiVF0Wc6T(648216), false, true);
                    role_num = 5;
                    break;
            }

            SetRoundInfo(one, role_num, round_result, fightResult.vs_info);
        }
    }

    /// <summary>
    /// role_num is the number of member slots filled for each team, numbered from 1 to role_num.
    /// </summary>
    private void SetRoundInfo(GameObject item, int role_num, round_result round_result, best_team_js_vs_info vs_info)
    {
        // The first and last markers show when team 1 won the round. The middle two show for any
        // other winner id, whether team 2 or an id that matches neither team.
        mygui_ext.SetActive(item, BT_ENCODE_key.AiVF0Wc6T(650488), round_result.win == vs_info.team1_id, true);
        mygui_ext.SetActive(item, BT_ENCODE_key.AiVF0Wc6T(650522), round_result.win != vs_info.team1_id, true);
        mygui_ext.SetActive(item, BT_ENCODE_key.AiVF0Wc6T(650558), round_result.win != vs_info.team1_id, true);
        mygui_ext.SetActive(item, BT_ENCODE_key.AiVF0Wc6T(650594), round_result.win == vs_info.team1_id, true);
        int i = 0;
        while ( i < role_num )
        {
            // Slot children are found by formatting the 1-based index i + 1 into the name, so i =
            // 0 addresses slot 1.
            GameObject id_role_team_0 = mygui_ext.FindChild(item, string.Format(BT_ENCODE_key.AiVF0Wc6T(650632), i + 1), false, true);
            // A null list, or a slot past the end of the list, blanks both texts so values from an
            // earlier result are cleared.
            if ( round_result.team1_members == null || round_result.team1_members.Count <= i)
            {
                mygui_ext.SetText(id_role_team_0, BT_ENCODE_key.AiVF0Wc6T(18962), null);
                mygui_ext.SetText(id_role_team_0, BT_ENCODE_key.AiVF0Wc6T(650670), null);
            }
            else
            {
                // Only is_entry == 1 counts as entered; any other value is blanked like an empty
                // slot.
                if ( round_result.team1_members[i].is_entry != 1 )
                {
                    mygui_ext.SetText(id_role_team_0, BT_ENCODE_key.AiVF0Wc6T(18962), null);
                    mygui_ext.SetText(id_role_team_0, BT_ENCODE_key.AiVF0Wc6T(650670), null);
                }
                else
                {
                    round_result_member member = round_result.team1_members[i];
                    mygui_ext.SetText(id_role_team_0, BT_ENCODE_key.AiVF0Wc6T(18962), member.nick);
                    // The kill count is passed as the format argument of a localized string.
                    mygui_ext.SetText(id_role_team_0, BT_ENCODE_key.AiVF0Wc6T(650670), Lang.GetString(BT_ENCODE_key.AiVF0Wc6T(650684), member.kill_num));
                }
            }

            // Team 2's slots follow the same rules as team 1's.
            GameObject id_role_team_1 = mygui_ext.FindChild(item, string.Format(BT_ENCODE_key.AiVF0Wc6T(650720), i + 1), false, true);
            if ( round_result.team2_members == null || round_result.team2_members.Count <= i)
            {
                mygui_ext.SetText(id_role_team_1, BT_ENCODE_key.AiVF0Wc6T(18962), null);
                mygui_ext.SetText(id_role_team_1, BT_ENCODE_key.AiVF0Wc6T(650670), null);
            }
            else
            {
                if ( round_result.team2_members[i].is_entry != 1 )
                {
                    mygui_ext.SetText(id_role_team_1, BT_ENCODE_key.AiVF0Wc6T(18962), null);
                    mygui_ext.SetText(id_role_team_1,BT_ENCODE_key.AiVF0Wc6T(650670), null);
                }
                else
                {
                    round_result_member member = round_result.team2_members[i];
                    mygui_ext.SetText(id_role_team_1,BT_ENCODE_key.AiVF0Wc6T(18962), member.nick);
                    mygui_ext.SetText(id_role_team_1, BT_ENCODE_key.AiVF0Wc6T(650670), Lang.GetString(BT_ENCODE_key.AiVF0Wc6T(650684), member.kill_num));
                }
            }

            ++i;
        }
    }

    protected override void OnClick(string id)
    {
    }
}
