/*
 * Drives the hero-way team panel. When the player has a team, it lists the members and renders
 * each member's 3D model in a room drawn onto a RawImage; otherwise it shows the list of teams the
 * player can join. OnInit creates the room, finds the widgets and subscribes updateview to the
 * model's OnTeamupdate, and OnTerm undoes both. OnShow asks the model for fresh data and redraws
 * at once from cached data, and each later model update redraws again. Clicks are routed by widget
 * id, mostly to a yes/no prompt followed by a model request, and drags rotate a member's model.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using mygui2;
using UnityEngine.UI;

public class HerowayMyLogic : UILogic
{
    GameObject m_joinboxGo;
    GameObject m_teamboxGo;
    List m_roomlist;
    GuiMultiAppearRoom m_room;
    RawImage m_room_img;

    /// <summary>
    /// Score threshold for disbanding: OnClick allows disbanding only when the team score is at or
    /// below this value.
    /// </summary>
    int del_score_limit = entity.HeroWayDefs.DISBAND_SCORE;

    HerowayModel m_model;
    protected override void OnInit()
    {
        // The room must exist before SetImage and SetCameraOrtho below use it.
        m_room = CustomRoom.CreateRoom<GuiMultiAppearRoom>("Hero/HerowayRoom");

        m_joinboxGo = FindChild("joinbox");
        m_teamboxGo = FindChild("teambox");
        m_roomlist = mygui_ext.FindChild(m_teamboxGo, "list").GetComponent<List>();
        m_room_img = mygui_ext.FindChild<RawImage>(m_teamboxGo, "room_img");
        m_room.SetImage(m_room_img);
        // The OnTeamupdate subscription made here must be removed in OnTerm, or the shared model
        // would keep calling this panel after it is terminated.
        m_model = (HerowayModel)(PluginMM.heroway.model);
        m_model.OnTeamupdate += updateview;
        m_room.SetCameraOrtho(2f, 0.1f, 20f);
    }
    protected override void OnTerm()
    {
        m_model.OnTeamupdate -= updateview;
        // Nulling after Destroy keeps a second OnTerm from destroying the room twice.
        if (m_room != null)
        {
            m_room.Destroy();
            m_room = null;
        }
    }
    protected override void OnShow()
    {
        // The request is chosen from the cached team info, and updateview below draws that cached
        // state until the model's response fires OnTeamupdate.
        if (m_model.my_teaminfo != null)
        {
            m_model.SendGetMyteamInfo();
        }
        else
        {
            m_model.SendGetJoinTeamList();
        }
        updateview();
    }
    void updateview()
    {
        // Updates that arrive while the panel is hidden are dropped; OnShow redraws on the next
        // show.
        if (!Visible)
        {
            return;
        }
        if (m_model.my_teaminfo != null)
        {
            //有队伍
            m_teamboxGo.SetActive(true);
            m_joinboxGo.SetActive(false);
            updateTeam();
        }
        else
        {
            //无队伍
            m_teamboxGo.SetActive(false);
            m_joinboxGo.SetActive(true);
            updateJoinview();
        }
    }
    /// <summary>
    /// Rebuilds the member rows, then places each row's model in the room at that row's on-screen
    /// position. It then sets the title, password and disband controls and the bottom buttons,
    /// depending on whether the run has started and whether the local player is captain.
    /// </summary>
    void updateTeam()
    {
        m_roomlist.RemoveAllItems();
        RectTransform target = m_room_img.transform as RectTransform;
        bool is_cpt = false;
        bool is_confirm = false;
        string my_unique_key = PluginMM.role.model.role.unique_key;
        // The local player's own entry; its is_cpt decides below whether ready icons are shown for
        // the other rows.
        PackHeroWay.team_member my_member = m_model.my_teaminfo.members.Find(delegate (PackHeroWay.team_member x)
        {
            return x.unique_key == my_unique_key;
        });

        int i = 0;
        //显示队伍成员信息
        for (i = 0; i < m_model.my_teaminfo.members.Count; i++)
        {
            PackHeroWay.team_member member = m_model.my_teaminfo.members[i];
            GameObject item_GO = m_roomlist.AddItem();
            GameObject memberdata_GO = mygui_ext.FindChild(item_GO, "memberdata");
            mygui_ext.SetText(mygui_ext.FindChild(memberdata_GO, "name"), member.nick);
            mygui_ext.SetText(mygui_ext.FindChild(memberdata_GO, "fc_txt"), Lang.GetString("HEROWAY_3_103", member.fc));
            GameObject state_GO = mygui_ext.FindChild(memberdata_GO, "state_img");
            state_GO.SetActive(false);
            // Only a captain sees ready icons, and only on rows other than their own.
            if (my_member.is_cpt == 1 && member.unique_key != my_unique_key)
            {
                //队长查看队员的准备状态
                state_GO.SetActive(true);
                if (member.is_confirm == 1)
                {
                    mygui_ext.SetSprite(state_GO, "done_Redy");
                }
                else
                {
                    mygui_ext.SetSprite(state_GO, "done_noRedy");
                }
            }
            GameObject menu_btn = mygui_ext.FindChild(memberdata_GO, "menu_btn");
            // The row carries the member so the model loop and OnDrag can read it back; the button
            // carries it for the menu_btn branch of OnClick.
            mygui_ext.SetData(menu_btn, member);
            mygui_ext.SetData(item_GO, member);
            if (member.is_cpt == 1 && member.unique_key == my_unique_key)
            {
                is_cpt = true;
            }
            if (member.unique_key == my_unique_key)
            {
                is_confirm = member.is_confirm == 1;
            }
            menu_btn.SetActive(false);
            // Before the start, the menu button appears on the player's own row (leads to quit)
            // and on every non-captain row (leads to kick), so the captain's row never shows one
            // to others.
            if (m_model.my_teaminfo.is_start == 0 && (member.unique_key == my_unique_key || member.is_cpt == 0))
            {
                menu_btn.SetActive(true);
            }
        }

        // Layout is rebuilt before the appear_rect positions are read below; otherwise newly added
        // rows would report stale positions.
        m_roomlist.RebuildSelfLayout(true);
        m_room_img.RebuildSelfLayout(true);
        // Only slots member_0 and member_1 are cleared, matching the two-member limit checked when
        // joining.
        for (i = 0; i < 2; i++)
        {
            m_room.ClearAppear("member_" + i);
        }

        //显示模型信息
        for (i = 0; i < m_roomlist.ItemCount; i++)
        {
            // Slot ids follow row order, so row i's model is always member_i.
            string id = "member_" + i;
            GameObject appear_btn = m_roomlist.GetItem(i);
            PackHeroWay.team_member member = mygui_ext.GetData(appear_btn) as PackHeroWay.team_member;
            Transform appear_rect = mygui_ext.FindChild(appear_btn, "appear_rect").transform;
            // Maps the row's appear_rect into the room image's space and then to view coordinates,
            // so the model is drawn over its own row.
            UnityEngine.Vector3 pos = TransformUtils.CalculatePos2(appear_rect, UnityEngine.Vector3.zero, target);
            UnityEngine.Vector2 view_pos = TransformUtils.GetViewPos(target, pos);
            RoleAppearData appear_data = RoleAppearData.FromTeamAppear(member.appear_base_data);
            m_room.SetAppearPos(id, view_pos, UnityEngine.Vector3.zero, 10f);
            m_room.SetAppearData(id, appear_data);
        }

        GameObject member_area = FindChild("member_area");
        mygui_ext.SetText(mygui_ext.FindChild(member_area, "Text"), m_model.my_teaminfo.title);
        GameObject pass_GO = mygui_ext.FindChild(member_area, "pass_img");
        GameObject btndel = mygui_ext.FindChild(member_area, "btn_daytionew");
        // Once started, the password icon is hidden and the disband button shown; before that,
        // only the captain gets the password icon.
        if (m_model.my_teaminfo.is_start == 1)
        {
            pass_GO.SetActive(false);
            btndel.SetActive(true);
        }
        else
        {
            //只有队长可以设置密码
            pass_GO.SetActive(is_cpt);
            btndel.SetActive(false);
        }

        GameObject start_GO = mygui_ext.FindChild(m_teamboxGo, "btn_start");
        GameObject confirm_GO = mygui_ext.FindChild(m_teamboxGo, "btn_confirm");
        GameObject done_GO = mygui_ext.FindChild(m_teamboxGo, "done");
        GameObject rank_GO = mygui_ext.FindChild(m_teamboxGo, "rank_info");
        GameObject quick_join_GO = mygui_ext.FindChild(m_teamboxGo, "btn_quick_join");
        start_GO.SetActive(false);
        confirm_GO.SetActive(false);
        done_GO.SetActive(false);
        rank_GO.SetActive(false);
        quick_join_GO.SetActive(false);
        // A global_rank of 0 selects the text without a global rank; otherwise both local and
        // global ranks are shown.
        if (m_model.my_teaminfo.is_start == 1)
        {
            rank_GO.SetActive(true);
            if (m_model.global_rank == 0)
            {
                mygui_ext.SetText(rank_GO, Lang.GetString("HEROWAY_3_104", m_model.my_teaminfo.score, m_model.local_rank));
            }
            else
            {
                mygui_ext.SetText(rank_GO, Lang.GetString("HEROWAY_3_105", m_model.my_teaminfo.score, m_model.local_rank, m_model.global_rank));
            }
            quick_join_GO.SetActive(true);
        }
        else
        {
            // Before the start the captain sees only the start button; a member sees confirm while
            // not ready and done once ready, e.g. is_confirm 0 shows btn_confirm.
            start_GO.SetActive(is_cpt);
            if (!is_cpt)
            {
                confirm_GO.SetActive(!is_confirm);
                done_GO.SetActive(is_confirm);
            }
        }
    }
    void updateJoinview()
    {
        GameObject member_area = FindChild("member_area");
        mygui_ext.SetText(mygui_ext.FindChild(member_area, "Text"), Lang.GetString("HEROWAY_3_99"));
        mygui_ext.FindChild(member_area, "pass_img").SetActive(false);
        GameObject btndel = mygui_ext.FindChild(member_area, "btn_daytionew");
        btndel.SetActive(false);
        // With no list received yet it returns after resetting the header, leaving the existing
        // list rows as they are.
        if (m_model.join_teamlist == null)
        {
            return;
        }
        bool is_empty = m_model.join_teamlist.Count == 0;
        mygui_ext.FindChild(m_joinboxGo, "null_bg").SetActive((is_empty));
        List list = mygui_ext.FindChild(m_joinboxGo, "content").GetComponent<List>();
        list.RemoveAllItems();
        if (is_empty)
        {
            return;
        }
        for (int i = 0; i < m_model.join_teamlist.Count; i++)
        {
            PackHeroWay.team_base_info teaminfo = m_model.join_teamlist[i];
            GameObject item = list.AddItem();
            GameObject item_info = mygui_ext.FindChild(item, "item_info");
            mygui_ext.FindChild(item_info, "pass_img").SetActive(teaminfo.is_code == 1);
            mygui_ext.SetText(mygui_ext.FindChild(item_info, "faction_name"), teaminfo.title);
            mygui_ext.SetText(mygui_ext.FindChild(item_info, "msg_txt"), teaminfo.cpt_nick);
            mygui_ext.SetText(mygui_ext.FindChild(item_info, "power_num"), teaminfo.total_fc.ToString());
            mygui_ext.SetText(mygui_ext.FindChild(item_info, "num_info"), teaminfo.member_num.ToString());

            GameObject cap_info = mygui_ext.FindChild(item_info, "cap_info");
            GameObject btn_join = mygui_ext.FindChild(cap_info, "btn_join");
            GameObject member_info = mygui_ext.FindChild(cap_info, "member_info");
            // Join is offered only below two members, e.g. member_num 2 hides the button for that
            // team.
            btn_join.SetActive(teaminfo.member_num < 2);
            mygui_ext.SetData(btn_join, teaminfo);
            mygui_ext.SetData(member_info, teaminfo);
        }
    }
    /// <summary>
    /// Dispatches on the clicked widget's id; _cur_sender is that widget, and its attached data
    /// identifies the team or member.
    /// </summary>
    protected override void OnClick(string id)
    {
        if (id == "btn_build")
        {
            PluginMM.heroway.ShowBuildPanel();
        }
        else if (id == "pass_img")
        {
            //设置密码
            PluginMM.heroway.ShowPasspanel(Lang.GetString("HEROWAY_3_106"), (pass) =>
            {
                PluginMM.heroway.model.SendSetpass(pass);
            });
        }
        else if (id == "done")
        {
            //准备
            PluginMM.heroway.model.Sendconfirm(true);
        }
        else if (id == "btn_confirm")
        {
            // The done widget sends Sendconfirm(true) at once, while this button asks first and
            // then sends Sendconfirm(false).
            CommonMessagePanel.ShowYesNo("", Lang.GetString("HEROWAY_3_107"), () =>
            {
                PluginMM.heroway.model.Sendconfirm(false);
            });
        }
        else if (id == "btn_start")
        {
            // With two or more members, starting requires every member's is_confirm to be 1, and
            // any 0 shows a tip instead; with fewer members a different prompt is shown and the
            // start is sent anyway.
            if (m_model.my_teaminfo.members.Count >= 2)
            {
                bool has_no_confirm = false;
                for (int i = 0; i < m_model.my_teaminfo.members.Count; i++)
                {
                    if (m_model.my_teaminfo.members[i].is_confirm == 0)
                    {
                        has_no_confirm = true;
                        break;
                    }
                }
                if (!has_no_confirm)
                {
                    CommonMessagePanel.ShowYesNo("", Lang.GetString("HEROWAY_3_97"), () =>
                    {
                        PluginMM.heroway.model.SendStart();
                    });
                }
                else
                {
                    BaseMM.notice.ShowTip(Lang.GetString("HEROWAY_3_109"));
                }
            }
            else
            {
                CommonMessagePanel.ShowYesNo("", Lang.GetString("HEROWAY_3_108"), () =>
                {
                    PluginMM.heroway.model.SendStart();
                });
            }
        }
        else if (id == "member_info")
        {
            PluginMM.heroway.ShowViewpanel(mygui_ext.GetData(_cur_sender) as PackHeroWay.team_base_info);
        }
        else if (id == "btn_quick_join")
        {
            //快速加入
            PluginMM.team.EnterDirect(17, 0);
        }
        else if (id == "btn_join")
        {
            var teaminfo = _cur_sender.GetData() as PackHeroWay.team_base_info;
            // Teams with a password prompt for it and pass it as a string; open teams are joined
            // by id alone.
            if (teaminfo.is_code == 1)
            {
                PluginMM.heroway.ShowPasspanel(Lang.GetString("HEROWAY_3_100"), (pass) =>
                 {
                     PluginMM.heroway.model.SendJoinTeam(teaminfo.id, (string)pass);
                 });
            }
            else
            {
                PluginMM.heroway.model.SendJoinTeam(teaminfo.id);
            }
        }
        else if (id.StartsWith("member_item"))
        {
            //菜单按钮
            var memberinfo = _cur_sender.GetData() as PackHeroWay.team_member;
            // The menu is never opened for the player's own row.
            if (PluginMM.role.model.role.unique_key != memberinfo.unique_key)
            {
                ShowMenu(mygui_ext.FindChild(((Component)_cur_sender).gameObject, "right_menu"), memberinfo);
            }
        }
        else if (id == "btn_daytionew")
        {
            // A score equal to the limit still counts as allowed; one point above it shows the tip
            // instead of the prompt.
            if (m_model.my_teaminfo.score > del_score_limit)
            {
                BaseMM.notice.ShowTip(Lang.GetString("HEROWAY_3_98", del_score_limit));
            }
            else if (m_model.my_teaminfo.score <= del_score_limit)
            {
                CommonMessagePanel.ShowYesNo("", Lang.GetString("HEROWAY_3_94", del_score_limit), () =>
                {
                    PluginMM.heroway.model.SendDelTeam();
                });
            }
        }
        else if (id == "menu_btn")
        {
            // Another member's button offers a kick; for the player's own button, a captain is
            // asked to quit, a ready member only gets a tip, and a not-ready member is asked to
            // quit.
            var memberinfo = _cur_sender.GetData() as PackHeroWay.team_member;
            if (memberinfo.unique_key != PluginMM.role.model.role.unique_key)
            {
                //踢出队员
                CommonMessagePanel.ShowYesNo("", Lang.GetString("HEROWAY_3_111", memberinfo.nick), () =>
                {
                    PluginMM.heroway.model.SendKickTeam(memberinfo.unique_key);
                });
            }
            else if (memberinfo.is_cpt == 1)
            {
                //退出队伍
                CommonMessagePanel.ShowYesNo("", Lang.GetString("HEROWAY_3_95"), () =>
                {
                    PluginMM.heroway.model.SendQuitTeam();
                });
            }
            else if (memberinfo.is_confirm == 1)
            {
                BaseMM.notice.ShowTip(Lang.GetString("HEROWAY_3_96"));
            }
            else
            {
                //退出队伍
                CommonMessagePanel.ShowYesNo("", Lang.GetString("HEROWAY_3_110"), () =>
                {
                    PluginMM.heroway.model.SendQuitTeam();
                });
            }
        }
    }
    protected override void OnDrag(string id)
    {
        // Rows carry their member data, so a drag on anything else finds no member and is ignored.
        PackHeroWay.team_member member = mygui_ext.FindData<PackHeroWay.team_member>(_cur_sender);
        if (member == null)
        {
            return;
        }
        int index = ((Component)_cur_sender).transform.GetSiblingIndex();
        // The sibling index is offset by one to reach the slot id, e.g. sibling index 1 rotates
        // member_0.
        string appear_id = "member_" + (index - 1);
        UnityEngine.EventSystems.DragEventData drag_data = _cur_event_data.drag_data;
        UnityEngine.Vector2 delta = drag_data.GetDeltaDragRate();
        // Scales the horizontal drag rate into degrees: a rate of 0.5 turns the model by -90
        // degrees, and the sign makes a rightward drag give a negative angle.
        float angle = -delta.x * 180f;
        m_room.SetAppearPos_RotateY(appear_id, angle);
    }
    private void ShowMenu(GameObject go, PackHeroWay.team_member memberinfo)
    {
        // The menu has a single entry, and its select_index 1 is the value OnSelectMenu checks.
        List<SimpleMenuItem> items = new List<SimpleMenuItem>();

        SimpleMenuItem item = null;

        item = new SimpleMenuItem();
        item.title = Lang.GetString("HEROWAY_3_102");
        item.select_index = 1;
        item.data = memberinfo;
        items.Add(item);
        SimpleMenuPanel.Show(items, new SimpleMenuPanel.SimpleMenuSelectHandler(OnSelectMenu), go);



    }
    private void OnSelectMenu(SimpleMenuItem item)
    {
        ulong gcid = 0;
        PackHeroWay.team_member memberinfo = (PackHeroWay.team_member)item.data;
        if (item.select_index == 1)
        {
            //私聊
            int serverid = ObjUtils.GetAidByGcid(PluginMM.role.model.role.gcid);
            gcid = ObjUtils.GetGcid(serverid, memberinfo.cid);
            // A missing head_id falls back to icon 0.
            int? head_id = memberinfo.appear_base_data.head_id;
            int icon_id = 0;
            if (head_id.HasValue)
            {
                icon_id = head_id.Value;
            }
            PluginMM.chat_sys.OpenChatSecret(gcid, memberinfo.unique_key, memberinfo.nick, memberinfo.vip, (int)memberinfo.appear_base_data.gender, memberinfo.prof, icon_id, 0);
        }
    }
}
