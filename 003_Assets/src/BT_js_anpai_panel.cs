/*
 * Shows the player's own team lineup for each round of the schedule and lets the team captain open
 * the selection panel. OnShow asks the schedule model for the member schedule and subscribes
 * UpdateUI to both the team and the schedule update events, so the panel redraws when either
 * changes. OnHide removes the same two handlers. UpdateUI fills one named child panel per schedule
 * entry through SetRound, which looks up each unique key in the team's member list, and shows the
 * edit controls only to the captain.
 */
using System.Collections.Generic;
using UnityEngine;
using mygui2;

public class BT_js_anpai_panel : MyPanel2
{
	protected override void OnInit ()
	{
	}

    protected override void OnShow()
    {
        PluginMM.bt_js.model.GetTeamMemeberSchedule();
        // Both handlers must be removed in OnHide with the same method, or a hidden panel keeps
        // redrawing on every update.
        PluginMM.best_team.model.EventSelfTeamUpdate += UpdateUI;
        PluginMM.bt_js.model.EventMemberSchduleUpdate += UpdateUI;
        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.best_team.model.EventSelfTeamUpdate -= UpdateUI;
        PluginMM.bt_js.model.EventMemberSchduleUpdate -= UpdateUI;
    }

    private void UpdateUI()
    {
        var model = PluginMM.best_team.model;
        // Either piece of data may not be loaded yet; the method stops early, and the subscribed
        // update events call it again later.
        if (model.SelfTeam == null)
            return;

        Assert.AssertTrue(model.SelfTeam.team_info != null);
        SetText("title_txt", model.SelfTeam.team_info.title);

        var schedule = PluginMM.bt_js.model.MemberSchedule;
        if (schedule == null)
            return;

        foreach (var item in schedule)
        {
            // The round number picks the panel and its slot count: 1 fills one slot in
            // final_panel, 2 fills three in semi_panel_1, and any other value fills five in
            // qualify_panel.
            switch(item.round_num)
            {
                case 1:
                    {
                        SetRound(1, item.unique_keys, FindChild("final_panel"));
                        break;
                    }
                case 2:
                    {
                        SetRound(3, item.unique_keys, FindChild("semi_panel_1"));
                        break;
                    }
                default:
                    {
                        SetRound(5, item.unique_keys, FindChild("qualify_panel"));
                        break;
                    }
            }
        }

        // Editing is allowed only when the current role appears in the team's members with is_cpt
        // equal to 1.
        bool can_edit = false;
        foreach (var team_member in PluginMM.best_team.model.SelfTeam.team_info.members)
        {
            if (team_member.is_cpt == 1 && team_member.unique_key == PluginMM.role.model.role.unique_key)
            {
                can_edit = true;
                break;
            }
        }

        SetActive("edit_btn", can_edit);
        SetActive("Text (3)", can_edit);
    }

    void SetRound(int num, List<string> unique_keys, GameObject item)
    {
        // Slots are numbered from 1, so slot i shows unique_keys[i - 1]. For example, with num 3
        // and two keys, slots 1 and 2 show members and slot 3 shows the waiting text. A key that
        // matches no member leaves its slot unchanged.
        for ( int i = 1; i <= num; ++i)
        {
            var view = item.FindChild(string.Format("Text ({0})", i));
            if ( unique_keys != null && unique_keys.Count >= i )
            {
                var unique_key = unique_keys[i - 1];
                foreach (var member in PluginMM.best_team.model.SelfTeam.team_info.members)
                {
                    if (member.unique_key == unique_key)
                    {
                        view.SetText("name_txt", member.nick);
                        // A missing head id falls back to 0 before the head path lookup.
                        var head = member.appear_base_data.head_id ?? 0;
                        var head_path = PluginMM.role.model.GetHeadPath(head, (int)member.appear_base_data.prof, (int)member.appear_base_data.gender);
                        var head_img = view.FindChild("head_img");
                        head_img.SetRawImage(head_path);
                        head_img.SetActive(true);
                    }
                }
            } else
            {
                SetWait(view);
            }    
        }
    }

    void SetWait(GameObject obj)
    {
        obj.SetActive("head_img", false);
        obj.SetText("name_txt", Lang.GetString("ui_wait"));
    }

    protected override void OnClick(string id)
    {
        if (id == "edit_btn")
        {
            // The num given to the selection panel matches the slot count SetRound uses for the
            // round-1 panel here (1) and for the round-2 panel below (3).
            var ns = new BT_juesai_xuanze_panel();
            ns.num = 1;
            ns.Show();
        }
        else if (id == "Text (3)")
        {
            var ns = new BT_juesai_xuanze_panel();
            ns.num = 3;
            ns.Show();
        }
    }
}
