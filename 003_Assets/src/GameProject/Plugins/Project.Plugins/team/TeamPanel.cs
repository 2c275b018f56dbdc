/*
 * Runs the team lobby panel. It lists members, padded with empty slots up to the activity's
 * maximum, and draws each member's 3D appearance in a room image lined up with its list slot.
 * Captain-only buttons are shown or hidden, and the panel leaves the team once it can no longer
 * enter the activity. UpdateUI runs on OnShow and on TeamInfoChangeEvent, and caches _team_info,
 * _abase, _abase2 and the captain flag through UpdateTeamInfo before the list, buttons, title and
 * room are refreshed. OnUpdate refreshes the robot cooldown and title every frame and runs the
 * leave check at most once per second. Dragging a slot rotates that member's model.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using entity;
using mygui2;
using PackTeam;

class TeamPanel : MyPanel2
{
    private RawImage _room_img;
    private List _role_list;
    /// <summary>
    /// Created in OnInit from Configs.TeamRoomId and rendered into _room_img; OnTerm destroys it.
    /// </summary>
    private GuiMultiAppearRoom _room;

    private team_detail_info _team_info;
    private ActiveBase _abase;
    private ActiveSubBase _abase2;
    private ulong _my_gcid;
    private ulong _cap_gcid;
    /// <summary>
    /// True when this player's gcid equals the captain's gcid; set in UpdateTeamInfo.
    /// </summary>
    private bool _is_caption;
    /// <summary>
    /// Set once a leave request is sent so CheckEndGame stops checking; OnShow resets it.
    /// </summary>
    private bool _has_send_leave;
    /// <summary>
    /// True when the robot button is shown; it also gates the per-frame cooldown label refresh.
    /// </summary>
    private bool _has_req_robot;

    private ChatShowListPanel _chat_bar;

    #region 初始化

    protected override void OnInit()
    {
        _room_img = FindChild<RawImage>("room_img", false, true);
        _role_list = FindChild<List>("list", false, true);
        _room = CustomRoom.CreateRoom<GuiMultiAppearRoom>(Configs.TeamRoomId);
        _room.SetImage(_room_img);
        _room.SetCameraOrtho(2, 0.1f, 20);
        // OnTerm removes this handler. While the panel is hidden, UpdateUI ignores events, and
        // OnShow then does a full refresh.
        PluginMM.team.model.TeamInfoChangeEvent += UpdateUI;
    }

    protected override void OnTerm()
    {
        PluginMM.team.model.TeamInfoChangeEvent -= UpdateUI;
        _room_img = null;
        _role_list = null;
        if (null == _room)
            return;

        _room.Destroy();
        _room = null;
    }

    #endregion

    #region 打开

    protected override void OnShow()
    {
        _has_send_leave = false;
        UpdateUI();
    }

    #endregion

    #region 更新

    protected override void OnUpdate()
    {
        UpdateReqRobotCD();
        UpdateTitle();
        CheckEndGame();
    }

    /// <summary>
    /// CheckEndGame skips until Time.time reaches this; btn_enter pushes it 3 seconds ahead.
    /// </summary>
    private float _time_next_check_state;
    private void CheckEndGame()
    {
        if (_has_send_leave)
            return;

        if (Time.time < _time_next_check_state)
            return;

        // Example: at Time.time 10.2 the next check happens at 11.2 or later.
        _time_next_check_state = Time.time + 1;
        // If the team can still enter this activity and sub-activity, nothing is done; otherwise
        // exactly one non-forced leave is sent.
        if (PluginMM.team.IsCanEntry(_abase.id, _abase2.id, false, true))
            return;

        //发送离开
        PluginMM.team.LeaveTeam(false);
        _has_send_leave = true;
    }

    private void UpdateTeamInfo()
    {
        var model = PluginMM.team.model;
        _team_info = model.team_info;

        // The sub-activity comes from the team's child type, and its parent comes from
        // game_type_id. Both use dictionary indexers, so an id that is not in the maps throws.
        _abase2 = DB.ActiveSubBaseMap[(int)_team_info.child_game_type_id];
        _abase = DB.ActiveBaseMap[_abase2.game_type_id];

        _my_gcid = PluginMM.role.model.role.gcid;
        _cap_gcid = _team_info.captain_gcid;
        _is_caption = _cap_gcid == _my_gcid;
    }

    private void UpdateUI()
    {
        if (!Visible)
            //当没有可见时
            return;

        // UpdateTeamInfo must come first because the other steps read its cached fields.
        // UpdateRoom comes last because it reads the list items that UpdateMemList fills.
        UpdateTeamInfo();
        UpdateMemList();
        UpdateButtons();
        UpdateTitle();
        UpdateRoom();
    }

    private void UpdateMemList()
    {
        // Copies the members so that padding never changes _team_info.members. Example: a max of 4
        // with 2 members adds two placeholders with gcid 0.
        var mems = new List<team_member>(_team_info.members);
        while (mems.Count < _abase.member_num_max)
        {
            var data = new team_member();
            data.gcid = 0;
            mems.Add(data);
        }

        // UpdateMember binds each entry, including the placeholders, to a list item.
        _role_list.UpdateItems(mems, UpdateMember, 0);
    }

    private void UpdateButtons()
    {
        bool is_caption = _is_caption;
        bool may_robot = _abase.is_can_robot != 0;
        // The robot button needs both captaincy and an activity that allows robots.
        _has_req_robot = is_caption && may_robot;
        bool may_invite = _abase.id != (int)TeamTypeId.LeaveMine;
        bool is_arena = _abase.id == (int)TeamTypeId.Arena;

        GameObject go = FindChild("btns", false, true);
        mygui_ext.SetActive(go, "btn_invite", is_caption && may_invite, true);
        mygui_ext.SetActive(go, "btn_change_passwd", is_caption, true);
        mygui_ext.SetActive(go, "btn_robot", _has_req_robot, true);
        mygui_ext.SetActive(go, "btn_enter", is_caption, true);

        string msg = null;
        if (is_arena && !is_caption)
            msg = Lang.GetString("team-lab-wait-captain", _abase2.child_game_title, 1);
        SetTextAndActive("lab_msg", msg);

        string income_multi = null;
        if (is_arena && is_caption)
        {
            // A null multiplier counts as 0; 1.25 becomes 125.
            int round_income = Mathf.RoundToInt((_team_info.captain_income_multi ?? 0) * 100);
            income_multi = Lang.GetString("team-lab-income-multi2", round_income);
        }
        mygui_ext.SetTextAndActive(go, "lab_captian_income_multi", income_multi);
    }

    private void UpdateReqRobotCD()
    {
        if (!Visible)
            return;

        if (!_has_req_robot)
            return;

        // The label shows formatted time only while the cooldown is positive; otherwise it gets
        // null text.
        int cd = PluginMM.team.GetReqRobotWaitSec();
        string cd_str = null;
        //	如果冷却中
        if (cd > 0)
            cd_str = TimeUtils.Format_Time_By_Seconds(cd, false);

        GameObject go = FindChild("btn_robot", false, true);
        mygui_ext.SetText(go, "lab_cd", cd_str);
    }

    private void UpdateTitle()
    {
        if (!Visible)
            return;

        string title = GetTiitleDesc(_abase, _abase2);
        // When boss war is open for a FightOnline team, a fixed order title is shown. Otherwise
        // game_title is shown, then replaced by GetTiitleDesc's text when that is non-null.
        bool game_order_open_new = PluginMM.server_info.model.IsBossWarOpen() && _abase.id == (int)TeamTypeId.FightOnline;
        if (game_order_open_new)
            mygui_ext.SetText(gameObject, "lab_title", Lang.GetString("team-boss-atk-order"));
        else
            mygui_ext.SetText(gameObject, "lab_title", _abase.game_title);

        if (!game_order_open_new && title != null)
            mygui_ext.SetText(gameObject, "lab_title", title);
    }

    /// <summary>
    /// Xxz and Arena titles use the sub-activity title, FightOnline and LeaveMine use the wait-time
    /// text, and other types return null. The arguments are cast, so other types throw.
    /// </summary>
    private static string GetTiitleDesc(object abase, object abase2)
    {
        int abase_id = ((ActiveBase)abase).id;
        switch (abase_id)
        {
            case (int)TeamTypeId.Xxz:
            case (int)TeamTypeId.Arena:
                return ((ActiveSubBase)abase2).child_game_title;

            case (int)TeamTypeId.FightOnline:
            case (int)TeamTypeId.LeaveMine:
                return GetWaitTime(abase);

            default:
                return null;
        }
    }

    private static string GetWaitTime(object abase)
    {
        // A wait of zero or less picks one string; a positive wait is formatted into another.
        int sec = PluginMM.team.model.GetGameWaitTime((uint)((ActiveBase)abase).id);
        if (sec <= 0)
            return Lang.GetString("team-lab-time-suanle");

        string f = TimeUtils.Format_Time_By_Seconds(sec, false);
        return Lang.GetString("team-lab-time-suanle2", f);
    }

    private void UpdateRoom()
    {
        // Layouts are rebuilt first so slot positions are current before they are converted into
        // room coordinates.
        _role_list.RebuildSelfLayout(true);
        _room_img.RebuildSelfLayout(true);

        var trans = (_room_img.transform as RectTransform);
        for (int i = 0; i < _role_list.ItemCount; i++)
        {
            var go = _role_list.GetItem(i);
            var data = mygui_ext.GetData(go) as team_member;

            // Appearance ids "u0", "u1", … follow list index, so empty slots clear any model left
            // in that index.
            string id = "u" + i;
            bool have_u = data.gcid != 0;
            if (!have_u)
            {
                _room.ClearAppear(id);
                continue;
            }

            var role = mygui_ext.FindChild(go, "role", false, true).transform;
            // Gets the role anchor's position relative to the room image, then converts it to a
            // view position for the room camera.
            var pos = TransformUtils.CalculatePos2(role, Vector3.zero, trans);
            var pos2 = TransformUtils.GetViewPos(trans, new Vector2(pos.x, pos.y));
            var data2 = RoleAppearData.FromTeamAppear(data.appear_base_data);
            // horse_id is cleared before the appearance is applied.
            data2.horse_id = 0;
            _room.SetAppearPos(id, pos2, Vector3.zero, 10, 0, false);
            _room.SetAppearData(id, data2, 1);
        }
    }

    private void UpdateMember(GameObject go, team_member data)
    {
        mygui_ext.SetData(go, data);

        // Placeholder slots only hide "add" and return, so their labels are not rewritten.
        bool have_u = data.gcid != 0;
        if (!have_u)
        {
            mygui_ext.SetActive(go, "add", false, true);
            return;
        }

        mygui_ext.SetActive(go, "add", true, true);

        string gang_str = data.nick;
        bool is_exist = PluginMM.gang.isSameGang(data.gcid);
        if (is_exist)
            gang_str += PluginMM.gang.GetSameGangStr();

        var lab_name = mygui_ext.FindChild<Text>(go, "lab_name", false, true);
        lab_name.text = gang_str;
        lab_name.supportRichText = true;

        string fc_format = Lang.GetString("const-lab-fc-format", data.fc);
        mygui_ext.SetText(go, "lab_fc", fc_format);

        // The captain sees kick on every member; others see it only on their own entry, where
        // clicking it leaves the team.
        bool show_kick = _is_caption || data.gcid == _my_gcid;
        mygui_ext.SetActive(go, "kick", show_kick, true);
    }

    #endregion

    #region 点击按钮

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "kick":
                {
                    // Reads the team_member stored by UpdateMember on the clicked slot.
                    var dt = mygui_ext.FindData<team_member>(_cur_sender);
                    bool is_my = (dt.gcid == _my_gcid);
                    if (!is_my)
                        PluginMM.team.Kick(dt);
                    else
                        PluginMM.team.LeaveTeam(true);
                    break;
                }

            case "btn_invite":
                ShowInvite();
                break;

            case "btn_enter":
                PluginMM.team.EnterGame();
                // After entering, the next end check waits 3 seconds instead of 1.
                _time_next_check_state = Time.time + 3;
                break;

            case "btn_change_passwd":
                PluginMM.team.ResetPasswd();
                break;

            case "btn_robot":
                PluginMM.team.ReqRobot();
                break;
        }
    }

    private void ShowInvite()
    {
        // Exercise teams skip the menu and go straight to option 3.
        bool use_selection = _abase.id != (int)TeamTypeId.Exercise;
        if (!use_selection)
        {
            SimpleMenuItem itm = new SimpleMenuItem();
            itm.data = 3;
            OnSelectMenu(itm);
            return;
        }

        var items = new List<SimpleMenuItem>();

        var item_friend = new SimpleMenuItem();
        item_friend.title = Lang.GetString("team-invite-friends");
        item_friend.data = 1;
        items.Add(item_friend);

        var item_gang = new SimpleMenuItem();
        item_gang.title = Lang.GetString("team-invite-gang");
        item_gang.data = 2;
        items.Add(item_gang);

        // The menu is anchored to the clicked button, and the chosen item comes back through
        // OnSelectMenu.
        SimpleMenuPanel.Show(items, new SimpleMenuPanel.SimpleMenuSelectHandler(OnSelectMenu), (_cur_sender as Component).gameObject);
    }

    private void OnSelectMenu(SimpleMenuItem item)
    {
        // Code 1 picks a friend as target, code 2 sends the invite unchanged, and code 3 sets
        // is_gang_invite. All three send the abase, abase2 and team_info copied here.
        int iid = (int)item.data;

        var param = new TeamInviteParam();
        param.abase = _abase;
        param.abase2 = _abase2;
        param.team_info = _team_info;

        switch (iid)
        {
            case 1:
                // The lambda captures param, sets its target to the picked friend, then sends.
                PluginMM.friend.ShowFriendSelectPanel(friend =>
                {
                    param.target = friend;
                    PluginMM.team.SendTeamInvite(param);
                }, 0);
                break;

            case 2:
                PluginMM.team.SendTeamInvite(param);
                break;

            case 3:
                param.is_gang_invite = true;
                PluginMM.team.SendTeamInvite(param);
                break;
        }
    }

    #endregion

    #region 拖动

    protected override void OnDrag(string id)
    {
        var data = mygui_ext.FindData<team_member>(_cur_sender);
        if (data == null)
            return;

        // id 和每个模型是绑定了的，所以旋转不用考虑id映射
        int idx = ((_cur_sender as Component).transform.GetSiblingIndex());
        string app_id = "u" + (idx - 1);

        var dragdata = _cur_event_data.drag_data;
        var rate = dragdata.GetDeltaDragRate();
        // The horizontal drag rate is scaled to degrees and negated; a rate.x of 0.5 gives -90.
        float degree = -rate.x * 180;

        _room.SetAppearPos_RotateY(app_id, degree);
    }

    #endregion
}
