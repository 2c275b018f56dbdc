/*
 * Lets the player choose members of their own team for round 1 or round 2 of a schedule, with the
 * mode set by the public field num. Each member row shows nick, fc and head. A member already
 * scheduled in the other round is shown as blocked. Any other member gets a toggle that starts
 * checked when they are already in this panel's round. On "ok", the unique_key of each checked
 * row's bound member goes to AssignMembers for round 1 (at most one key) or round 2 (at most
 * three). Set num before showing, because OnShow rebuilds the rows from it.
 */
using mygui2;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BT_juesai_xuanze_panel : MyPanel2
{
    UnityEngine.UI.List _item_list;
    public int num;
    protected override void OnInit()
    {
        _item_list = FindChild<UnityEngine.UI.List>("member_list");
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnHide()
    {
    }

    void UpdateUI()
    {
        var my_team = PluginMM.best_team.model.SelfTeam.team_info;
        Assert.AssertTrue(my_team != null);

        _item_list.UpdateItems(my_team.members,OnInitMember);

    }
    private void OnInitMember(GameObject item, PackBestTeam.team_member info)
    {
        mygui_ext.SetText(item, "member_nick_label", Lang.GetString("team_member_info", info.nick, info.fc));

        // Head id 0 is used when the member's appearance data has no head_id.
        var head_path = 0;
        if (info.appear_base_data.head_id.HasValue)
        {
            head_path = info.appear_base_data.head_id.Value;
        }

        mygui_ext.SetRawImage(mygui_ext.FindChild(item, "head"), PluginMM.role.model.GetHeadPath(head_path, (int)info.appear_base_data.prof, (int)info.appear_base_data.gender));

        var token = mygui_ext.FindChild<Toggle>(item, "head_clip");
        // The toggle is cleared first, so rows whose toggle ends up hidden are never counted as
        // checked in OnClick.
        token.isOn = false;

        // With num 1 the panel is picking for round 1, so members already placed in round 2 are
        // blocked with explanatory text.
        if (num == 1)
        {
            if (!IsMemberInRound(info.unique_key, 2))
            {
                mygui_ext.SetActive(item, "empty", false);
                mygui_ext.SetActive(item, "head_clip", true);
                mygui_ext.SetData(item, info);
                token.isOn = IsMemberInRound(info.unique_key, 1);
            }
            else
            {
                mygui_ext.SetActive(item, "empty", true);
                mygui_ext.SetActive(item, "head_clip", false);
                mygui_ext.SetData(item, info);
                mygui_ext.SetText(item, "empty", Lang.GetString("bt_member_in_round_2"));
            }
        }
        else if (num == 3)
        {
            if (!IsMemberInRound(info.unique_key, 1))
            {
                mygui_ext.SetActive(item, "empty", false);
                mygui_ext.SetActive(item, "head_clip", true);
                mygui_ext.SetData(item, info);
                token.isOn = IsMemberInRound(info.unique_key, 2);
            }
            else
            {
                mygui_ext.SetActive(item, "empty", true);
                mygui_ext.SetActive(item, "head_clip", false);
                mygui_ext.SetText(item, "empty", Lang.GetString("retro_select_role"));
            }
        }
    }

    public bool IsMemberInRound(string key, int round)
    {

        // Searches every schedule entry whose round_num matches and returns true at the first
        // matching unique_key. An empty schedule gives false.
        var sch = PluginMM.bt_js.model.MemberSchedule;
        foreach (var i in sch)
        {
            if (i.round_num == round)
                foreach (var k in i.unique_keys)
                    if (k == key)
                        return true;

        }
        return false;
    }



    protected override void OnClick(string id)
    {
        if (id == "ok")
        {
            List<string> keys = new List<string>();

            // Reads only rows whose toggle is on. The assert requires that such rows had a
            // team_member bound by SetData in OnInitMember.
            for (var i = 0; i < _item_list.ItemCount; i++)
            {
                var c = _item_list.GetItem(i);

                var token = mygui_ext.FindChild<Toggle>(c, "head_clip");

                if (token.isOn)
                {
                    var j = mygui_ext.GetData(c) as PackBestTeam.team_member;
                    Assert.AssertTrue(j != null);

                    keys.Add(j.unique_key);
                }
            }

            // Any num other than 1 is submitted as round 2.
            if (num == 1)
            {
                // Round 1 accepts zero or one key, so an empty selection still calls
                // AssignMembers. Over the limit, a tip is shown and the panel stays open.
                if (keys.Count <= 1)
                {
                    PluginMM.bt_js.model.AssignMembers(1, keys);
                    base.Hide();
                }
                else
                {
                    BaseMM.notice.ShowTip(Lang.GetString("bt_round_1_member_limit"), false, false);
                }
            }
            else
            {
                // Round 2 accepts up to three keys. With four checked, for example, the tip is
                // shown and nothing is assigned.
                if (keys.Count <= 3)
                {
                    PluginMM.bt_js.model.AssignMembers(2, keys);
                    base.Hide();
                }
                else
                {
                    BaseMM.notice.ShowTip(Lang.GetString("bt_round_2_member_limit"), false, false);
                }
            }
        }
    }
}
