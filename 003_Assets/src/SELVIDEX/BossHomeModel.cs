/*
 * Keeps the client's state for a layered boss mode and updates it from server messages. OnAppInit
 * registers one handler per incoming message type. Each handler casts its message, writes fields,
 * and then raises an event so listeners can re-read the public properties. Most handlers do
 * nothing until InitBossHome has created the info record, so InitBossHome must run before those
 * messages arrive; Clear sets the record back to null. Outgoing requests go through EnterNextLevel
 * and RequestTianmoKiller, and a timed phase tracks progress as reported harm divided by the harm
 * target from its start message.
 */
using System;
using System.Collections.Generic;
using PackTianmo;

internal class BossHomeModel : Model
{
	/// <summary>
	/// Mutable record of the player's own team. INFO_GET fills it all at once and INFO_UPDATE
	/// changes it field by field. The toplist handler also rewrites boss_room_rank.
	/// </summary>
	public class BossHomeInfo
	{
		public int team_id;

		public int cur_lay;

		public int status;

		public int status_expire;

		public int boss_room_team_num;

		public int boss_room_status;

		public int boss_room_rank;

		public long boss_room_harm;

		public long killer_boss_cid;

		public string killer_boss_nick;

		public bool cur_lay_passed;
	}

	public BossHomeControl control;

	/// <summary>
	/// Ordered toplist. Each TOPLIST message replaces it rather than merging into it, and the
	/// position of an entry in this list is what gives a team its rank.
	/// </summary>
	private List<TeamTianmoInfo> _harm_dict = new List<TeamTianmoInfo>();

	public List<int> RandomTime;

	private Dictionary<int, TeamSimpleInfo> _team_info_dict = new Dictionary<int, TeamSimpleInfo>();

	private BossHomeInfo _info;

	private Dictionary<int, TeamScore> _team_score_list = new Dictionary<int, TeamScore>();

	private Dictionary<int, string> _tianmo_killer = new Dictionary<int, string>();

	/// <summary>
	/// Starts at 1, and ClearMaxLevel resets it to 1. Only FIRST_ENTRY_BC changes it otherwise.
	/// </summary>
	public int now_max_level = 1;

	public long TianShenEndTime;

	public float TinshenProgress;

	/// <summary>
	/// Divisor for the progress value in OnTianshenHarmUpdate. It stays 0 until a start message
	/// sets it.
	/// </summary>
	private int _tianshen_total_need_harm;

	private bool _in_tianshen;

	public event Action EventOnUpdateSelfInfo;

	public event Action EventTopListUpdate;

	public event Action EventScoreUpdate;

	public event Action EventEnd;

	public event Action<PKM2C_TIANMO_PASS_GATE> EventPassLevel;

	public event Action EventTianshenBegin;

	public event Action EventTianshenUpdate;

	public event Action EventTianshenEnd;

	public event Action EventKillerUpdate;

	public event Action EventMaxLevelChange;

	/// <summary>
	/// The message handlers below are reached only through these registrations.
	/// </summary>
	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(typeof(PKM2C_TIANMO_TIANSHEN_FINISH), ON_PKM2C_TIANMO_TIANSHEN_FINISH);
		OpcodeMap.AddCallback(typeof(PKM2C_TIANMO_PASS_GATE), ON_PKM2C_TIANMO_PASS_GATE);
		OpcodeMap.AddCallback(typeof(PKB2C_TIANMO_BOSS_KILLER_GET), ON_PKB2C_TIANMO_BOSS_KILLER_GET);
		OpcodeMap.AddCallback(typeof(PKM2C_TIANMO_SCORES_UPDATE), ON_PKM2C_TIANMO_SCORES_UPDATE);
		OpcodeMap.AddCallback(typeof(PKM2C_TIANMO_END), ON_PKM2C_TIANMO_END);
		OpcodeMap.AddCallback(typeof(PKM2C_TIANMO_INFO_UPDATE), ON_PKM2C_TIANMO_INFO_UPDATE);
		OpcodeMap.AddCallback(typeof(PKM2C_TIANMO_TOPLIST), ON_PKM2C_TIANMO_TOPLIST);
		OpcodeMap.AddCallback(typeof(PKM2C_TIANMO_TEAM_SIMPLE_INFO), ON_PKM2C_TIANMO_TEAM_SIMPLE_INFO);
		OpcodeMap.AddCallback(typeof(PKM2C_TIANMO_FIRST_ENTRY_BC), ON_PKM2C_TIANMO_FIRST_ENTRY_BC);
		OpcodeMap.AddCallback(typeof(PKM2C_TIANMO_TIANSHEN_START), ON_PKM2C_TIANMO_TIANSHEN_START);
		OpcodeMap.AddCallback(typeof(PKM2C_TIANMO_INFO_GET), ON_PKM2C_TIANMO_INFO_GET);
	}

	public List<TeamTianmoInfo> HarmDict => _harm_dict;

	public Dictionary<int, TeamSimpleInfo> TeamSimpleInfoDict => _team_info_dict;

	public BossHomeInfo Info => _info;

	public Dictionary<int, TeamScore> TeamScore => _team_score_list;

	public void InitBossHome()
	{
		_info = new BossHomeInfo();
	}

	public void ClearMaxLevel()
	{
		now_max_level = 1;
	}

	/// <summary>
	/// Drops the scores and the passed flag but keeps _info, the team info and the toplist. Clear
	/// is the full reset, and because it nulls _info, the guarded handlers stop applying messages.
	/// </summary>
	public void OnLeaveScene()
	{
		_team_score_list.Clear();
		if (_info != null)
		{
			_info.cur_lay_passed = false;
		}
	}

	public void Clear()
	{
		_info = null;
		_team_info_dict.Clear();
		_harm_dict.Clear();
		_in_tianshen = false;
		RandomTime = null;
	}

	/// <summary>
	/// Guard used by most handlers. When _info is null it logs an error, and the caller returns
	/// without changing any state.
	/// </summary>
	private bool InBehavior()
	{
		bool result = false;
		if (_info != null)
		{
			result = true;
		}
		else
		{
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(653020));
		}
		return result;
	}

	/// <summary>
	/// Only sends the request; any resulting state comes back through the handlers.
	/// </summary>
	public void EnterNextLevel(byte door_type)
	{
		C2PKB_TIANMO_ENTRY c2PKB_TIANMO_ENTRY = new C2PKB_TIANMO_ENTRY();
		c2PKB_TIANMO_ENTRY.door_type = door_type;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_TIANMO_ENTRY, c2PKB_TIANMO_ENTRY);
	}

	public Dictionary<int, string> KillerInfo => _tianmo_killer;

	public void RequestTianmoKiller(int wanfa_id)
	{
		C2PKB_TIANMO_BOSS_KILLER_GET c2PKB_TIANMO_BOSS_KILLER_GET = new C2PKB_TIANMO_BOSS_KILLER_GET();
		c2PKB_TIANMO_BOSS_KILLER_GET.child_game_type_id = wanfa_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_TIANMO_BOSS_KILLER_GET, c2PKB_TIANMO_BOSS_KILLER_GET);
	}

	private void ON_PKB2C_TIANMO_BOSS_KILLER_GET(object obj)
	{
		PKB2C_TIANMO_BOSS_KILLER_GET pKB2C_TIANMO_BOSS_KILLER_GET = (PKB2C_TIANMO_BOSS_KILLER_GET)obj;
		// The entry for this mode id is removed first, so a reply with no killer leaves no stale
		// name. For example, killer_gcid 0 for id 5 removes key 5 and adds nothing.
		bool num = pKB2C_TIANMO_BOSS_KILLER_GET.killer_gcid > 0;
		_tianmo_killer.Remove(pKB2C_TIANMO_BOSS_KILLER_GET.child_game_type_id);
		if (num)
		{
			_tianmo_killer[pKB2C_TIANMO_BOSS_KILLER_GET.child_game_type_id] = pKB2C_TIANMO_BOSS_KILLER_GET.killer_nick;
		}
		// Replaced on every reply, including replies with no killer.
		RandomTime = pKB2C_TIANMO_BOSS_KILLER_GET.rand_boss_time;
		if (this.EventKillerUpdate != null)
		{
			this.EventKillerUpdate();
		}
	}

	/// <summary>
	/// Full snapshot that overwrites every field except the killer data and cur_lay_passed. If
	/// _info is null, the message is dropped.
	/// </summary>
	private void ON_PKM2C_TIANMO_INFO_GET(object obj)
	{
		PKM2C_TIANMO_INFO_GET pKM2C_TIANMO_INFO_GET = (PKM2C_TIANMO_INFO_GET)obj;
		bool flag = InBehavior();
		if (flag)
		{
			_info.cur_lay = pKM2C_TIANMO_INFO_GET.cur_lay;
			_info.team_id = pKM2C_TIANMO_INFO_GET.team_id;
			_info.status = pKM2C_TIANMO_INFO_GET.status;
			_info.status_expire = pKM2C_TIANMO_INFO_GET.status_expire;
			_info.boss_room_rank = pKM2C_TIANMO_INFO_GET.boss_room_rank;
			_info.boss_room_team_num = pKM2C_TIANMO_INFO_GET.boss_room_team_num;
			_info.boss_room_status = pKM2C_TIANMO_INFO_GET.boss_room_status;
			_info.boss_room_harm = pKM2C_TIANMO_INFO_GET.boss_room_harm;
			if (this.EventOnUpdateSelfInfo != null)
			{
				this.EventOnUpdateSelfInfo();
			}
		}
	}

	private void ON_PKM2C_TIANMO_INFO_UPDATE(object obj)
	{
		if (!InBehavior())
		{
			return;
		}
		PKM2C_TIANMO_INFO_UPDATE pKM2C_TIANMO_INFO_UPDATE = (PKM2C_TIANMO_INFO_UPDATE)obj;
		// Fields arrive as nullables. Only the fields that are present overwrite; absent ones keep
		// their previous values.
		if (pKM2C_TIANMO_INFO_UPDATE.status.HasValue)
		{
			_info.status = pKM2C_TIANMO_INFO_UPDATE.status.Value;
		}
		if (pKM2C_TIANMO_INFO_UPDATE.status_expire.HasValue)
		{
			_info.status_expire = pKM2C_TIANMO_INFO_UPDATE.status_expire.Value;
		}
		if (pKM2C_TIANMO_INFO_UPDATE.boss_room_team_num.HasValue)
		{
			_info.boss_room_team_num = pKM2C_TIANMO_INFO_UPDATE.boss_room_team_num.Value;
		}
		if (pKM2C_TIANMO_INFO_UPDATE.boss_room_status.HasValue)
		{
			_info.boss_room_status = pKM2C_TIANMO_INFO_UPDATE.boss_room_status.Value;
		}
		if (pKM2C_TIANMO_INFO_UPDATE.boss_room_rank.HasValue)
		{
			_info.boss_room_rank = pKM2C_TIANMO_INFO_UPDATE.boss_room_rank.Value;
		}
		if (pKM2C_TIANMO_INFO_UPDATE.boss_room_harm.HasValue)
		{
			_info.boss_room_harm = pKM2C_TIANMO_INFO_UPDATE.boss_room_harm.Value;
		}
		if (pKM2C_TIANMO_INFO_UPDATE.tianshen_harm_total.HasValue)
		{
			OnTianshenHarmUpdate(pKM2C_TIANMO_INFO_UPDATE.tianshen_harm_total.Value);
		}
		// Copies own harm into the matching toplist entry without re-sorting, so ranks stay as
		// they were until the next TOPLIST. The toplist event fires only when the own team is
		// listed.
		if (_harm_dict != null)
		{
			TeamTianmoInfo teamTianmoInfo = null;
			foreach (TeamTianmoInfo current in _harm_dict)
			{
				if (current.team_id == _info.team_id)
				{
					teamTianmoInfo = current;
					break;
				}
			}
			if (teamTianmoInfo != null)
			{
				teamTianmoInfo.harm = _info.boss_room_harm;
				if (this.EventTopListUpdate != null)
				{
					this.EventTopListUpdate();
				}
			}
		}
		if (this.EventOnUpdateSelfInfo != null)
		{
			this.EventOnUpdateSelfInfo();
		}
	}

	private void ON_PKM2C_TIANMO_SCORES_UPDATE(object obj)
	{
		if (!InBehavior())
		{
			return;
		}
		PKM2C_TIANMO_SCORES_UPDATE pKM2C_TIANMO_SCORES_UPDATE = (PKM2C_TIANMO_SCORES_UPDATE)obj;
		if (pKM2C_TIANMO_SCORES_UPDATE.team_scores != null)
		{
			foreach (TeamScore current in pKM2C_TIANMO_SCORES_UPDATE.team_scores)
			{
				// Each score is expected to belong to the current layer. Entries are keyed by
				// team_id, so a later entry for the same team replaces an earlier one.
				Assert.AssertTrue(current.lay == Info.cur_lay, null);
				_team_score_list[current.team_id] = current;
			}
			// This event fires only when team_scores is not null.
			if (this.EventScoreUpdate != null)
			{
				this.EventScoreUpdate();
			}
		}
	}

	private void ON_PKM2C_TIANMO_PASS_GATE(object obj)
	{
		if (!InBehavior())
		{
			return;
		}
		PKM2C_TIANMO_PASS_GATE pKM2C_TIANMO_PASS_GATE = (PKM2C_TIANMO_PASS_GATE)obj;
		this._info.cur_lay_passed = true;
		if (this.EventPassLevel != null)
		{
			this.EventPassLevel(pKM2C_TIANMO_PASS_GATE);
		}
	}

	private void ON_PKM2C_TIANMO_END(object obj)
	{
		// Also accepted in scene sort 10 when _info is null. In that case an empty record is
		// created to hold the killer data.
		bool flag = InBehavior() || PluginMM.scene.model.scene_base.scene_sort_id == 10;
		if (!flag)
		{
			return;
		}
		PKM2C_TIANMO_END pKM2C_TIANMO_END = (PKM2C_TIANMO_END)obj;
		if (_info == null)
		{
			InitBossHome(); // 等待场景 (sort 10) 里还没有
		}
		_info.killer_boss_cid = pKM2C_TIANMO_END.kill_boss_gcid;
		_info.killer_boss_nick = pKM2C_TIANMO_END.killer_nick;
		if (this.EventEnd != null)
		{
			this.EventEnd();
		}
	}

	private void ON_PKM2C_TIANMO_TOPLIST(object obj)
	{
		if (!InBehavior())
		{
			return;
		}
		PKM2C_TIANMO_TOPLIST pKM2C_TIANMO_TOPLIST = (PKM2C_TIANMO_TOPLIST)obj;
		// A null array becomes an empty list, so later loops and HarmDict never see null.
		_harm_dict = pKM2C_TIANMO_TOPLIST.arr_team ?? new List<TeamTianmoInfo>();
		// Raised before the rank below is recomputed, so these listeners still see the old
		// boss_room_rank.
		if (this.EventTopListUpdate != null)
		{
			this.EventTopListUpdate();
		}
		// Rank is the 1-based position in the list: if the own team is third, boss_room_rank
		// becomes 3. If the own team is absent, the rank keeps its old value and the self event is
		// not raised.
		int num = 0;
		foreach (TeamTianmoInfo current in _harm_dict)
		{
			num++;
			if (current.team_id == _info.team_id)
			{
				_info.boss_room_rank = num;
				if (this.EventOnUpdateSelfInfo != null)
				{
					this.EventOnUpdateSelfInfo();
				}
				break;
			}
		}
	}

	private void ON_PKM2C_TIANMO_TEAM_SIMPLE_INFO(object obj)
	{
		if (!InBehavior())
		{
			return;
		}
		PKM2C_TIANMO_TEAM_SIMPLE_INFO pKM2C_TIANMO_TEAM_SIMPLE_INFO = (PKM2C_TIANMO_TEAM_SIMPLE_INFO)obj;
		if (pKM2C_TIANMO_TEAM_SIMPLE_INFO.arr_team_simple == null)
		{
			return;
		}
		// Merged by team_id. Entries are never removed except by Clear.
		foreach (TeamSimpleInfo current in pKM2C_TIANMO_TEAM_SIMPLE_INFO.arr_team_simple)
		{
			_team_info_dict[current.team_id] = current;
		}
	}

	/// <summary>
	/// Not guarded by InBehavior, so it runs even while _info is null.
	/// </summary>
	private void ON_PKM2C_TIANMO_TIANSHEN_START(object obj)
	{
		_in_tianshen = true;
		PKM2C_TIANMO_TIANSHEN_START pKM2C_TIANMO_TIANSHEN_START = (PKM2C_TIANMO_TIANSHEN_START)obj;
		// The server start time plus the duration gives the server-side end, which is then
		// converted to game time.
		long num = pKM2C_TIANMO_TIANSHEN_START.stime + pKM2C_TIANMO_TIANSHEN_START.duration;
		TinshenProgress = 0f;
		_tianshen_total_need_harm = pKM2C_TIANMO_TIANSHEN_START.harm_total;
		TianShenEndTime = TimeUtils.ServerTime2GameTimeMs(num);
		if (this.EventTianshenBegin != null)
		{
			this.EventTianshenBegin();
		}
	}

	private void OnTianshenHarmUpdate(int harm)
	{
		// Computed in double and not clamped. For example, 250 of 1000 gives 0.25, and 1500 of
		// 1000 gives 1.5. With a target of 0, the division yields infinity or NaN instead of
		// throwing.
		TinshenProgress = (float)((double)harm / (double)_tianshen_total_need_harm);
		if (this.EventTianshenUpdate != null)
		{
			this.EventTianshenUpdate();
		}
	}

	/// <summary>
	/// Only the flag and progress are reset; TianShenEndTime keeps its last value.
	/// </summary>
	private void ON_PKM2C_TIANMO_TIANSHEN_FINISH(object obj)
	{
		PKM2C_TIANMO_TIANSHEN_FINISH pKM2C_TIANMO_TIANSHEN_FINISH = (PKM2C_TIANMO_TIANSHEN_FINISH)obj;
		_in_tianshen = false;
		TinshenProgress = 0f;
		if (this.EventTianshenEnd != null)
		{
			this.EventTianshenEnd();
		}
	}

	private void ON_PKM2C_TIANMO_FIRST_ENTRY_BC(object obj)
	{
		PKM2C_TIANMO_FIRST_ENTRY_BC pKM2C_TIANMO_FIRST_ENTRY_BC = (PKM2C_TIANMO_FIRST_ENTRY_BC)obj;
		// Overwritten without comparison, so a smaller lay lowers now_max_level.
		now_max_level = pKM2C_TIANMO_FIRST_ENTRY_BC.lay;
		if (this.EventMaxLevelChange != null)
		{
			this.EventMaxLevelChange();
		}
	}
}
