/*
 * Runs a team panel that shows either the player's own team or a list of teams they can join,
 * depending on the model's current team data. OnShow asks the model for the joinable list,
 * subscribes UpdateUI to four model events and refreshes at once. OnHide removes the same
 * handlers. Each refresh restarts a coroutine that rewrites the countdown text on every pass until
 * the sign-up end time. Clicks lead to creating a team, joining one (with a password prompt when
 * the team has a code), leaving, removing a member, or inviting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class BT_TeamLogic : UILogic
{
	BestTeamModel _model;
	RawImage _room_img;
	List _role_list;
	GuiMultiAppearRoom _room;
	List _team_list;
    /// <summary>
    /// Set in UpdateHasTeam before the member list is filled, because UpdateMember reads it to
    /// decide who gets a remove button.
    /// </summary>
    bool _is_captain = false;

	protected override void OnInit()
	{
		_model = PluginMM.best_team.model;

		_room_img = FindChild<RawImage>("room");
		_role_list = FindChild<List>("team/cur_team[1]/member_list");
		_team_list = FindChild<List>("prepare_team_list");

		// The room draws member models into the RawImage found above, so the image must be set
		// before any appearance is placed.
		_room = CustomRoom.CreateRoom<GuiMultiAppearRoom>("bt_team_room");

		_room.SetImage(_room_img);
		_room.SetCameraOrtho(2, 0.1f, 20);
	}

	protected override void OnTerm()
	{
		// Destroys the room created in OnInit so its models do not outlive the panel.
		_room_img = null;

		_role_list = null;

		if (_room != null)
		{
			_room.Destroy();

			_room = null;
		}
	}

	protected override void OnShow()
	{
		_model.GetPrepareTeamList();

		_model.EventSelfTeamUpdate += UpdateUI;
		_model.EventPrepareTeamUpdate += UpdateUI;
		_model.EventConfigUpdate += UpdateUI;
		_model.EventTimeInfoUpdate += UpdateUI;

		// Called directly so the panel shows the model's current data even if none of the events
		// fires.
		UpdateUI();
	}

	protected override void OnHide()
	{
		_model.EventSelfTeamUpdate -= UpdateUI;
		_model.EventPrepareTeamUpdate -= UpdateUI;
		_model.EventConfigUpdate -= UpdateUI;
		_model.EventTimeInfoUpdate -= UpdateUI;
	}

	void UpdateUI()
	{
		// Without SelfTeam data, both sections stay hidden and the countdown is not restarted.
		if(_model.SelfTeam == null)
		{
			SetActive("cur_team[1]", false);

			SetActive("no_team", false);

			return;
		}

		bool update_time = this.Visible;

		if (!update_time)
		{
			return;
		}

		// Stopped before the start below, so only one task named bt_count_time runs after any
		// number of refreshes.
		StopTask("bt_count_time");

		var team_info = _model.SelfTeam.team_info;

		// A team_info whose id is 0 is treated the same as having no team.
		if(team_info != null && team_info.id != 0)
		{
			UpdateHasTeam();
		}
		else
		{
			UpdateNoTeam();
		}

		StartTask("bt_count_time", _CountTime());
	}

	void UpdateNoTeam()
	{
		SetActive("cur_team[1]", false);

		SetActive("no_team", true);

		if (_model.PrepareList != null)
		{
            _team_list.UpdateItems<PackBestTeam.team_base_info>(_model.PrepareList, OnInitTeam);
		}

		SetActive("no_team_bg", _model.PrepareList == null || _model.PrepareList.Count == 0);
	}

    void UpdateHasTeam()
    {
        SetActive("cur_team[1]", true);

        SetActive("no_team", false);

        var data = _model.SelfTeam.team_info;

        // This is the highest member level, shown in the fight text. For example, levels 3, 7 and
        // 5 give 7.
        int max_level = 0;

        // The members are copied, so the empty slots added below do not change the model's list.
        List<PackBestTeam.team_member> team_users = new List<PackBestTeam.team_member>(data.members);

        foreach(var item in team_users)
        {
            if(item.level > max_level)
            {
                max_level = (int)item.level;
            }
        }

        int time_sec = GetLeftSec();

        if(time_sec > 0)
        {
            SetActive("team/cur_team[1]/tfight", true);

            if(data.sort_id != 1)
            {
                SetText("team/cur_team[1]/tfight", Lang.GetString("bt_team_log_1", max_level));
            }
            else
            {
                SetText("team/cur_team[1]/tfight", Lang.GetString("bt_team_log_0"));
            }
        }
        else
        {
            SetActive("team/cur_team[1]/tfight", false);
        }

        // The first member counts as captain. This assumes members holds at least one entry.
        _is_captain = PluginMM.role.model.role.unique_key == team_users[0].unique_key;

        SetText("team/cur_team[1]/title", data.title);

        // The invite button shows only to the captain, and only while server time is at or before
        // the sign-up end.
        bool update_time = TimeUtils.GetServerTimeSec() <= _model.TimeInfo.baoming.end_time;

        SetActive("invite_friend", update_time && _is_captain);

        // Pads the list to five slots. With 3 members, 2 blank members with no appearance data are
        // added. With 5 or more, the loop does not run.
        int data_num = 5 - team_users.Count;

        int i = 0;

        for(i = 1; i <= data_num; i++)
        {
            var empty_member = new PackBestTeam.team_member();

            empty_member.level = 0;

            team_users.Add(empty_member);
        }

        _role_list.UpdateItems<PackBestTeam.team_member>(team_users, UpdateMember);

        // Both layouts are rebuilt first, so the slot positions read below match the final layout.
        _role_list.RebuildSelfLayout(true);

        _room_img.RebuildSelfLayout(true);

        var parent_transform = this._room_img.transform as RectTransform;

        // Slot i maps to room key "team_model_" + i. Its role_pos anchor is converted into the
        // room image's space, then into a view position where the model is placed.
        for(i = 0; i < _role_list.ItemCount; i++)
        {
            var item = _role_list.GetItem(i);

            var member_info = mygui_ext.GetData(item) as PackBestTeam.team_member;

            string str_pos = "team_model_" + i;

            if(member_info.appear_base_data != null)
            {
                var parent_node = mygui_ext.FindChild(item, "role_pos", false, true).transform;

                var new_pos = TransformUtils.CalculatePos2(parent_node, Vector3.zero, parent_transform);

                var pos = TransformUtils.GetViewPos(parent_transform, new_pos);

                RoleAppearData role_data = RoleAppearData.FromTeamAppear(member_info.appear_base_data);

                role_data.horse_id = 0;

                _room.SetAppearPos(str_pos, pos, Vector3.zero, 10);

                _room.SetAppearData(str_pos, role_data, 1);
            }
            else
            {
                // Clears a model left at this key by an earlier refresh when the slot is now
                // empty.
                _room.ClearAppear(str_pos);
            }
        }
    }

    void UpdateMember(GameObject go, PackBestTeam.team_member data)
	{
        // The member is attached to both the item and its remove button, so OnClick can read it
        // from the clicked sender.
        mygui_ext.SetData(go, data);

        mygui_ext.SetData(mygui_ext.FindChild(go, "remove_student", false, true), data);

        bool need_show = data.appear_base_data != null;

        if(!need_show)
        {
            mygui_ext.SetActive(go, "level_bg", false, true);

            return;
        }

        mygui_ext.SetActive(go, "level_bg", true, true);

        var student_name_text = mygui_ext.FindChild<Text>(go, "nick_name", false, true);

        string student_name_text_str = data.nick;

        student_name_text.text = student_name_text_str;

        student_name_text.supportRichText = true;

        mygui_ext.SetText(go, "level_txt", Lang.GetString("bt_team_log_4", data.fc));

        // The captain gets a remove button on every filled slot. Other members get one only on
        // their own slot, and no one does after sign-up ends.
        bool need_show_remove = _is_captain || data.unique_key == PluginMM.role.model.role.unique_key;

        bool update_time = TimeUtils.GetServerTimeSec() <= _model.TimeInfo.baoming.end_time;

        if(!update_time)
        {
            need_show_remove = false;
        }

        mygui_ext.SetActive(go, "remove_student", need_show_remove, true);

        if(!need_show_remove)
        {
            return;
        }

        // The button text is one string on other members' slots and a different one on the
        // player's own slot.
        if(data.unique_key != PluginMM.role.model.role.unique_key)
        {
            mygui_ext.SetText(go, "remove_txt", Lang.GetString("bt_team_log_3"));
        }
        else
        {
            mygui_ext.SetText(go, "remove_txt", Lang.GetString("bt_team_log_2"));
        }
    }

    void OnInitTeam(GameObject go, PackBestTeam.team_base_info team_info)
	{
        mygui_ext.SetText(go, "bili_txt", team_info.title);

        // The join area is active only for teams with fewer than 5 members, and it carries the
        // team data OnClick reads.
        mygui_ext.SetActive(go, "enabled_join_bg", team_info.member_num < 5, true);

        mygui_ext.SetActive(go, "tuijian_icon", team_info.sort_id == 1, true);

        mygui_ext.SetText(go, "part_num_txt", string.Format("{0}/5", team_info.member_num.ToString()));

        mygui_ext.SetData(mygui_ext.FindChild(go, "enabled_join_bg", false, true), team_info);

        mygui_ext.SetActive(go, "passwd_icon", team_info.is_code > 0, true);

        mygui_ext.SetText(go, "bg/tfight", Lang.GetString("bt_team_log_6", team_info.total_fc.ToString()));

        mygui_ext.SetText(go, "team_txt", team_info.cpt_nick);
	}

	/// <summary>
	/// Loops until the task is stopped. Before sign-up ends it shows the time left. After that it
	/// shows one of three texts, based on the team and its level_key.
	/// </summary>
	IEnumerator _CountTime()
	{
		while (true)
		{
			int time_sec = GetLeftSec();

			if (time_sec > 0)
			{
				string time_text = Lang.GetString("bt_team_log_8", TimeUtils.Format_Time_By_Seconds(time_sec, true));

				SetText("time", time_text);
			}
			else if (_model.SelfTeam == null || _model.SelfTeam.team_info == null)
			{
				SetText("time", Lang.GetString("bt_team_log_7"));
			}
			else
			{
				int? group_id = _model.SelfTeam.team_info.level_key;

				// A null or zero level_key gets the generic text instead of the model's group
				// string.
				if (group_id.HasValue && group_id.Value != 0)
				{
					SetText("time", _model.GetSelfSaiquString());
				}
				else
				{
					SetText("time", Lang.GetString("bt_team_log_9"));
				}
			}

			yield return 500;
		}
	}

	int GetLeftSec()
	{
		// For example, an end time of 1000 and a server time of 940 give 60. A server time of 1010
		// gives -10, which is clamped to 0.
		int left_sec = _model.TimeInfo.baoming.end_time - TimeUtils.GetServerTimeSec();

        bool leftFlag = left_sec >= 0;
		if(!leftFlag)
		{
            left_sec = 0;
		}

		return left_sec;
	}

	protected override void OnClick(string str)
	{
		if (str == "create_team")
		{
            _model.control.ShowCreateTeamPanel(true);
		}
        else if (str == "enabled_join_bg")
        {
            PackBestTeam.team_base_info team_info = mygui_ext.GetData(_cur_sender) as PackBestTeam.team_base_info;
            if(team_info == null)
            {
                Log.LogError("team info is null");

                return;
            }
            // A nonzero is_code means the team needs a password. The entered text is passed to
            // JoinTeam.
            if(team_info.is_code != 0)
            {
                PasswordPanel password_panel = new PasswordPanel();
                password_panel.Show((text)=>
                {
                    _model.JoinTeam(team_info.id, text);
                }, Lang.GetString("bt_team_log_10"));

                return;
            }

            _model.JoinTeam(team_info.id);
        }
        else if (str == "remove_student")
        {
            PackBestTeam.team_member data = mygui_ext.GetData(_cur_sender) as PackBestTeam.team_member;
            if(data == null)
            {
                return;
            }
            // On the player's own slot the confirmation quits the team. On anyone else's slot it
            // removes that member by unique_key.
            bool is_self = data.unique_key == PluginMM.role.model.role.unique_key;
            if(is_self)
            {
                CommonMessagePanel.ShowYesNo("", Lang.GetString("bt_team_log_11"), ()=>
                {
                    _model.QuitTeam();
                });
            }
            else
            {
                CommonMessagePanel.ShowYesNo("", Lang.GetString("bt_team_log_12", data.nick), () => 
                {
                    _model.KillRole(data.unique_key);
                });
            }
        }
        else if(str == "invite_friend")
        {
            // Opens the invite panel with the current team's title.
            new BT_PasswdPanel().Show(-1, _model.SelfTeam.team_info.title);
        }
	}
}
