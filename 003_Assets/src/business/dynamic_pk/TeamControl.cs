/*
 * Drives the team matchmaking flow for multiplayer game modes. Entry checks, creating, joining,
 * kicking and leaving go through model.Send* calls, and the UI reacts to the model's
 * TeamInfoChangeEvent and TeamStateChangeEvent and to the global pk connect and disconnect events
 * that OnAppInit wires up. State shared across methods is model.team_state and
 * model.cur_playing_room_id, plus two static prompt panels that the Hide* helpers close and null.
 * Game-specific behaviour is looked up in _game_map by ActiveBase id, and this class's own
 * ITeamGameInterface methods act as the fallback. Chat invites are built by FormatTeamInvite and
 * parsed back in OnClickChatLink.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using entity;

partial class TeamControl : Control, ITeamGameInterface
{
    /// <summary>
    /// Dereferenced by OnAppInit and by nearly every method, so it must be non-null before
    /// OnAppInit runs.
    /// </summary>
    public TeamModel model;

    TeamListPanel _team_list_panel;
    TeamPanel _team_panel;
    /// <summary>
    /// Static references to the open "continue game" and "enter now" prompts. HideContinuePanel and
    /// HideEntryPanel hide a prompt and null its reference, so calling them repeatedly is harmless.
    /// </summary>
    static CommonMessagePanel _continue_panel;
    static CommonMessagePanel _entry_panel;

    /// <summary>
    /// Per-game handlers keyed by ActiveBase id, filled by RegisterGame and read by GetGame.
    /// </summary>
    Dictionary<uint, ITeamGameInterface> _game_map = new Dictionary<uint, ITeamGameInterface>();

    /// <summary>
    /// Equip id that ReqRobot uses to read the item's title, the player's count of it and its
    /// price.
    /// </summary>
    const int TEAM_ROBOT_TICKET_EQUIP_ID = 21010120;
    /// <summary>
    /// Text styles used by FormatTeamInvite: the room name, the child-game name for Boss games, and
    /// the whole invite line for Boss games.
    /// </summary>
    const UnityEngine.UI.TextStyleId TEXT_STYLE_ROOM = (UnityEngine.UI.TextStyleId)501;
    const UnityEngine.UI.TextStyleId TEXT_STYLE_CHILD_GAME = (UnityEngine.UI.TextStyleId)101;
    const UnityEngine.UI.TextStyleId TEXT_STYLE_INVITE_SPECIAL = (UnityEngine.UI.TextStyleId)701;

    /// <summary>
    /// Subscribes with += and never unsubscribes here, so calling this more than once would make
    /// every handler run once per call.
    /// </summary>
    public override void OnAppInit()
    {
        PluginMM.globak_pk.ConnectEvent += OnGlobalPkConnect;
        PluginMM.globak_pk.DisconnectEvent += OnGlobalPkDisconnect;
        model.TeamInfoChangeEvent += OnTeamInfoChange;
        model.TeamStateChangeEvent += OnTeamStateChange;
        PluginMM.chat_sys.model.OnClickLinkEvent += OnClickChatLink;
    }

    /// <summary>
    /// When the pk connection comes up, both the game list and the team info are requested again.
    /// </summary>
    void OnGlobalPkConnect()
    {
        model.SendGetGameList(false);
        model.SendGetTeamInfo(0);
    }

    /// <summary>
    /// Closes every team dialog before the model handles the disconnect.
    /// </summary>
    void OnGlobalPkDisconnect()
    {
        HidePanels();
        model.OnDisconnect();
    }

    public override void OnRestart()
    {
        HidePanels();
    }

    /// <summary>
    /// Closes both message prompts (clearing their static references) and both team panels.
    /// </summary>
    void HidePanels()
    {
        HideContinuePanel();
        HideEntryPanel();
        ShowPanel(ref _team_list_panel, false);
        ShowPanel(ref _team_panel, false);
    }

    /// <summary>
    /// Throttled to one call per second under its own CheckFreq key, and only allowed with no team.
    /// GetRoom resolves the room, where a nonzero room_id wins over game_id. IsCanEntry then
    /// validates entry and shows its own tips. Five game types first show a bless panel with
    /// enter_game as its continuation; every other type enters at once.
    /// </summary>
    public void EnterDirect(int game_id, int room_id)
    {
        if (!TimeUtils.CheckFreq("TeamControl.EnterDirect", 1000))
        {
            return;
        }

        bool enable_match = model.team_state == TeamState.NoTeam;
        if (!enable_match)
        {
            Log.LogError("TeamControl: already in a team");
            return;
        }

        entity.ActiveSubBase abase2 = GetRoom(game_id, room_id);
        if (abase2 == null)
        {
            Log.LogError("TeamControl: room not found");
            return;
        }

        // The game id is re-derived from the room's game_type_id, so a caller may pass only a
        // room. For example, EnterDirect(0, r) uses room r and then that room's game.
        entity.ActiveBase abase = DB.ActiveBaseMap[abase2.game_type_id];

        int g_game_id = abase.id;
        int g_room_id = abase2.id;

        if (!IsCanEntry(g_game_id, g_room_id, true, true))
        {
            return;
        }

        // Captures the normalised ids. The true third argument differs from the false passed by
        // EnterTeamGameNow.
        Action enter_game = () => {
            PluginMM.globak_pk.EnterGame((uint)g_game_id, (uint)g_room_id, true);
        };

        switch ((GameType)g_game_id)
        {
            case GameType.EmpireWar:
                PluginMM.wanfa.ShowBlessPanel(WanFaBlessDef.EmpireWar, enter_game);
                break;
            case GameType.G3V3:
                PluginMM.wanfa.ShowBlessPanel(WanFaBlessDef.G3V3, enter_game);
                break;
            case GameType.HeroWay:
                PluginMM.wanfa.ShowBlessPanel(WanFaBlessDef.HeroWay, enter_game);
                break;
            case GameType.FinalWar:
                PluginMM.wanfa.ShowBlessPanel(WanFaBlessDef.FinalWar, enter_game);
                break;
            case GameType.JunBeiWar:
                PluginMM.wanfa.ShowBlessPanel(WanFaBlessDef.JunBeiWar, enter_game);
                break;
            default:
                enter_game();
                break;
        }
    }

    /// <summary>
    /// Same gating as EnterDirect (1 s throttle, NoTeam, room lookup, IsCanEntry), but it opens the
    /// team list instead of entering. BossHome and G3V3 show a bless panel first.
    /// </summary>
    public void ShowTeamList(int game_id, int room_id)
    {
        if (!TimeUtils.CheckFreq("TeamControl.ShowTeamList", 1000))
        {
            return;
        }

        bool enable_match = model.team_state == TeamState.NoTeam;
        if (!enable_match)
        {
            Log.LogError("TeamControl: already in a team");
            return;
        }

        entity.ActiveSubBase abase2 = GetRoom(game_id, room_id);
        if (abase2 == null)
        {
            Log.LogError("TeamControl: room not found");
            return;
        }

        entity.ActiveBase abase = DB.ActiveBaseMap[abase2.game_type_id];

        // The parameters are overwritten with the DB ids so that IsCanEntry and the game-type
        // checks below use the canonical values.
        game_id = abase.id;
        room_id = abase2.id;

        if (!IsCanEntry(game_id, room_id, true, true))
        {
            return;
        }

        // The static TeamListPanel.abase and abase2 must be set before the panel is shown so that
        // it reads the selected game and room.
        Action enter_call = delegate () {
            TeamListPanel.abase = abase;
            TeamListPanel.abase2 = abase2;
            ShowPanel(ref _team_list_panel, true);
        };

        var check_show_one = game_id == (int)GameType.BossHome;
        if (check_show_one)
        {
            PluginMM.wanfa.ShowBlessPanel(WanFaBlessDef.BossHome, enter_call);
        }
        else if (game_id == (int)GameType.G3V3)
        {
            PluginMM.wanfa.ShowBlessPanel(WanFaBlessDef.G3V3, enter_call);
        }
        else
        {
            enter_call();
        }
    }

    /// <summary>
    /// Checks run in order and stop at the first failure: player level, function unlock, then the
    /// server's GameInfo for the game. room_id is used directly as a key into ActiveSubBaseMap. A
    /// game_id of 0 is taken from the room. When show_msg is true, each failing step shows its own
    /// tip.
    /// </summary>
    public bool IsCanEntry(int game_id, int room_id, bool show_msg, bool check_equip = true)
    {
        Log.AddTempLog("IsCanEntry game_id={0} room_id={1}", game_id, room_id);

        entity.ActiveSubBase _as = DB.ActiveSubBaseMap[room_id];
        entity.Character c = PluginMM.role.model.role;

        if (c.level < _as.sub_active_open_level)
        {
            if (show_msg)
            {
                string msg = Lang.GetString("ui_team_level_limit", _as.sub_active_open_level);
                BaseMM.notice.ShowTip(msg, false, false);
            }
            return false;
        }

        if (!PluginMM.func_open.IsFuncOpen(_as.func_open_id))
        {
            if (show_msg)
            {
                string msg = Lang.GetString("ui_func_not_open");
                BaseMM.notice.ShowTip(msg, false, false);
            }
            return false;
        }

        if (game_id == 0)
        {
            game_id = _as.game_type_id;
        }

        // With no GameInfo for the game, a refusal with a fixed message is built, so an unknown
        // game is never enterable.
        GameInfo gi = model.GetGameInfo((uint)game_id);
        if (gi == null)
        {
            gi = new GameInfo();
            gi.can_entry = false;
            gi.msg = "game info not found";
        }

        bool can_entry = gi.can_entry;
        string tip_msg = gi.msg;

        // Even when the server allows entry, the player still needs remaining counter times or,
        // with check_equip, a counter item. For example, can_entry true, HasTimes false and
        // check_equip false gives false with the "ui_team_no_times" tip.
        if (can_entry)
        {
            bool has_chance = HasTimes(_as) || (check_equip && HasCounterEquip(_as));
            if (!has_chance)
            {
                can_entry = false;
                tip_msg = Lang.GetString("ui_team_no_times");
            }
        }
        else if (gi.priority == 4 && check_equip && HasCounterEquip(_as))
        {
            // A server refusal with priority 4 is overridden when the player holds the room's
            // counter item, and in that case no tip is shown.
            can_entry = true;
        }

        if (show_msg && !can_entry)
        {
            BaseMM.notice.ShowTip(tip_msg, false, false);
        }

        return can_entry;
    }

    /// <summary>
    /// True only when the room names a nonzero sub_counter_equip_id and the package holds at least
    /// one of that item. A zero id always gives false.
    /// </summary>
    public bool HasCounterEquip(entity.ActiveSubBase abase2)
    {
        bool ret = false;

        if (abase2.sub_counter_equip_id != 0)
        {
            int num = PluginMM.packageControl.model.GetEquipNumberByID(abase2.sub_counter_equip_id, false);
            if (num > 0)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
        }

        return ret;
    }

    /// <summary>
    /// Defaults to true. A room with no counter (id 0) never limits entries, and JunXian rooms skip
    /// the counter query entirely.
    /// </summary>
    public bool HasTimes(entity.ActiveSubBase abase2)
    {
        bool ret = true;

        if (abase2.sub_counter_id != 0)
        {
            bool check_jun_xian = abase2.game_type_id == (int)GameType.JunXian;
            if (!check_jun_xian)
            {
                ret = PluginMM.counter.HasRemainTime(abase2.sub_counter_id);
            }
        }

        return ret;
    }

    /// <summary>
    /// Does not set TeamListPanel.abase or abase2, so the panel shows whatever room was selected
    /// last.
    /// </summary>
    public void Debug_ShowTeamListPanel()
    {
        ShowPanel(ref _team_list_panel, true);
    }

    /// <summary>
    /// Throttled to one per second, and CheckShowTeam and OnTeamStateChange also call it, so a
    /// second call within that second is silently dropped.
    /// </summary>
    public void ShowTeam()
    {
        if (!TimeUtils.CheckFreq("TeamControl.ShowTeam", 1000))
        {
            return;
        }

        if (model.team_state == TeamState.InTeam)
        {
            ShowPanel(ref _team_panel, true);
        }
        else
        {
            Log.LogError("ShowTeam: not in team");
        }
    }

    /// <summary>
    /// Returns true when the request was handled here. Unknown state shows a connecting tip and
    /// retries the pk connection, and InTeam opens the team panel. Any other state returns false so
    /// the caller can continue with its own flow.
    /// </summary>
    public bool CheckShowTeam()
    {
        bool ret = true;

        switch (model.team_state)
        {
            case TeamState.Unknown:
                {
                    BaseMM.notice.ShowTip(Lang.GetString("ui_team_connecting"), false, false);
                    PluginMM.globak_pk.TryConnectPkServer();
                }
                break;
            case TeamState.InTeam:
                {
                    ShowTeam();
                }
                break;
            default:
                {
                    ret = false;
                }
                break;
        }

        return ret;
    }

    /// <summary>
    /// A nonzero room_id is looked up directly. Otherwise the list is scanned in order and the
    /// first room whose game_type_id matches is returned. A game_id of 0, or no matching room,
    /// gives null.
    /// </summary>
    static entity.ActiveSubBase GetRoom(int game_id, int room_id)
    {
        bool room_id_valid = room_id != 0;
        if (room_id_valid)
        {
            return DB.ActiveSubBaseMap[room_id];
        }

        bool game_id_valid = game_id != 0;
        if (!game_id_valid)
        {
            Log.LogError("GetRoom: invalid game_id");
            return null;
        }

        foreach (entity.ActiveSubBase abase2 in DB.ActiveSubBaseList)
        {
            if (abase2.game_type_id != game_id)
            {
                continue;
            }

            return abase2;
        }

        return null;
    }

    /// <summary>
    /// Room 0 is ignored, and a team can only be created from NoTeam; otherwise a localized tip is
    /// shown. With input_pwd the request is sent from the password panel's callback with the typed
    /// text, otherwise with a null password.
    /// </summary>
    public void CreateTeam(uint room_id, bool input_pwd)
    {
        if (room_id == 0)
        {
            return;
        }

        if (model.team_state != TeamState.NoTeam)
        {
            BaseMM.notice.ShowTip(Lang.GetString("process might be kick off cause of libernal cheat"), false, false);
            return;
        }

        if (input_pwd)
        {
            PasswordPanel panel = new PasswordPanel();
            panel.Show(delegate (string text) {
                model.SendCreateTeam(room_id, text);
            },
                Lang.GetString("input_passwd"), null, true);
        }
        else
        {
            model.SendCreateTeam(room_id, null);
        }
    }

    /// <summary>
    /// Only acts from NoTeam. A password is asked for only when the team has a code and the invite
    /// is not private. For example, is_code=1 with is_private=1 sends a null password.
    /// </summary>
    public void JoinTeam(uint team_id, uint room_id, uint is_code, uint is_private)
    {
        if (model.team_state != TeamState.NoTeam)
        {
            return;
        }

        if (is_code != 0 && is_private == 0)
        {
            PasswordPanel panel = new PasswordPanel();
            panel.Show(delegate (string text) {
                model.SendJoinTeam(team_id, text, room_id, is_private);
            },
                Lang.GetString("input_passwd"), null, false);
        }
        else
        {
            model.SendJoinTeam(team_id, null, room_id, is_private);
        }
    }

    public void JoinQuick(uint room_id)
    {
        if (model.team_state != TeamState.NoTeam)
        {
            return;
        }

        model.SendJoinQuick(room_id);
    }

    /// <param name="alert">如果在队伍中, 则弹出确认框</param>
    public void LeaveTeam(bool alert)
    {
        // Throttled to one per second. CheckEnterScene and OnClickChatLink call this from dialog
        // callbacks, so a second leave within that second is dropped.
        if (!TimeUtils.CheckFreq("TeamControl.LeaveTeam", 1000))
        {
            return;
        }

        // A player still counts as in a game while cur_playing_room_id is nonzero, even outside
        // InTeam, so the leave request can also end a game left running.
        bool no_team = model.team_state != TeamState.InTeam && model.cur_playing_room_id == 0;
        if (no_team)
        {
            return;
        }

        if (!alert)
        {
            model.SendLeaveTeam();
            return;
        }

        // The leave request is sent only if the player picks yes.
        CommonMessagePanel.ShowYesNo(null, Lang.GetString("LeaveTeam.prompt.callback"), model.SendLeaveTeam,
        null, "", 0);
    }

    /// <summary>
    /// Needs InTeam and a free slot, measured against model.team_abase.member_num_max. Once the
    /// cooldown has run out, SendReqRobot is sent with no prompt. Otherwise a yes/no prompt
    /// describes either the held ticket count or the ticket's price, and yes sends
    /// SendRefreshRobot.
    /// </summary>
    public void ReqRobot()
    {
        if (model.team_state != TeamState.InTeam)
        {
            return;
        }

        var ti = model.team_info;
        if (ti.members.Count >= model.team_abase.member_num_max)
        {
            BaseMM.notice.ShowTip(Lang.GetString("ui_team_full"), false, false);
            return;
        }

        var wait_sec = GetReqRobotWaitSec();
        var allow_refresh = wait_sec <= 0;
        if (allow_refresh)
        {
            model.SendReqRobot();
            return;
        }

        var e = DB.EquipBaseMap[TEAM_ROBOT_TICKET_EQUIP_ID];
        var has_equip_num = PluginMM.packageControl.model.GetEquipNumberByID(TEAM_ROBOT_TICKET_EQUIP_ID, false);

        string desc;
        if (has_equip_num > 0)
        {
            desc = Lang.GetString("ui_team_robot_use_ticket", e.title, has_equip_num);
        }
        else
        {
            var equip_price = PluginMM.equipControl.model.GetEquipPrice(TEAM_ROBOT_TICKET_EQUIP_ID);
            desc = Lang.GetString("ui_team_robot_buy_ticket", e.title, equip_price);
        }

        CommonMessagePanel.ShowYesNo(null, desc, model.SendRefreshRobot, null, "", 0);
    }

    /// <summary>
    /// Seconds left until the next robot refresh. robot_next_refresh_time is in seconds, and server
    /// time in ms is divided by 1000. For example, next=1000 and now=995500 ms gives 1000-995=5. A
    /// missing team, a null or zero time, or a time already past all give 0.
    /// </summary>
    public int GetReqRobotWaitSec()
    {
        var ti = model.team_info;
        if (ti == null)
        {
            return 0;
        }

        var next_refresh_time = ti.robot_next_refresh_time;
        if (next_refresh_time == null)
        {
            return 0;
        }

        var next_refresh_time_val = (uint)next_refresh_time;
        if (next_refresh_time_val == 0)
        {
            return 0;
        }

        int cd = (int)next_refresh_time_val - (int)(TimeUtils.GetServerTimeMs() / 1000);
        if (cd < 0)
        {
            cd = 0;
        }

        return cd;
    }

    /// <summary>
    /// Asks for confirmation with the member's nick, then kicks by gcid. The callback captures
    /// data.
    /// </summary>
    public void Kick(PackTeam.team_member data)
    {
        if (model.team_state != TeamState.InTeam)
        {
            return;
        }

        string nick_tip = Lang.GetString("ui_team_kick_prompt", data.nick);

        CommonMessagePanel.ShowYesNo(null, nick_tip, () =>
        {
            model.SendKick(data.gcid);
        }, null, "", 0);
    }

    /// <summary>
    /// Only the team's own password can be changed, so InTeam is required. The typed text goes to
    /// OnResetPasswdInput.
    /// </summary>
    public void ResetPasswd()
    {
        if (model.team_state != TeamState.InTeam)
        {
            return;
        }

        PasswordPanel panel = new PasswordPanel();
        panel.Show(OnResetPasswdInput, Lang.GetString("input_passwd"), null, true);
    }

    void OnResetPasswdInput(string text)
    {
        model.SendResetPasswd(text);
    }

    /// <summary>
    /// Closes the team list, the wanfa panel and the chat dialog. OnTeamStateChange schedules it
    /// 500 ms after joining a team.
    /// </summary>
    void HideTeamListAndChat()
    {
        ShowPanel(ref _team_list_panel, false);
        PluginMM.wanfa.HideWanfaPanel();
        PluginMM.chat_sys.CloseChatDlg();
    }

    /// <summary>
    /// Counts only member entries with a nonzero gcid. The registered handler for the game gets the
    /// first chance, and the default CheckEnterGame returns false. Otherwise a full team (count
    /// &gt;= ActiveBase.member_num_max) enters at once. For example, 2 of 3 asks for confirmation
    /// before SendEntryGame.
    /// </summary>
    public void EnterGame()
    {
        if (model.team_state != TeamState.InTeam)
        {
            return;
        }

        PackTeam.team_detail_info ot = model.team_info;

        entity.ActiveSubBase _as = DB.ActiveSubBaseMap[(int)ot.child_game_type_id];
        entity.ActiveBase a = DB.ActiveBaseMap[_as.game_type_id];

        int n = ot.members.Count((x) => x.gcid != 0);

        ITeamGameInterface igi = GetGame((uint)a.id);
        bool handled = igi.CheckEnterGame(n, _as, model.SendEntryGame);
        if (handled)
        {
            return;
        }

        if (n >= a.member_num_max)
        {
            model.SendEntryGame();
        }
        else
        {
            string tip = Lang.GetString("ui_team_not_full_prompt");
            CommonMessagePanel.ShowYesNo("", tip, model.SendEntryGame, null, "", 0);
        }
    }

    /// <summary>
    /// The pk disconnect, the best-team panel close and the prompt hiding happen before the state
    /// check, so they run even when the method returns early.
    /// </summary>
    public void EnterTeamGameNow()
    {
        PluginMM.dynamic_pk.Disconnect();
        PluginMM.best_team.ShowMainPanel(false);
        HideContinuePanel();
        HideEntryPanel();

        bool no_game = model.team_state != TeamState.InTeam && model.cur_playing_room_id == 0;
        if (no_game)
        {
            return;
        }

        uint child_game_type_id;

        // A nonzero cur_playing_room_id means rejoining a running game, so that room wins over the
        // team's selected child_game_type_id.
        bool is_continue = model.cur_playing_room_id != 0;
        if (is_continue)
        {
            child_game_type_id = model.cur_playing_room_id;
        }
        else
        {
            child_game_type_id = model.team_info.child_game_type_id;
        }

        entity.ActiveSubBase abase = DB.ActiveSubBaseMap[(int)child_game_type_id];

        PluginMM.globak_pk.EnterGame((uint)abase.game_type_id, (uint)abase.child_game_type_id, false);
    }

    /// <summary>
    /// Always closes the continue prompt first. Leaving a team closes the team panel. Joining one
    /// closes the list and chat after 500 ms, shows the team panel unless a game is already
    /// running, and preloads the room's scene.
    /// </summary>
    public void OnTeamStateChange()
    {
        HideContinuePanel();

        if (model.team_state != TeamState.InTeam)
        {
            ShowPanel(ref _team_panel, false);
        }
        else
        {
            Task.DelayCall(null, 500, HideTeamListAndChat);

            bool is_playing = model.cur_playing_room_id != 0;
            if (!is_playing)
            {
                ShowTeam();
            }

            if (model.team_abase2 != null)
            {
                PluginMM.scene.PreLoadScene(model.team_abase2.scene_id);
            }
        }

        // This part runs whatever the team state is. When a game is recorded but the pk game is
        // not entered, a timed-out game is left at once; otherwise the player is asked to rejoin.
        // Yes goes to ContinueGameCallback and no sends the leave.
        if (model.cur_playing_room_id == 0)
        {
            return;
        }

        bool don_go_scene = PluginMM.globak_pk.IsEntered;
        if (don_go_scene)
        {
            return;
        }

        if (model.IsCurrentPlayingTimeOut())
        {
            model.SendLeaveTeam();
        }
        else
        {
            entity.ActiveSubBase abase1 = DB.ActiveSubBaseMap[(int)model.cur_playing_room_id];
            string title = Lang.GetString("ui_team_rejoin_prompt", abase1.child_game_title);

            _continue_panel = CommonMessagePanel.ShowYesNo("", title, ContinueGameCallback, model.SendLeaveTeam, "", 0);
        }
    }

    /// <summary>
    /// The timeout is checked again here because the rejoin prompt may have been answered long
    /// after it opened.
    /// </summary>
    public void ContinueGameCallback()
    {
        if (model.IsCurrentPlayingTimeOut())
        {
            BaseMM.notice.ShowTip(Lang.GetString("ui_team_game_timeout"), false, false);
            model.SendLeaveTeam();
        }
        else
        {
            EnterTeamGameNow();
        }
    }

    void HideContinuePanel()
    {
        if (_continue_panel != null)
        {
            _continue_panel.Hide();
            _continue_panel = null;
        }
    }

    /// <summary>
    /// Offers "enter now" to the captain when the team becomes full. Updates within 2 s of
    /// model.time_req_robot are ignored (Time.time 11.5 against 10.0 gives 1.5 &lt; 2). Updates are
    /// also skipped while a game is recorded, outside InTeam, after entering pk, or while the team
    /// panel is visible.
    /// </summary>
    void OnTeamInfoChange()
    {
        HideEntryPanel();

        bool can_ignore = Time.time - model.time_req_robot < 2.0f;
        if (can_ignore)
        {
            return;
        }

        bool is_in_game = model.cur_playing_room_id != 0;
        if (is_in_game)
        {
            return;
        }

        bool skip = model.team_state != TeamState.InTeam
            || PluginMM.globak_pk.IsEntered
            || (_team_panel != null && _team_panel.IsShow);
        if (skip)
        {
            return;
        }

        PackTeam.team_detail_info ot = model.team_info;

        entity.Character c = PluginMM.role.model.role;
        bool is_same_leader = ot.captain_gcid == c.gcid;
        if (!is_same_leader)
        {
            return;
        }

        entity.ActiveSubBase _as = DB.ActiveSubBaseMap[(int)ot.child_game_type_id];
        entity.ActiveBase at2 = DB.ActiveBaseMap[_as.game_type_id];

        // Compares the raw members count with the game's member_num_max; fewer members means no
        // prompt.
        bool can_not_carry = ot.members.Count < at2.member_num_max;
        if (can_not_carry)
        {
            return;
        }

        string entry_desc = Lang.GetString("ui_team_entry_prompt", _as.child_game_title);
        string cancel_title = Lang.GetString("ui_team_modify");
        string enter_title = Lang.GetString("ui_team_entry_now");
        // The prompt is kept in the static _entry_panel so that the next info change or HidePanels
        // can close it. Its callbacks are ShowTeam and model.SendEntryGame.
        _entry_panel = CommonMessagePanel.ShowCustom2Cancel("", entry_desc, enter_title,
            cancel_title, ShowTeam, model.SendEntryGame, null);
    }

    void HideEntryPanel()
    {
        if (_entry_panel != null)
        {
            _entry_panel.Hide();
            _entry_panel = null;
        }
    }

    /// <summary>
    /// Runs callback at once unless the player is in a team; a null callback is allowed. Unknown
    /// state logs an error but still proceeds. InTeam asks to leave first and hands callback to the
    /// model as the leave callback. If the player declines, callback never runs.
    /// </summary>
    public void CheckEnterScene(Action callback)
    {
        switch (model.team_state)
        {
            case TeamState.Unknown:
                {
                    Log.LogError("CheckEnterScene: unknown team state");
                    if (callback != null)
                    {
                        callback();
                    }
                }
                break;
            case TeamState.InTeam:
                {
                    string seize_team_tip = Lang.GetString("ui_team_leave_for_scene");

                    CommonMessagePanel.ShowYesNo("", seize_team_tip, delegate ()
                    {
                        model.SetLeaveCallback(callback);
                        LeaveTeam(false);
                    }, null, "", 0);
                }
                break;
            default:
                {
                    if (callback != null)
                    {
                        callback();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// game_id is used directly as a key into ActiveBaseMap.
    /// </summary>
    public void ShowHelp(uint game_id)
    {
        entity.ActiveBase abase = DB.ActiveBaseMap[(int)game_id];
        CommonMessagePanel.ShowOk("", abase.help_intr, null, null, "", 0);
    }

    /// <summary>
    /// Dispatches to the room's registered game handler, or to this class when none is registered.
    /// </summary>
    public void ShowRewardPreview(uint room_id)
    {
        entity.ActiveSubBase abase = DB.ActiveSubBaseMap[(int)room_id];
        ITeamGameInterface igi = GetGame((uint)abase.game_type_id);
        igi.ShowRewardPreview(abase);
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException when a handler is already registered for game_id.
    /// </summary>
    public void RegisterGame(uint game_id, ITeamGameInterface game)
    {
        _game_map.Add(game_id, game);
    }

    /// <summary>
    /// Never returns null, because it falls back to this class's own ITeamGameInterface methods.
    /// </summary>
    public ITeamGameInterface GetGame(uint game_id)
    {
        ITeamGameInterface val;
        bool v = _game_map.TryGetValue(game_id, out val);
        if (v)
        {
            return val;
        }

        val = this;
        return val;
    }

    /// <summary>
    /// Raises UpdateTeamUIEvent only when it has subscribers.
    /// </summary>
    public void UpdateTeamUI()
    {
        bool empty = UpdateTeamUIEvent == null;
        if (empty)
        {
            return;
        }

        UpdateTeamUIEvent();
    }

    public event Action UpdateTeamUIEvent;

    #region ITeamGameInterface impl

    /// <summary>
    /// Fallback used when no handler is registered: a yes/no dialog titled with the room name and
    /// no callbacks.
    /// </summary>
    public void ShowRewardPreview(entity.ActiveSubBase abase)
    {
        string title = "Reward preview: " + abase.child_game_title;
        CommonMessagePanel.ShowYesNo("", title, null, null, "", 0);
    }

    public string GetDynRewardDesc(entity.ActiveSubBase abase)
    {
        return "no dynamic reward";
    }

    /// <summary>
    /// Returning false makes EnterGame apply its own member-count rule.
    /// </summary>
    public bool CheckEnterGame(int members_count, entity.ActiveSubBase abase, Action fn_entry)
    {
        return false;
    }

    #endregion

    public bool IsTeam
    {
        get { return model.team_state == TeamState.InTeam; }
    }

    /// <summary>
    /// Reads model.is_master, whereas SendTeamInvite compares the captain gcid with the role
    /// directly.
    /// </summary>
    public bool IsMaster
    {
        get
        {
            return model.is_master;
        }
    }

    /// <summary>
    /// Only the captain of a current team can invite. Broadcast invites (target null) are throttled
    /// to one per 10 s. Because of the || short-circuit, targeted invites never call CheckFreq and
    /// so do not use up that window.
    /// </summary>
    public void SendTeamInvite(TeamInviteParam param)
    {
        bool is_team = model.team_state == TeamState.InTeam;
        if (!is_team)
        {
            BaseMM.notice.ShowTip(Lang.GetString("140000143"), false, false);
            return;
        }

        PackTeam.team_detail_info out_team_info = model.team_info;

        bool is_master = out_team_info.captain_gcid == PluginMM.role.model.role.gcid;
        if (!is_master)
        {
            BaseMM.notice.ShowTip(Lang.GetString("ui_team_not_master"), false, false);
            return;
        }

        bool invite_freq_ok = param.target != null || TimeUtils.CheckFreq("SendTeamInvite", 10 * 1000);
        if (!invite_freq_ok)
        {
            string wait_tip = Lang.GetString("ui_team_invite_wait", TimeUtils.CheckFreq_LastWaitTimeSec);
            BaseMM.notice.ShowTip(wait_tip, false, false);
            return;
        }

        // visible is 1 for a targeted invite and 0 for a broadcast, and it is encoded into the
        // invite together with the team id, the room and the password flag.
        uint visible;
        if (param.target == null)
        {
            visible = 0;
        }
        else
        {
            visible = 1;
        }

        string content = LocalChatUtils.EncodeTeamInvite(out_team_info.id, out_team_info.child_game_type_id,
                out_team_info.is_code, visible);
        param.content = content;

        PluginMM.chat_sys.SendTeamInvite(param);
    }

    /// <summary>
    /// Builds the chat text of an invite. The link query carries team_id, game_id (which holds the
    /// room id), is_code and is_private, and OnClickChatLink parses it back.
    /// </summary>
    public string FormatTeamInvite(uint team_id, uint child_game_type_id, uint is_code, uint is_private)
    {
        entity.ActiveSubBase _as = DB.ActiveSubBaseMap[(int)child_game_type_id];
        entity.ActiveBase a = DB.ActiveBaseMap[_as.game_type_id];

        bool same_child_sub_game_type = a.id == (int)GameType.Boss;

        string link_name = Lang.GetString("team_invite");
        string link = string.Format("type=ChatLinkEvent&team_id={0}&game_id={1}&is_code={2}&is_private={3}",
            team_id, child_game_type_id, is_code, is_private);
        UnityEngine.UI.TextStyleId link_color = 0;
        link_name = HtmlUtils.MakeLinkAndColor(link, link_name, link_color);

        string room_name = a.game_title;
        UnityEngine.UI.TextStyleId room_color = TEXT_STYLE_ROOM;

        // JunXian, BossHome and TeamDungeon show "game room", so game X with room Y gives "X Y".
        // Boss shows the room title alone in the child style and wraps the whole line in the
        // special style. Every other game shows only the game title.
        bool show_child_game = a.id == (int)GameType.JunXian
            || a.id == (int)GameType.BossHome
            || a.id == (int)GameType.TeamDungeon;
        if (show_child_game)
        {
            room_name = room_name + " " + _as.child_game_title;
        }
        else if (same_child_sub_game_type)
        {
            room_name = _as.child_game_title;
            room_color = TEXT_STYLE_CHILD_GAME;
        }
        room_name = HtmlUtils.SetColor(room_name, room_color);

        string output = Lang.GetString("ui_team_invite_format", room_name, link_name);
        if (same_child_sub_game_type)
        {
            output = HtmlUtils.SetColor(output, TEXT_STYLE_INVITE_SPECIAL);
        }
        return output;
    }

    /// <summary>
    /// Handles only links that start with the team prefix, and only in the main city or newcomer
    /// scene. Missing query keys parse as 0. IsCanEntry gets game_id 0 so that the game comes from
    /// the room.
    /// </summary>
    void OnClickChatLink(string id)
    {
        bool is_team_link = id.StartsWith("type=ChatLinkEvent");
        if (!is_team_link)
        {
            return;
        }

        bool is_main_scene = PluginMM.scene.IsMainCityOrNewCommer;
        if (is_main_scene == false)
        {
            BaseMM.notice.ShowTip(Lang.GetString("ui_team_link_main_city_only"), false, false);
            return;
        }

        Dictionary<string, string> map = TextParser.ParseUrl(id, null);

        uint team_id = (uint)StringDictUtils.GetInt(map, "team_id", 0);
        uint room_id = (uint)StringDictUtils.GetInt(map, "game_id", 0);
        uint is_code = (uint)StringDictUtils.GetInt(map, "is_code", 0);
        uint is_private = (uint)StringDictUtils.GetInt(map, "is_private", 0);

        if (!IsCanEntry(0, (int)room_id, true, true))
        {
            return;
        }

        Action join_fn = delegate ()
        {
            JoinTeam(team_id, room_id, is_code, is_private);
        };

        // With no team, the join is confirmed first. Clicking the current team's own invite just
        // shows a tip. From another team, JoinTeam would return because it needs NoTeam, so the
        // join is handed to the model as the leave callback and LeaveTeam(false) follows.
        bool is_join = model.team_state == TeamState.InTeam;
        if (!is_join)
        {
            entity.ActiveSubBase abase = DB.ActiveSubBaseMap[(int)room_id];
            string tip = Lang.GetString("ui_team_join_prompt", abase.child_game_title);
            CommonMessagePanel.ShowYesNo(null, tip, join_fn, null, "", 0);
        }
        else if (model.team_info.id == team_id)
        {
            BaseMM.notice.ShowTip(Lang.GetString("process might be kick off cause of libernal cheat"), false, false);
        }
        else
        {
            string seize_team_tip = Lang.GetString("ui_team_leave_to_join");

            CommonMessagePanel.ShowYesNo(null, seize_team_tip, delegate ()
            {
                model.SetLeaveCallback(join_fn);
                LeaveTeam(false);
            }, null, "", 0);
        }
    }

}
