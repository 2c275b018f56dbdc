/*
 * Runs a short versus popup for the player's contest match. On show it hides the background and
 * animation children, plays a versus effect under root and registers the _AutoClose coroutine
 * through StartTask. It then fills the fight totals and two columns of up to five member slots
 * from the current start-fight info. When the player's team is camp1, the camps are swapped so
 * that the player's side always lands in the p2 column and atk2_.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// the best team 比赛弹出的信息
/// </summary>
public class BT_juesai_vs_info_panel : mygui2.MyPanel2
{
    #region override override methods

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        SetActive("bg", false);
        SetActive("bg_end", false);
        SetActive("ani_sd_1", false);
        // The effect is parented to the root child at zero offset.
        PlayEffect("UI_zhanduizhengba_vs", FindChild("root", false, true), new Vector2(0.0f, 0.0f), 0.0f, -5);
        StartTask("5000", _AutoClose());
        UpdateUI();
    }

    protected override void OnHide()
    {
    }

    private void UpdateUI()
    {
        var self_team_info = PluginMM.best_team.model.SelfTeam;
        // Without an own team, the method returns before touching any labels, but the effect and
        // auto-close have already started.
        if (self_team_info == null)
        {
            return;
        }

        var js_info = PluginMM.bt_js.model.StartFightInfo;

        var camp1 = js_info.camp1;
        var camp2 = js_info.camp2;

        if (camp1.team_id == self_team_info.team_info.id)
        {
            camp1 = js_info.camp2;
            camp2 = js_info.camp1;
        }

        SetText("atk1_", camp1.total_fc.ToString());
        SetText("atk2_", camp2.total_fc.ToString());

        // Slots run from 1 to 5, so members beyond the fifth never appear. With three members,
        // slots 4 and 5 are hidden, and a null list hides all five.
        for (int i = 1; i <= 5; i++)
        {
            // 隐藏不存在的成员
            var go = FindChild("p1_" + i, false, true);
            if (camp1.members == null || camp1.members.Count < i)
            {
                go.SetActive(false);
            }
            else
            {
                go.SetActive(true);

                // Slot i shows the list entry at index i - 1.
                var mem = camp1.members[i - 1];
                mygui_ext.SetText(go, "title", mem.nick);
                mygui_ext.SetText(go, "fight", Lang.GetString("HP:", mem.fc));

                int? a = mem.head_id;
                // A missing head id falls back to 0 before the avatar path lookup.
                int tou_xiang = a == null ? 0 : a.Value;
                var url = PluginMM.role.model.GetHeadPath(tou_xiang, mem.prof, mem.gender);

                mygui_ext.SetRawImage(mygui_ext.FindChild(go, "icon", false, true), url);
                // Members whose is_entry is false are shown grayed out.
                go.SetGrayAll(!mem.is_entry, true, false);
            }

            // The p2 column repeats the same steps using camp2.
            go = FindChild("p2_" + i, false, true);
            if (camp2.members == null || camp2.members.Count < i)
            {
                go.SetActive(false);
            }
            else
            {
                go.SetActive(true);

                var mem = camp2.members[i - 1];
                mygui_ext.SetText(go, "title", mem.nick);
                mygui_ext.SetText(go, "fight", Lang.GetString("HP:", mem.fc));

                int? a = mem.head_id;
                int tou_xiang = a == null ? 0 : a.Value;
                var url = PluginMM.role.model.GetHeadPath(tou_xiang, mem.prof, mem.gender);

                mygui_ext.SetRawImage(mygui_ext.FindChild(go, "icon", false, true), url);
                go.SetGrayAll(!mem.is_entry, true, false);
            }
        }
    }

    #endregion

    #region callback methos

    protected override void OnClick(string id)
    {
    }

    /// <summary>
    /// The coroutine ends by calling Hide. Since OnClick does nothing, the panel's own code has no
    /// other way to close.
    /// </summary>
    IEnumerator _AutoClose()
    {
        // 播放完动画后自动结束;
        yield return 3000;
        Hide();
    }
    #endregion
}
