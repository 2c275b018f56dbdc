/*
 * Keeps the client's view of the player's own team and of the list of timed activities, both fed
 * by server replies whose handlers are registered in OnAppInit. Most team replies (create, join,
 * kick, leave, robot request, password reset) only ask for a fresh snapshot through
 * SendGetTeamInfo(0). RecvGetfTeamInfo then rebuilds team_info, the member array, the captain flag
 * and the state, and raises change events. The activity list arrives through RecvGetGameList and
 * gains wedding and xunlong entries supplied by other modules. UpdateGameState re-evaluates it
 * every second or whenever another module reports new times, recomputing each entry's message,
 * entry flag and priority, re-sorting the list and choosing a preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using entity;

/// <summary>
/// Views read the public fields directly; after changing them the model raises one of its Action
/// events rather than passing the data along.
/// </summary>
class TeamModel : Model
{
    /// <summary>
    /// Must be assigned before an entry-game reply arrives, because RecvEntryGame calls it without
    /// a null check.
    /// </summary>
    public TeamControl control;
    public event Action TeamInfoChangeEvent;
	public event Action TeamStateChangeEvent;
    /// <summary>
    /// Returns 0 when no team is cached; otherwise team_info.id is cast to int.
    /// </summary>
    public int team_id { get { return team_info != null ? (int)team_info.id : 0; } }

    /// <summary>
    /// Each AddCallback pairs a server opcode with its handler and the packet type to decode into.
    /// The module event subscriptions make another module's time update force a game-list refresh.
    /// </summary>
    public override void OnAppInit ()
	{

		OpcodeMap.AddCallback (OpCodes_S2C.M2C_TEAM_ENTRY_GAME, RecvEntryGame, typeof(PackTeam.M2C_TEAM_ENTRY_GAME));
		OpcodeMap.AddCallback (OpCodes_S2C.M2C_TEAM_REFRESH_ROBOT, RecvRefreshRobot, typeof(PackTeam.M2C_TEAM_REFRESH_ROBOT));
		OpcodeMap.AddCallback (OpCodes_S2C.M2C_TEAM_REQ_ROBOT, RecvReqRobot, typeof(PackTeam.M2C_TEAM_REQ_ROBOT));
		
		PluginMM.fuzhan.model.OnReceiveFuzhanTime += OnFuzhanChange;
		PluginMM.xunlong.model.EventTimeUpdate += OnXunlongChange;

		// The per-second tick does not force the event, so GameListChangeEvent fires only when
		// some entry's state actually changed, for example when a prepare_time passes.
		PluginApp.UpdatePer1sEvent += OnUpdatePer1s;

		OpcodeMap.AddCallback (OpCodes_S2C.M2C_TEAM_JOIN_TEAM, RecvJoinTeam, typeof(PackTeam.M2C_TEAM_JOIN_TEAM));
		PluginMM.wedding.model.OnOrderingUpdate += OnWeddingChange;
		OpcodeMap.AddCallback (OpCodes_S2C.PKM2C_TEAM_GET_TEAM_REAL_INFO, RecvGetTeamRealInfo, typeof(PackTeam.PKM2C_TEAM_GET_TEAM_REAL_INFO));
		PluginMM.horse_race.model.EventRaceInfoUpdate += OnHorseRaceChange;
		OpcodeMap.AddCallback (OpCodes_S2C.B2C_ACTIVE_EXTRA_INFO, RecvB2C_ACTIVE_EXTRA_INFO, typeof(PackActive.B2C_ACTIVE_EXTRA_INFO));
		OpcodeMap.AddCallback (OpCodes_S2C.PKB2C_TEAM_GET_TEAM_LIST, RecvGetTeamList, typeof(PackTeam.PKB2C_TEAM_GET_TEAM_LIST));
		PluginMM.shengbei.model.EventShengbeiTimeUpdate += OnShengbeiChange;
		OpcodeMap.AddCallback (OpCodes_S2C.M2C_TEAM_KICK, RecvKick, typeof(PackTeam.M2C_TEAM_KICK));
		OpcodeMap.AddCallback (OpCodes_S2C.PKB2C_ACTIVE_GET_INFO, RecvGetGameList, typeof(PackActive.PKB2C_ACTIVE_GET_INFO));
		OpcodeMap.AddCallback (OpCodes_S2C.PKB2C_TEAM_GET_ROOM_LIST, RecvGetRoomList, typeof(PackTeam.PKB2C_TEAM_GET_ROOM_LIST));
		OpcodeMap.AddCallback (OpCodes_S2C.M2C_TEAM_CREATE_TEAM, RecvCreateTeam, typeof(PackTeam.M2C_TEAM_CREATE_TEAM));
		OpcodeMap.AddCallback (OpCodes_S2C.PKB2C_TEAM_GET_CH_TEAM, RecvGetfTeamInfo, typeof(PackTeam.PKB2C_TEAM_GET_CH_TEAM));
		PluginMM.sheng_yu.model.EventTimeInfoUpdate += OnShengyuChange;
		OpcodeMap.AddCallback (OpCodes_S2C.M2C_TEAM_LEAVE_TEAM, RecvLeaveTeam, typeof(PackTeam.M2C_TEAM_LEAVE_TEAM));
		OpcodeMap.AddCallback (OpCodes_S2C.M2C_TEAM_RESET_PASSWD, RecvResetPasswd, typeof(PackTeam.M2C_TEAM_RESET_PASSWD));

	}
		

	public override void OnRestart ()
	{
		Clear ();
	}

    public void OnDisconnect()
    {
        Clear();
    }

    /// <summary>
    /// Drops the cached team and activity data and fires both the state event and the info event
    /// unconditionally, so views reset. cur_playing_room_id, cur_playing_time_end, the send
    /// cooldown fields, the leave callback, time_req_robot and _is_fuzhan_finish keep their values.
    /// </summary>
    void Clear()
	{
		team_abase2 = null;
		team_abase = null;
		team_state = TeamState.Unknown;
		cur_room_id = 0;
		team_info = null;
		game_preview = null;
		cur_game_list = null;
		cur_team_list = null;
		cur_room_list = null;
		finished_room_ids = null;
		cur_game_id = 0;
		team_gcid_arr = null;
		is_master = false;
		real_info = null;
		other_team_info = null;
		if (TeamStateChangeEvent != null)
			TeamStateChangeEvent ();
		if (TeamInfoChangeEvent != null)
			TeamInfoChangeEvent ();
	}

	private void OnUpdatePer1s()
	{
		UpdateGameState (false);
	}

	private void OnShengyuChange()
	{
		UpdateGameState (true);
	}

	private void OnShengbeiChange()
	{
		UpdateGameState (true);
	}

	private void OnFuzhanChange()
	{
		UpdateGameState (true);
	}

	private void OnHorseRaceChange()
	{
		UpdateGameState (true);
	}

	private void OnWeddingChange()
	{
		// Refreshes only when AddWeddingActive reports that the id-110 entry was added or removed.
		if(!AddWeddingActive())
			return;
		UpdateGameState (true);
	}

	private void OnXunlongChange()
	{
		if(!AddXunLongActive())
			return;
		UpdateGameState (true);

	}

	/// <summary>
	/// Rebuilds the id-110 entry by removing any existing one and appending a fresh one only if the
	/// wedding module lists at least one enterable order. Returns true when an entry was added, or
	/// when none was added but one was removed. Returns false when there is no list yet or no DB
	/// row. Example: with an entry present and an order list that is now empty, removed is 1, so it
	/// returns true and the caller refreshes. The new time_info carries only game_type;
	/// UpdateWeddingTimes fills in its times later.
	/// </summary>
	private bool AddWeddingActive()
	{
		if (cur_game_list == null)
			return false;

		var active_base = DB.ActiveBaseMap [110];
		if (active_base == null)
			return false;
		var removed = cur_game_list.RemoveAll ((x)=>{return x.game_id == 110;});
		var time_info = PluginMM.wedding.model.GetCanEnterOrderList ();
		if (time_info == null || time_info.Count <= 0)
			return removed > 0;
		var game_info = new GameInfo ();
		game_info.game_id = 110;
		game_info.abase = active_base;
		game_info.time_info = new PackActive.active_info(){ game_type = 110 };
		cur_game_list.Add (game_info);
		return true;
	}

	/// <summary>
	/// Same rebuild as AddWeddingActive for id 114. Here the entry's presence depends only on the
	/// xunlong module having any TimeInfo.
	/// </summary>
	private bool AddXunLongActive()
	{
		if (cur_game_list == null)
			return false;
		var active_base = DB.ActiveBaseMap [114];
		if (active_base == null)
			return false;
		var removed = cur_game_list.RemoveAll ((x) => {
			return x.game_id == 114;
		});
		var time_info = PluginMM.xunlong.model.TimeInfo;
		if (time_info == null)
			return removed > 0;
		var game_info = new GameInfo ();
		game_info.game_id = 114;
		game_info.abase = active_base;
		game_info.time_info = new PackActive.active_info (){ game_type = 114 };
		cur_game_list.Add (game_info);
		return true;
	}
	/// <summary>
	/// Zeroes all three times when function 268 is closed or no race info exists. Once the level
	/// and counter checks pass, UpdateGameState then treats the entry as past its end. Otherwise
	/// prepare and start both take bet_end_time and end takes game_begin_time.
	/// </summary>
	private static void UpdateHorseRaceTime(object info)
	{
		if (PluginMM.func_open.IsFuncOpen (268) == false) {
			((GameInfo)info).time_info.prepare_time = 0;
			((GameInfo)info).time_info.start_time = 0;
			((GameInfo)info).time_info.end_time = 0;
			return;
		}

		var HorseRaceInfo = PluginMM.horse_race.model.HorseRaceInfo;
		if (HorseRaceInfo == null) {
			((GameInfo)info).time_info.prepare_time = 0;
			((GameInfo)info).time_info.start_time = 0;
			((GameInfo)info).time_info.end_time = 0;
			return;
		}

		((GameInfo)info).time_info.prepare_time = (uint)HorseRaceInfo.bet_end_time;
		((GameInfo)info).time_info.start_time = (uint)HorseRaceInfo.bet_end_time;
		((GameInfo)info).time_info.end_time = (uint)HorseRaceInfo.game_begin_time;
	}

	/// <summary>
	/// Copies the module's times onto the entry. If the module has no times yet, the entry keeps
	/// the times it already had. The shengbei, junbei and xunlong helpers below follow the same
	/// rule.
	/// </summary>
	private static void UpdateShengYuTimes(object info)
	{
		var shengyuInfo = PluginMM.sheng_yu.model.TimeInfo;
		if (shengyuInfo == null)
			return;
		((GameInfo)info).time_info.prepare_time = (uint)shengyuInfo.prepare_time;
		((GameInfo)info).time_info.start_time = (uint)shengyuInfo.start_time;
		((GameInfo)info).time_info.end_time = (uint)shengyuInfo.finish_time;
	}

	private static void UpdateShengbeiTimes(object info)
	{
		var shengbeiInfo = PluginMM.shengbei.model._war_time;
		if (shengbeiInfo == null)
			return;
		((GameInfo)info).time_info.prepare_time = (uint)shengbeiInfo.prepare_time;
		((GameInfo)info).time_info.start_time = (uint)shengbeiInfo.start_time;
		((GameInfo)info).time_info.end_time = (uint)shengbeiInfo.finish_time;
	}

	/// <summary>
	/// Chooses one of three time sets by title, checked in order: 2701 uses time1, then 2702 uses
	/// time2, otherwise time3. A player holding both titles gets time1.
	/// </summary>
	private static void UpdateFuzhanTimes(object info)
	{
		var fuzhanTimeInfo = PluginMM.fuzhan.model._time_info;
		if (fuzhanTimeInfo == null)
			return;
		PackFuzhan.time_info use_time;


		if (PluginMM.title.model.isHave (2701)) {
			use_time = PluginMM.fuzhan.model._time_info.time1;
			((GameInfo)info).time_info.prepare_time = (uint)use_time.prepare_time;
			((GameInfo)info).time_info.start_time = (uint)use_time.start_time;
			((GameInfo)info).time_info.end_time = (uint)use_time.end_time;
			return;
		}

		if (PluginMM.title.model.isHave (2702)) {
			use_time = PluginMM.fuzhan.model._time_info.time2;
			((GameInfo)info).time_info.prepare_time = (uint)use_time.prepare_time;
			((GameInfo)info).time_info.start_time = (uint)use_time.start_time;
			((GameInfo)info).time_info.end_time = (uint)use_time.end_time;
			return;
		}
		use_time = PluginMM.fuzhan.model._time_info.time3;
		((GameInfo)info).time_info.prepare_time = (uint)use_time.prepare_time;
		((GameInfo)info).time_info.start_time = (uint)use_time.start_time;
		((GameInfo)info).time_info.end_time = (uint)use_time.end_time;
	}

	private static void UpdateJunbeiTimes(object info)
	{
		var junbeiInfo = PluginMM.junbei.model._war_time;
		if (junbeiInfo == null)
			return;
		((GameInfo)info).time_info.prepare_time = (uint)junbeiInfo.prepare_time;
		((GameInfo)info).time_info.start_time = (uint)junbeiInfo.start_time;
		((GameInfo)info).time_info.end_time = (uint)junbeiInfo.finish_time;
	}

	private static void UpdateXunlongTimes(object info)
	{
		var xunlongInfo = PluginMM.xunlong.model.TimeInfo;
		if (xunlongInfo == null)
			return;
		
		((GameInfo)info).time_info.prepare_time = (uint)xunlongInfo.war_prepare_sec;
		((GameInfo)info).time_info.start_time = (uint)xunlongInfo.prepare_end_sec;
		((GameInfo)info).time_info.end_time = (uint)xunlongInfo.war_end_sec;
	}
	/// <summary>
	/// Picks the first order, in list order, whose end_time is still ahead. If every order has
	/// ended it falls back to the last one. Prepare and start both take that order's start_time.
	/// Example: end times 100, 200 and 300 at now = 150 select the second order.
	/// </summary>
	private static void UpdateWeddingTimes(object info)
	{
		int now = (int)(TimeUtils.GetServerTimeMs () / 1000);
		var order_list = PluginMM.wedding.model.GetCanEnterOrderList ();
		if (order_list == null || order_list.Count <= 0)
			return;
		var first = order_list [order_list.Count - 1];
		foreach (var order in order_list) {
			if (order.end_time <= now)
				continue;
			first = order;
			break;
		}
		((GameInfo)info).time_info.prepare_time = (uint)first.start_time;
		((GameInfo)info).time_info.start_time = (uint)first.start_time;
		((GameInfo)info).time_info.end_time = (uint)first.end_time;
	}

	/// <summary>
	/// cur_playing_time_end is in server seconds, and 0 means no deadline is recorded.
	/// </summary>
	public bool IsCurrentPlayingTimeOut()
	{
		if (cur_playing_time_end == 0)
			return false;
		var now = TimeUtils.GetServerTimeMs () / 1000;
		return now >= cur_playing_time_end;
	}

	/// <summary>
	/// UpdateTeamInfo sends 0 here after every team change. How RecvGetfTeamInfo stores the reply
	/// depends on the reply's is_self flag, not on this argument.
	/// </summary>
	public void SendGetTeamInfo(uint team_id)
	{
		var packet = new PackTeam.C2PKB_TEAM_GET_CH_TEAM ();
		packet.id = team_id;
		PluginApp.network.SendProbuf (OpCodes_C2S.C2PKB_TEAM_GET_CH_TEAM, packet);
	}

	/// <summary>
	/// A reply about another team only replaces other_team_info and raises its event. For the
	/// player's own team, the derived fields are first reset to the no-team defaults and then
	/// filled from team_info when it is present. team_state therefore ends as NoTeam or InTeam,
	/// never Unknown. TeamStateChangeEvent fires only when the state differs from before, while
	/// TeamInfoChangeEvent always fires.
	/// </summary>
	private void RecvGetfTeamInfo(object obj)
	{
		var packet = (PackTeam.PKB2C_TEAM_GET_CH_TEAM)obj;
		if (packet.is_self == 0) {
			other_team_info = packet.team;
			if (OtherTeamInfoChangeEvent != null)
				OtherTeamInfoChangeEvent ();
			return;
		}
		var prev = team_info;
		var old_team_state = team_state;
		team_info = packet.team;
		team_gcid_arr = null;
		is_master = false;
		team_state = TeamState.NoTeam;
		cur_playing_room_id = 0;
		if (team_info == null) {
			// Without a team the reply may still name a child game; ?? 0 turns a missing value
			// into no room.
			cur_playing_room_id = packet.child_game_type_id ?? 0;
			team_abase2 = null;
			team_abase = null;
		} else {
			// Member snapshot that IsInTeam searches.
			team_gcid_arr = team_info.members.Select(x => x.gcid).ToArray();
			is_master = team_info.captain_gcid == PluginMM.role.model.role.gcid;
			team_state = TeamState.InTeam;
			// Only a team with status 1 makes its child game the current playing room.
			if (team_info.status == 1)
				cur_playing_room_id = team_info.child_game_type_id;
			// The room row comes from ActiveSubBaseMap, and its game_type_id then selects the
			// parent activity row.
			team_abase2 = DB.ActiveSubBaseMap [(int)team_info.child_game_type_id];
			team_abase = DB.ActiveBaseMap[team_abase2.game_type_id];
		}
		// The deadline is written only when a playing room exists; otherwise the previous
		// cur_playing_time_end stays.
		if (cur_playing_room_id != 0)
			cur_playing_time_end = (uint)(packet.can_reconnect_time_end ?? 0);
		if (old_team_state != team_state && TeamStateChangeEvent != null)
			TeamStateChangeEvent ();
		// Runs before the info event, on the old and new snapshots. It does nothing when either is
		// null, so joining or leaving a team shows no member tips.
		CheckMemberChange (prev, team_info);
		if (TeamInfoChangeEvent != null)
			TeamInfoChangeEvent ();
	}

	/// <summary>
	/// Shows one tip for each member who left and one for each member who joined, matched by gcid,
	/// skipping the player themself. It then shows one more tip if the captain gcid changed.
	/// </summary>
	private void CheckMemberChange(PackTeam.team_detail_info prev, PackTeam.team_detail_info curr)
	{
		if (prev == null || curr == null)
			return;

		var roler = PluginMM.role.model.role;
		foreach(var mem in prev.members)
		{
			var curr_mem = curr.members.Find ((x) => {return x.gcid == mem.gcid;});
			if (curr_mem != null) {
				continue;
			}
			if (mem.gcid == roler.gcid) {
				continue;
			}
			BaseMM.notice.ShowTip(Lang.GetString(588674, mem.nick), false, false);
		}

		foreach(var mem in curr.members)
		{
			var prev_mem = prev.members.Find ((x)=>{ return x.gcid == mem.gcid; } );
			if (prev_mem != null) {
				continue;
			}
			if (mem.gcid == roler.gcid) {
				continue;
			}
			BaseMM.notice.ShowTip (Lang.GetString (588704, mem.nick), false, false);
		}

		if (prev.captain_gcid == curr.captain_gcid)
			return;
		var captain = curr.members.Find ((x) => {return x.gcid == curr.captain_gcid;});
		BaseMM.notice.ShowTip (Lang.GetString (588734, captain.nick), false, false);
	}

	public event Action TeamListChangeEvent;
	public event Action GameListChangeEvent;
	public event Action GamePreviewChangeEvent;
	public event Action RoomListChangeEvent;
	public event Action OtherTeamInfoChangeEvent;

 
	/// <summary>
	/// Each member's gcid, rebuilt from every own-team snapshot; null when there is no team.
	/// </summary>
	public ulong[] team_gcid_arr;
	/// <summary>
	/// The child game id the player is playing in; 0 means none.
	/// </summary>
	public uint cur_playing_room_id;
	public uint cur_playing_time_end;
	/// <summary>
	/// team_abase2 is the room row and team_abase is its parent activity row; both are null without
	/// a team.
	/// </summary>
	public entity.ActiveBase team_abase;
	public entity.ActiveSubBase team_abase2;

	public bool is_master;
	/// <summary>
	/// Unknown after Clear or SendLeaveTeam until the next snapshot sets it to NoTeam or InTeam.
	/// </summary>
	public TeamState team_state;

	public PackTeam.team_detail_info team_info;
	public PackTeam.team_detail_info other_team_info;

    

	public event Action RealInfoChangeEvent;

	/// <summary>
	/// Replaced wholesale by each reply. GetRealInfo scans it in order and returns the first gcid
	/// match, or null.
	/// </summary>
	public List<PackTeam.member_real_info> real_info;

	private void RecvGetTeamRealInfo(object obj)
	{
        var packet = (PackTeam.PKM2C_TEAM_GET_TEAM_REAL_INFO)obj;
		real_info = packet.real_info;
		if (RealInfoChangeEvent != null)
			RealInfoChangeEvent ();
	}

	public PackTeam.member_real_info GetRealInfo(System.UInt64 gcid)
	{
		if (real_info == null)
			return null;
		var info = 0;
		while (info < real_info.Count) {
			if (real_info [info].gcid == gcid) {
				return real_info [info];
			}
			info++;
		}
		return null;
	}

	public bool IsInTeam(UInt64 gcid)
	{
		// Membership counts only in the InTeam state, so a team_gcid_arr left over after
		// SendLeaveTeam, which sets Unknown, is ignored.
		if (team_state != TeamState.InTeam)
			return false;
		return ArrayUtils.Contains (team_gcid_arr, gcid);
	}

	#region Active
	/// <summary>
	/// Null until the first activity reply. UpdateGameState and the wedding and xunlong add methods
	/// all return early while it is null, so module time events that arrive earlier change nothing.
	/// </summary>
	public List<GameInfo> cur_game_list;
	public GameInfo game_preview;
	public uint cur_game_id;
	public List<PackTeam.room_info> cur_room_list;
	public List<uint> finished_room_ids;
	public uint cur_room_id;
	public List<PackTeam.team_base_info> cur_team_list;

	/// <summary>
	/// Last room-list and team-list request ids and their Time.time values, used as a 5-second
	/// cooldown per id.
	/// </summary>
	private uint _send_game_id;
	private float _send_game_time;
	private uint _send_room_id;
	private float _send_room_time;

	public GameInfo GetCanEntryGame()
	{
		// The preview is returned only while it is enterable.
		if (game_preview == null || !game_preview.can_entry)
			return null;
		return game_preview;
	}

	public void SendGetGameList(bool use_cache)
	{
		// With use_cache set, the request is skipped once any list has been received.
		if (use_cache && cur_game_list != null)
			return;
		var packet = new PackActive.C2PKB_ACTIVE_GET_INFO ();
		PluginApp.network.SendProbuf (OpCodes_C2S.C2PKB_ACTIVE_GET_INFO, packet);
	}

	/// <summary>
	/// Order matters: the parsed list must exist before the wedding and xunlong entries are added.
	/// The forced update then fills in times, flags and sort order and fires GameListChangeEvent.
	/// </summary>
	private void RecvGetGameList(object obj)
	{
		var packet = (PackActive.PKB2C_ACTIVE_GET_INFO)obj;
		ParseGameInfoList (packet);
		AddWeddingActive ();
		AddXunLongActive ();
		UpdateGameState (true);
	}

	/// <summary>
	/// Re-evaluates every entry, then links pairs of entries through extra end times. With function
	/// 252 open, id 6 ends when id 22 starts; with function 181 open, id 2 ends when id 17 starts.
	/// extra_endtime is captured only when the flag turns on and is not refreshed while it stays
	/// on. Sorting and preview selection run on every call; the list event fires only on a change
	/// or when forced.
	/// </summary>
	private void UpdateGameState(bool force_fire_event)
	{
		if (cur_game_list == null)
			return;

		var is_changed = false;
		GameInfo sf = null;
		GameInfo sb = null;
		GameInfo xunlong = null;
		GameInfo wd = null;
		foreach (var info in cur_game_list) {
			if (UpdateGameState ((object)info))
				is_changed = true;
			if (info.game_id == 2)
				sb = info;
			if (info.game_id == 17)
				sf = info;
			if (info.game_id == 6)
				wd = info;
			if (info.game_id == 22)
				xunlong = info;
		}

		if (wd != null && xunlong != null) {
			if (PluginMM.func_open.IsFuncOpen (252)) {
				if (!wd.use_extra_time) {
					wd.use_extra_time = true;
					wd.extra_endtime = xunlong.time_info.start_time;
					// Evaluated again because the loop above judged this entry with its old end
					// time.
					if (UpdateGameState ((object)wd))
						is_changed = true;
				}
			} else if (wd.use_extra_time) {
				wd.use_extra_time = false;
				if (UpdateGameState ((object)wd))
					is_changed = true;
			}
		}

		if (sb != null && sf != null) {
			if (PluginMM.func_open.IsFuncOpen (181)) {
				if (!sb.use_extra_time) {
					sb.use_extra_time = true;
					sb.extra_endtime = sf.time_info.start_time;
					if (UpdateGameState ((object)sb))
						is_changed = true;
				}
			} else if (sb.use_extra_time) {
				sb.use_extra_time = false;
				if (UpdateGameState ((object)sb))
					is_changed = true;
			}
		}

		SortUtils.InsertionSort<GameInfo> (cur_game_list, SortGameItem);
		UpdateGamePreview ();

		if (!is_changed && !force_fire_event)
			return;
		DumpGameList ();
		if (GameListChangeEvent != null)
			GameListChangeEvent ();
	}

	/// <summary>
	/// Orders by priority ascending (1 open, 2 waiting, 3 level too low, 4 no uses left, 5 ended),
	/// then by earlier prepare_time, then by game_id. Example: two waiting entries with prepare
	/// times 900 and 600 put the 600 entry first.
	/// </summary>
	private static int SortGameItem(object a, object b)
	{
		if (((GameInfo)a).priority == ((GameInfo)b).priority) {
			if (((GameInfo)a).time_info.prepare_time == ((GameInfo)b).time_info.prepare_time)
				return (int)(((GameInfo)a).game_id - ((GameInfo)b).game_id);
			if (((GameInfo)a).time_info.prepare_time < ((GameInfo)b).time_info.prepare_time)
				return -1;
			return 1;
		}
		return ((GameInfo)a).priority - ((GameInfo)b).priority;
	}

	/// <summary>
	/// First refreshes the entry's times from the owning module for ids that have one, then
	/// classifies it. The level check takes precedence over the remaining-count check, which takes
	/// precedence over the time checks. Returns true and stores the new values only when the
	/// message, entry flag, wait flag or priority differ from what is stored.
	/// </summary>
	private static bool UpdateGameState(object info)
	{
		var roler = PluginMM.role.model.role;
		var counter = PluginMM.counter;
		var gameInfo = (GameInfo)info;
		var abase = gameInfo.abase;
		bool can_entry = false;
		var is_wait = false;
		int priority = 0;
		string msg = null;

		if (gameInfo.game_id == 110)
			UpdateWeddingTimes (info);
		if (gameInfo.game_id == 18)
			UpdateShengYuTimes (info);
		if (gameInfo.game_id == 20)
			UpdateShengbeiTimes (info);
		if (gameInfo.game_id == 24)
			UpdateFuzhanTimes (info);
		if (gameInfo.game_id == 22)
			UpdateJunbeiTimes (info);
		if (gameInfo.game_id == 116)
			UpdateHorseRaceTime (info);
		if (gameInfo.game_id == 114)
			UpdateXunlongTimes (info);

		// Example: level 30 against active_open_level 40 gives priority 3 even while the activity
		// is running.
		if (roler.level < abase.active_open_level) {
			msg = Lang.GetString (587184, abase.active_open_level);
			priority = 3;
		} else if (!counter.HasRemainTime (abase.counter_id)) {
			msg = Lang.GetString (587250);
			priority = 4;
		} else {
			var now = (int)(TimeUtils.GetServerTimeMs () / 1000);
			var end_time = gameInfo.time_info.end_time;
			if (gameInfo.game_id == 2 && gameInfo.use_extra_time)
				end_time = gameInfo.extra_endtime;
			if (gameInfo.game_id == 6 && gameInfo.use_extra_time)
				end_time = gameInfo.extra_endtime;

			// Id 23 skips the end check and counts as open. Example with prepare 1000 and end
			// 2000: now 1500 gives priority 1, now 900 gives 2, and now 2000 gives 5.
			if (gameInfo.game_id != 23 && now >= end_time) {
				msg = Lang.GetString (588768);
				priority = 5;
			} else if (gameInfo.game_id == 23 || now >= gameInfo.time_info.prepare_time) {
				msg = Lang.GetString (588878);
				// Remaining uses are appended only for a nonzero counter_id. While waiting they
				// are also left out when the boss war is open.
				if (abase.counter_id != 0)
					msg = msg + Lang.GetString (204864) + Lang.GetString (588840, counter.GetRemainTime (abase.counter_id));
				can_entry = true;
				priority = 1;
			} else {
				msg = Lang.GetString (588800);
				if (abase.counter_id != 0 && !PluginMM.server_info.model.IsBossWarOpen ())
					msg = msg + Lang.GetString (204864) + Lang.GetString (588840, counter.GetRemainTime (abase.counter_id));
				priority = 2;
				is_wait = true;
			}
		}

		// Id 1 is always enterable but keeps its computed message and priority.
		if (gameInfo.game_id == 1)
			can_entry = true;

		if (msg == gameInfo.msg && can_entry == gameInfo.can_entry && is_wait == gameInfo.is_wait && priority == gameInfo.priority)
			return false;

		gameInfo.msg = msg;
		gameInfo.can_entry = can_entry;
		gameInfo.is_wait = is_wait;
		gameInfo.priority = priority;
		return true;
	}

	/// <summary>
	/// Picks the first entry in sorted order that has has_preview set and either an empty title
	/// list or at least one title the player holds. The event fires only when the chosen object
	/// changes. Every list reply builds new entries, so a new reply counts as a change even for the
	/// same game.
	/// </summary>
	private void UpdateGamePreview()
	{
		GameInfo preview = null;
		foreach (var info in cur_game_list) {
			if (info.abase.has_preview == 0)
				continue;
			if (info.abase.preview_title_list.Length == 0) {
				preview = info;
				break;
			}
			var title_list = info.abase.preview_title_list;
			var has_title = false;
			for (int i = 0; i < title_list.Length; i++) {
				if (PluginMM.title.model.isHave (title_list [i]))
					has_title = true;
			}
			if (has_title) {
				preview = info;
				break;
			}
		}

		if (preview == game_preview)
			return;
		game_preview = preview;
		if (GamePreviewChangeEvent != null)
			GamePreviewChangeEvent ();
	}

	/// <summary>
	/// Replaces the list and the finished ids outright, and skips activities that have no DB row.
	/// </summary>
	private void ParseGameInfoList(PackActive.PKB2C_ACTIVE_GET_INFO data)
	{
		cur_game_list = new List<GameInfo> ();
		finished_room_ids = new List<uint> ();
		if (data.infos != null) {
			foreach (var active in data.infos) {
				var abase = DB.ActiveBaseMap [(int)active.game_type];
				if (abase == null)
					continue;
				var game_info = new GameInfo ();
				game_info.game_id = active.game_type;
				game_info.abase = abase;
				game_info.time_info = active;
				cur_game_list.Add (game_info);
			}
		}
		if (data.finished_list != null)
			finished_room_ids = data.finished_list;
		// Already runs a forced UpdateGameState on the new list, before RecvGetGameList adds the
		// wedding and xunlong entries and updates again.
		OnShengyuChange ();
	}

	private void DumpGameList()
	{
		var str = new System.Text.StringBuilder ();
		// The header uses game time, whereas state checks use server time.
		int now = (int)(TimeUtils.GetGameTimeMs () / 1000);
		str.AppendFormat (Lang.GetString (588908), now, game_preview != null ? game_preview.game_id : 0);

		foreach (var game_info in cur_game_list)
		{
			str.AppendFormat (Lang.GetString (588992), game_info.time_info.prepare_time, game_info.time_info.start_time, game_info.game_id, game_info.abase.game_title, game_info.abase.has_preview, game_info.can_entry, game_info.is_wait);
		}


		Log.LogInfo (str.ToString ());
	}

	public bool IsRoomFinished(uint room_id)
	{
		if (finished_room_ids == null)
			return false;
		return finished_room_ids.Contains (room_id);
	}

	public GameInfo GetGameInfo(uint game_id)
	{
		if (cur_game_list == null)
			return null;
		// Linear search; returns the first entry with a matching id.
		var info = cur_game_list.Find ((x)=>{return x.game_id == game_id;});
		if (info == null)
			return null;
		return info;
	}

	/// <summary>
	/// Seconds until start_time, with 0 returned when the start has already passed. Example: start
	/// 1000 at now 970 gives 30.
	/// </summary>
	public int GetGameWaitTime(uint game_id)
	{
		var game_info = GetGameInfo (game_id);
		if (game_info == null)
			return 0;
		int now = (int)(TimeUtils.GetServerTimeMs () / 1000);

		var tm_1 = (int)(game_info.time_info.start_time - now);
		if (tm_1 >= 0)
			return tm_1;
		return 0;
	}

	public void SendGetRoomList(uint game_id, bool check_cd)
	{
		// With check_cd set, a repeat request for the same id within 5 seconds is dropped. A
		// different id, or check_cd false, always sends and restarts the window.
		if (check_cd && _send_game_id == game_id && UnityEngine.Time.time - _send_game_time < 5)
			return;
		_send_game_id = game_id;
		_send_game_time = UnityEngine.Time.time;
		var packet = new PackTeam.C2PKB_TEAM_GET_ROOM_LIST ();
		packet.game_type = game_id;
		PluginApp.network.SendProbuf (OpCodes_C2S.C2PKB_TEAM_GET_ROOM_LIST, packet);
	}

	public void SendGetTeamList(uint room_id, bool check_cd)
	{
		if (check_cd && _send_room_id == room_id && UnityEngine.Time.time - _send_room_time < 5)
			return;
		_send_room_id = room_id;
		_send_room_time = UnityEngine.Time.time;
		var packet = new PackTeam.C2PKB_TEAM_GET_TEAM_LIST ();
		packet.child_game_type_id = room_id;
		PluginApp.network.SendProbuf (OpCodes_C2S.C2PKB_TEAM_GET_TEAM_LIST, packet);
	}

	/// <summary>
	/// Records which game the rooms belong to and turns a null list into an empty one so views can
	/// iterate it. Rooms are sorted by child_game_type_id ascending.
	/// </summary>
	private void RecvGetRoomList(object obj)
	{
		var packet = (PackTeam.PKB2C_TEAM_GET_ROOM_LIST)obj;
		cur_game_id = packet.game_type;
		cur_room_list = packet.room_list;
		if (cur_room_list == null)
			cur_room_list = new List<PackTeam.room_info> ();
		cur_room_list.Sort (SortRoom);

		if (RoomListChangeEvent != null)
			RoomListChangeEvent ();
	}

	private static int SortRoom(object a, object b)
	{
		return (int)(((PackTeam.room_info)a).child_game_type_id - ((PackTeam.room_info)b).child_game_type_id);
	}

	private void RecvGetTeamList(object obj)
	{
		var packet = (PackTeam.PKB2C_TEAM_GET_TEAM_LIST)obj;
		cur_room_id = packet.child_game_type_id;
		cur_team_list = packet.team_list;
		if (cur_team_list == null)
			cur_team_list = new List<PackTeam.team_base_info> ();

		if (TeamListChangeEvent != null)
			TeamListChangeEvent ();
	}

	/// <summary>
	/// These replies do not carry the new team, so a fresh snapshot is requested instead.
	/// </summary>
	private void UpdateTeamInfo()
	{
		SendGetTeamInfo (0);
	}
	#endregion

	#region Team
	private Action _leave_callback;
	private float _leave_callback_time;

	public void SendCreateTeam(uint room_id, string code)
	{
		// An empty code is sent as null.
		if (string.IsNullOrEmpty (code))
			code = null;
		var packet = new PackTeam.C2M_TEAM_CREATE_TEAM ();
		packet.child_game_type_id = room_id;
		packet.code = code;
		PluginApp.network.SendProbuf (OpCodes_C2S.C2M_TEAM_CREATE_TEAM, packet);
	}

	private void RecvCreateTeam(object obj)
	{

		var packet = (PackTeam.M2C_TEAM_CREATE_TEAM)obj;
		UpdateTeamInfo ();
	}

	public void SendJoinTeam(uint team_id, string code, uint room_id, uint is_private)
	{
		var packet = new PackTeam.C2M_TEAM_JOIN_TEAM ();
		packet.id = team_id;
		packet.child_game_type_id = room_id;
		packet.code = code;
		// Any nonzero is_private sets is_friend.
		packet.is_friend = is_private != 0;
		PluginApp.network.SendProbuf (OpCodes_C2S.C2M_TEAM_JOIN_TEAM, packet);
	}

	public void SendJoinQuick(uint room_id)
	{
		var packet = new PackTeam.C2M_TEAM_JOIN_QUICK ();
		packet.child_game_type_id = room_id;
		PluginApp.network.SendProbuf (OpCodes_C2S.C2M_TEAM_JOIN_QUICK, packet);
	}

	private void RecvJoinTeam(object obj)
	{
		var packet = (PackTeam.M2C_TEAM_JOIN_TEAM)obj;
		UpdateTeamInfo ();
	}
	/// <summary>
	/// Clears team_info and sets the state to Unknown locally before the server answers, without
	/// firing events. Sends id 0 when no team is cached.
	/// </summary>
	public void SendLeaveTeam()
	{
		var packet = new PackTeam.C2M_TEAM_LEAVE_TEAM ();
		packet.id = 0;
		if (team_info != null) {
			packet.id = team_info.id;
			team_info = null;
			team_state = TeamState.Unknown;
		}
		PluginApp.network.SendProbuf (OpCodes_C2S.C2M_TEAM_LEAVE_TEAM, packet);
	}

	private void RecvLeaveTeam(object obj)
	{
		var packet = (PackTeam.M2C_TEAM_LEAVE_TEAM)obj;
		BaseMM.notice.ShowTip (Lang.GetString (589192), false, false);
		UpdateTeamInfo ();
		// The callback runs only if this reply arrives within 3 seconds of SetLeaveCallback.
		// Either way it is cleared after one reply.
		if (_leave_callback == null)
			return;
		if (UnityEngine.Time.time - _leave_callback_time < 3)
			_leave_callback ();
		_leave_callback = null;
	}

	public void SetLeaveCallback(Action callback)
	{
		_leave_callback = callback;
		_leave_callback_time = UnityEngine.Time.time;
	}

	public void SendKick(System.UInt64 kick_gcid)
	{
		
		var packet = new PackTeam.C2M_TEAM_KICK ();
		// Requires a cached team_info.
		packet.id = team_info.id;
		packet.kick_gcid = kick_gcid;
		PluginApp.network.SendProbuf (OpCodes_C2S.C2M_TEAM_KICK, packet);
	}

	private void RecvKick(object obj)
	{
		var packet = (PackTeam.M2C_TEAM_KICK)obj;
		var roler = PluginMM.role.model.role;
		// The tip is shown only when the player themself was kicked; every kick triggers a
		// refresh.
		if (packet.kick_gcid == roler.gcid) {
			var msg = Lang.GetString (589224);
			BaseMM.notice.ShowTip (msg, false, false);
		}
		UpdateTeamInfo ();
	}
	public void SendRefreshRobot()
	{
		var packet = new PackTeam.C2M_TEAM_REFRESH_ROBOT ();
		PluginApp.network.SendProbuf (OpCodes_C2S.C2M_TEAM_REFRESH_ROBOT, packet);
	}

	private void RecvRefreshRobot(object obj)
	{
		var packet = (PackTeam.M2C_TEAM_REFRESH_ROBOT)obj;
		BaseMM.notice.ShowTip (Lang.GetString (589256), false, false);
	}

	/// <summary>
	/// Time.time of the last robot request; this class only writes it.
	/// </summary>
	public float time_req_robot;
	public void SendReqRobot()
	{
		var packet = new PackTeam.C2M_TEAM_REQ_ROBOT ();
		PluginApp.network.SendProbuf (OpCodes_C2S.C2M_TEAM_REQ_ROBOT, packet);
		time_req_robot = UnityEngine.Time.time;
	}

	private void RecvReqRobot(object obj)
	{
		var packet = (PackTeam.M2C_TEAM_REQ_ROBOT)obj;
		
		UpdateTeamInfo ();
		BaseMM.notice.ShowTip (Lang.GetString (589294), false, false);
	}

	public void SendResetPasswd(string passwd)
	{
		var packet = new PackTeam.C2M_TEAM_RESET_PASSWD ();
		packet.code = passwd;
		PluginApp.network.SendProbuf (OpCodes_C2S.C2M_TEAM_RESET_PASSWD, packet);
	}

	private void RecvResetPasswd(object obj)
	{
		var packet = (PackTeam.M2C_TEAM_RESET_PASSWD)obj;
		UpdateTeamInfo ();
		BaseMM.notice.ShowTip (Lang.GetString (589326), false, false);
	}
	#endregion

	public void SendEntryGame()
	{
		var packet = new PackTeam.C2M_TEAM_ENTRY_GAME();
		PluginApp.network.SendProbuf (OpCodes_C2S.C2M_TEAM_ENTRY_GAME, packet);
	}

	private void RecvEntryGame(object obj)
	{
		var packet = (PackTeam.M2C_TEAM_ENTRY_GAME)obj;
		control.EnterTeamGameNow ();
	}

	public bool _is_fuzhan_finish;

	private void RecvB2C_ACTIVE_EXTRA_INFO(object obj)
	{
		var packet = (PackActive.B2C_ACTIVE_EXTRA_INFO)obj;
		// A null packet leaves the previous flag in place but still raises the event.
		if (packet != null)
			_is_fuzhan_finish = packet.is_fuzhan_finish;
		if (OnReceiveFuzhanExtraInfo != null)
			OnReceiveFuzhanExtraInfo ();
	}

	public event Action OnReceiveFuzhanExtraInfo;

	public void SendC2M_ACTIVE_EXTRA_INFO()
	{
		var packet = new PackActive.C2M_ACTIVE_EXTRA_INFO ();
		PluginApp.network.SendProbuf (OpCodes_C2S.C2M_ACTIVE_EXTRA_INFO, packet);
	}

	/// <summary>
	/// Tests every member, the player included, with the role module's lover check.
	/// </summary>
	public bool IsMyLoverInTeam()
	{
		if (team_info == null)
			return false;
		foreach (var mem in team_info.members) {
			if (!PluginMM.role.model.IsMyLover (mem.gcid))
				continue;
			return true;
		}
		return false;
	}
}
