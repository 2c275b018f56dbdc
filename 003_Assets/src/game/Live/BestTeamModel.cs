/*
 * Keeps a client-side cache of the team tournament: public methods send protobuf requests through
 * PluginApp.network, and private ON_ handlers registered in OnAppInit store each reply and raise
 * the matching Event action so views can redraw. Phase is derived locally from the cached time
 * info and server time, while zone labels depend on the config reply, whose level_zone list also
 * sets MAX_LEVEL and MAX_DASHI_LEVEL. Support bets are kept in a two-level dictionary keyed by
 * level_key and then top_n, filled by two separate replies. SupportTeam and GetSupportInfo read
 * _config.jie, so the config reply must have arrived before they are called.
 */
using System;
using System.Collections.Generic;
using System.Text;


public class BestTeamModel : Model
{
    public BestTeamControl control;

    /// <summary>
    /// Each event is raised only after its handler has updated the cache, and only when something
    /// is subscribed. Subscribers therefore read the new values from the properties below, not from
    /// an argument.
    /// </summary>
    public Action EventTimeInfoUpdate;
    public Action EventSelfTeamUpdate;
    public Action EventPrepareTeamUpdate;
    public Action EventPreWarInfoUpdate;
    public Action EventPreWarFightHistroyUpdate;
    public Action EventConfigUpdate;
    public Action EventChampionUpdate;
    public Action EventOtherTeamInfoUpdate;
    public Action EventDetailScheduleUpdate;
    public Action EventRereshVsInfoUpdate;
    public Action EventSupportLogUpdate;
    public Action EventSupportTopListUpdate;

    /// <summary>
    /// Each of these underscored caches holds the latest whole reply for its request, replacing the
    /// previous one, and is null until that reply arrives.
    /// </summary>
    private PackBestTeam.B2C_BEST_TEAM_GET_TIME_INFO _time_info;
    private PackBestTeam.PKB2C_BEST_TEAM_GET_MY_TEAM_INFO _self_team;
    private List<PackBestTeam.team_base_info> _prepare_list;
    private PackBestTeam.PKB2C_BEST_TEAM_GET_CONFIG _config;
    private PackBestTeam.PKB2C_BEST_TEAM_GET_TOP_LIST_CS _prewar_info;
    private PackBestTeam.PKB2C_BEST_TEAM_GET_PK_HISTORY_CS _prewar_fight_history;
    /// <summary>
    /// Keyed by team id; a later reply for the same team overwrites the earlier entry, and entries
    /// for other teams are kept.
    /// </summary>
    public Dictionary<int, PackBestTeam.team_detail_info> OtherTeamInfo = new Dictionary<int, PackBestTeam.team_detail_info>();
    /// <summary>
    /// Keyed by level_key, so one champion reply is held per zone at a time.
    /// </summary>
    public Dictionary<int, PackBestTeam.PKB2C_BEST_TEAM_SHOW_CHAMPION> ChampionInfo = new Dictionary<int, PackBestTeam.PKB2C_BEST_TEAM_SHOW_CHAMPION>();
    public PackBestTeam.PKB2C_BEST_TEAM_GET_SCHEDULE DetailSchedule;
    public PackBestTeamSupport.B2C_BEST_TEAM_SUPPORT_LOG_GET SupportLog;
    public PackBestTeam.M2C_BEST_TEAM_PREVIEW PreviewData;
    public PackBestTeamSupport.PKB2C_BEST_TEAM_GET_SUPPORT_TOPLIST SupportTopList;
    /// <summary>
    /// These are the starting values; once a config reply arrives they hold the highest end_level
    /// and dashi_end_lv across its zones instead.
    /// </summary>
    public int MAX_LEVEL = 60;
    public int MAX_DASHI_LEVEL = 80;
    /// <summary>
    /// Outer key is level_key and inner key is top_n; the value is this player's support entry for
    /// that zone and rank.
    /// </summary>
    public Dictionary<int, Dictionary<int, PackBestTeamSupport.BestTeamSupportInfo>> SelfSupprt = new Dictionary<int, Dictionary<int, PackBestTeamSupport.BestTeamSupportInfo>>();
    public PackBestTeam.B2C_BEST_TEAM_GET_TIME_INFO TimeInfo { get { return _time_info; } }
    public PackBestTeam.PKB2C_BEST_TEAM_GET_MY_TEAM_INFO SelfTeam { get { return _self_team; } }
    public List<PackBestTeam.team_base_info> PrepareList { get { return _prepare_list; } }
    public PackBestTeam.PKB2C_BEST_TEAM_GET_CONFIG Config { get { return _config; } }
    public PackBestTeam.PKB2C_BEST_TEAM_GET_TOP_LIST_CS PreWarInfo { get { return _prewar_info; } }
	public PackBestTeam.PKB2C_BEST_TEAM_GET_PK_HISTORY_CS PreHistory { get { return _prewar_fight_history; } }


	/// <summary>
	/// Binds each reply packet type to its handler. Handlers receive the packet as object and cast
	/// it, so each type here must match the cast in its handler.
	/// </summary>
	public override void OnAppInit()
    {
		OpcodeMap.AddCallback(typeof(PackBestTeam.B2C_BEST_TEAM_GET_TIME_INFO), ON_B2C_BEST_TEAM_GET_TIME_INFO);
		OpcodeMap.AddCallback(typeof(PackBestTeam.PKB2C_BEST_TEAM_GET_SCHEDULE), ON_PKB2C_BEST_TEAM_GET_SCHEDULE);
		OpcodeMap.AddCallback(typeof(PackBestTeam.B2C_BEST_TEAM_DATA_UPDATE), ON_B2C_BEST_TEAM_DATA_UPDATE);
        OpcodeMap.AddCallback(typeof(PackBestTeam.M2C_BEST_TEAM_CREATE_TEAM), ON_M2C_BEST_TEAM_CREATE_TEAM);
        OpcodeMap.AddCallback(typeof(PackBestTeam.M2C_BEST_TEAM_CHANGE_TITLE_OR_PASSWD), ON_M2C_BEST_TEAM_CHANGE_TITLE_OR_PASSWD);
        OpcodeMap.AddCallback(typeof(PackBestTeam.M2C_BEST_TEAM_KICKOUT_TEAM), ON_M2C_BEST_TEAM_KICKOUT_TEAM);
        OpcodeMap.AddCallback(typeof(PackBestTeam.M2C_BEST_TEAM_JOIN_TEAM), ON_M2C_BEST_TEAM_JOIN_TEAM);
        OpcodeMap.AddCallback(typeof(PackBestTeam.M2C_BEST_TEAM_QUIT_TEAM), ON_M2C_BEST_TEAM_QUIT_TEAM);
        OpcodeMap.AddCallback(typeof(PackBestTeam.M2C_BEST_TEAM_DISBAND_TEAM), ON_M2C_BEST_TEAM_DISBAND_TEAM);
        OpcodeMap.AddCallback(typeof(PackBestTeam.PKB2C_BEST_TEAM_GET_MY_TEAM_INFO), ON_PKB2C_BEST_TEAM_GET_MY_TEAM_INFO);
        OpcodeMap.AddCallback(typeof(PackBestTeam.PKB2C_BEST_TEAM_GET_TEAM_LIST_BM), ON_PKB2C_BEST_TEAM_GET_TEAM_LIST_BM);
        OpcodeMap.AddCallback(typeof(PackBestTeam.PKB2C_BEST_TEAM_GET_TOP_LIST_CS), ON_PKB2C_BEST_TEAM_GET_TOP_LIST_CS);
        OpcodeMap.AddCallback(typeof(PackBestTeam.PKB2C_BEST_TEAM_GET_PK_HISTORY_CS), ON_PKB2C_BEST_TEAM_GET_PK_HISTORY_CS);
        OpcodeMap.AddCallback(typeof(PackBestTeam.PKB2C_BEST_TEAM_GET_CONFIG), ON_PKB2C_BEST_TEAM_GET_CONFIG);
        OpcodeMap.AddCallback(typeof(PackBestTeam.PKB2C_BEST_TEAM_SHOW_CHAMPION), ON_PKB2C_BEST_TEAM_SHOW_CHAMPION);
        OpcodeMap.AddCallback(typeof(PackBestTeam.PKB2C_BEST_TEAM_GET_OTHER_TEAM_INFO), ON_PKB2C_BEST_TEAM_GET_OTHER_TEAM_INFO);
        OpcodeMap.AddCallback(typeof(PackBestTeam.PKB2C_BEST_TEAM_INFO_UPDATE), ON_PKB2C_BEST_TEAM_INFO_UPDATE);
        OpcodeMap.AddCallback(typeof(PackBestTeam.M2C_BEST_TEAM_PREVIEW), ON_M2C_BEST_TEAM_PREVIEW);
        OpcodeMap.AddCallback(typeof(PackBestTeamSupport.B2C_BEST_TEAM_SUPPORT_TEAM), ON_B2C_BEST_TEAM_SUPPORT_TEAM);
        OpcodeMap.AddCallback(typeof(PackBestTeamSupport.B2C_BEST_TEAM_SUPPORT_GET), ON_B2C_BEST_TEAM_SUPPORT_GET);
        OpcodeMap.AddCallback(typeof(PackBestTeamSupport.B2C_BEST_TEAM_SUPPORT_LOG_GET), ON_B2C_BEST_TEAM_SUPPORT_LOG_GET);
        OpcodeMap.AddCallback(typeof(PackBestTeamSupport.PKB2C_BEST_TEAM_GET_SUPPORT_TOPLIST), ON_PKB2C_BEST_TEAM_GET_SUPPORT_TOPLIST);
    }

	/// <summary>
	/// Drops the cached replies and clears the dictionaries. MAX_LEVEL and MAX_DASHI_LEVEL keep
	/// their last values until the next config reply.
	/// </summary>
	public override void OnRestart()
	{
		_time_info = null;
		_self_team = null;
		OtherTeamInfo.Clear();
		ChampionInfo.Clear();
		_config = null;
		DetailSchedule = null;
		_prewar_info = null;
		_prewar_fight_history = null;
		SelfSupprt.Clear();
		PreviewData = null;
		SupportLog = null;
		SupportTopList = null;
	}
 
    private void ON_B2C_BEST_TEAM_GET_TIME_INFO(object obj)
    {
        var real_obj = (PackBestTeam.B2C_BEST_TEAM_GET_TIME_INFO)obj;
        _time_info = real_obj;

        if (null != EventTimeInfoUpdate)
            EventTimeInfoUpdate();
    }

    /// <summary>
    /// Returns Invalid when no time info is cached. Otherwise it checks the phase starts from
    /// latest to earliest, so the first start time already passed wins.
    /// </summary>
    public BestTeamStatus GetBestTeamStatus()
    {
        if (null == _time_info)
            return BestTeamStatus.Invalid;

        var now = TimeUtils.GetServerTimeSec();
        BestTeamStatus status;

        // The window runs from baoming.start_time inclusive to show.end_time exclusive. Later
        // starts use a strict greater-than, so at exactly chusai.start_time the status is still
        // Prepare. Example: chusai at 1000, juesai at 2000 and now 1500 gives PreWar.
        if (now < _time_info.baoming.start_time || now >= _time_info.show.end_time)
        {
            status = BestTeamStatus.Invalid;
        }
        else if (now > _time_info.show.start_time)
        {
            status = BestTeamStatus.Zhanshi;
        }
        else if (now > _time_info.juesai.start_time)
        {
            status = BestTeamStatus.FinalWar;
        }
        else if (now > _time_info.chusai.start_time)
        {
            status = BestTeamStatus.PreWar;
        }
        else
        {
            status = BestTeamStatus.Prepare;
        }

        return status;
    }

    /// <summary>
    /// Sends the request for one zone's schedule. The reply replaces DetailSchedule whatever
    /// level_key it carries.
    /// </summary>
    public void GetDetailTimeInfo(int level_key)
    {
        var pack = new PackBestTeam.C2PKB_BEST_TEAM_GET_SCHEDULE();
        pack.level_key = level_key;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_BEST_TEAM_GET_SCHEDULE, pack);
    }

    private void ON_PKB2C_BEST_TEAM_GET_SCHEDULE(object obj)
    {
        var real_obj = (PackBestTeam.PKB2C_BEST_TEAM_GET_SCHEDULE)obj;
        DetailSchedule = real_obj;
        if (null == EventDetailScheduleUpdate) return;
        EventDetailScheduleUpdate();
    }

    /// <summary>
    /// The payload is ignored. This reply only tells subscribers of EventRereshVsInfoUpdate to
    /// refresh.
    /// </summary>
    private void ON_B2C_BEST_TEAM_DATA_UPDATE(object obj)
    {
        if (null == EventRereshVsInfoUpdate) return;
        EventRereshVsInfoUpdate();
    }

    /// <summary>
    /// Sends the create request. Nothing in this class updates SelfTeam from the reply, so the
    /// cached team changes only on the next my-team-info reply.
    /// </summary>
    public void CreateTeam(int sort_id, string title, string code)
    {
        var pack = new PackBestTeam.C2M_BEST_TEAM_CREATE_TEAM();
        pack.sort_id = sort_id;
        pack.title = title;
        pack.code = code;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BEST_TEAM_CREATE_TEAM, pack);
    }

    private void ON_M2C_BEST_TEAM_CREATE_TEAM(object obj)
    { }

    public void ModifyTeam(string title, string code)
    {
        var pack = new PackBestTeam.C2M_BEST_TEAM_CHANGE_TITLE_OR_PASSWD();
        pack.title = title;
        pack.code = code;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BEST_TEAM_CHANGE_TITLE_OR_PASSWD, pack);
    }

    private void ON_M2C_BEST_TEAM_CHANGE_TITLE_OR_PASSWD(object obj)
    { }

    public void KillRole(string ukey)
    {
        var pack = new PackBestTeam.C2M_BEST_TEAM_KICKOUT_TEAM();
        pack.unique_key = ukey;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BEST_TEAM_KICKOUT_TEAM, pack);
    }

    private void ON_M2C_BEST_TEAM_KICKOUT_TEAM(object obj)
    { }

    /// <summary>
    /// code defaults to null and is sent as given.
    /// </summary>
    public void JoinTeam(int team_id, string code = null)
    {
        var pack = new PackBestTeam.C2M_BEST_TEAM_JOIN_TEAM();
        pack.team_id = team_id;
        pack.code = code;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BEST_TEAM_JOIN_TEAM, pack);
    }

    private void ON_M2C_BEST_TEAM_JOIN_TEAM(object obj)
    { }

    public void QuitTeam()
    {
        var pack = new PackBestTeam.C2M_BEST_TEAM_QUIT_TEAM();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BEST_TEAM_QUIT_TEAM, pack);
    }

    private void ON_M2C_BEST_TEAM_QUIT_TEAM(object obj)
    { }

    public void DisbandTeam()
    {
        var pack = new PackBestTeam.C2M_BEST_TEAM_DISBAND_TEAM();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BEST_TEAM_DISBAND_TEAM, pack);
    }

    private void ON_M2C_BEST_TEAM_DISBAND_TEAM(object obj)
    { }

    /// <summary>
    /// The request carries the local role's unique_key, and the reply replaces _self_team.
    /// </summary>
    public void GetSelfTeamInfo()
    {
        var pack = new PackBestTeam.C2PKB_BEST_TEAM_GET_MY_TEAM_INFO();
        pack.unique_key = PluginMM.role.model.role.unique_key;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_BEST_TEAM_GET_MY_TEAM_INFO, pack);
    }

    /// <summary>
    /// Returns 0 when there is no cached team or no team_info in it.
    /// </summary>
    public int GetSelfTeamID()
    {
        var id = 0;
        if (_self_team != null && _self_team.team_info != null)
            id = _self_team.team_info.id;

        return id;
    }

    private void ON_PKB2C_BEST_TEAM_GET_MY_TEAM_INFO(object obj)
    {
        var real_obj = (PackBestTeam.PKB2C_BEST_TEAM_GET_MY_TEAM_INFO)obj;
        _self_team = real_obj;

        if (null == EventSelfTeamUpdate) return;
        EventSelfTeamUpdate();
    }

    public void GetPrepareTeamList()
    {
		var pack = new PackBestTeam.C2PKB_BEST_TEAM_GET_TEAM_LIST_BM();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_BEST_TEAM_GET_TEAM_LIST_BM, pack);
    }

    /// <summary>
    /// Only the team_list field of the reply is kept.
    /// </summary>
    private void ON_PKB2C_BEST_TEAM_GET_TEAM_LIST_BM(object obj)
    {
        var real_obj = (PackBestTeam.PKB2C_BEST_TEAM_GET_TEAM_LIST_BM)obj;
        _prepare_list = real_obj.team_list;

        if (null == EventPrepareTeamUpdate) return;
        EventPrepareTeamUpdate();
    }

    /// <summary>
    /// Sends the local role's key. The whole reply becomes PreWarInfo, which GetChusaiEndTime
    /// reads.
    /// </summary>
    public void GetPreWarTopList()
    {
        var pack = new PackBestTeam.C2PKB_BEST_TEAM_GET_TOP_LIST_CS();
        pack.unique_key = PluginMM.role.model.role.unique_key;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_BEST_TEAM_GET_TOP_LIST_CS, pack);
    }

    private void ON_PKB2C_BEST_TEAM_GET_TOP_LIST_CS(object obj)
    {
        var real_obj = (PackBestTeam.PKB2C_BEST_TEAM_GET_TOP_LIST_CS)obj;
		_prewar_info = real_obj;
		if (null == EventPreWarInfoUpdate) return;
        EventPreWarInfoUpdate();
    }

	/// <summary>
	/// Reads the team id from _self_team.team_info, so a my-team-info reply must be cached before
	/// this is called.
	/// </summary>
	public void GetPreWarFightHistory()
	{
		var pack = new PackBestTeam.C2PKB_BEST_TEAM_GET_PK_HISTORY_CS();
		pack.team_id = _self_team.team_info.id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_BEST_TEAM_GET_PK_HISTORY_CS, pack);
	}

	private void ON_PKB2C_BEST_TEAM_GET_PK_HISTORY_CS(object obj)
	{
		var real_obj = (PackBestTeam.PKB2C_BEST_TEAM_GET_PK_HISTORY_CS)obj;
		_prewar_fight_history = real_obj;
		if (null == EventPreWarFightHistroyUpdate) return;
		EventPreWarFightHistroyUpdate();
	}

	public void GetSaiquConfig()
    {
        var pack = new PackBestTeam.C2PKB_BEST_TEAM_GET_CONFIG();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_BEST_TEAM_GET_CONFIG, pack);
    }

    /// <summary>
    /// Finds the local role among the cached members by unique_key and returns its times. The
    /// result is 0 when there is no team or the role is not listed.
    /// </summary>
    public int GetSelfChusaiLeftTime()
    {
        var left = 0;
        if (null != _self_team && null != _self_team.team_info)
        {
            foreach (var member in _self_team.team_info.members)
            {
                if (member.unique_key == PluginMM.role.model.role.unique_key)
                {
                    left = member.times;
                    break;
                }
            }
        }

        return left;
    }

    /// <summary>
    /// Reads the cached top-list reply directly, so GetPreWarTopList's reply must have arrived
    /// first.
    /// </summary>
    public int GetChusaiEndTime()
    {
		return _prewar_info.end_time;
	}

    /// <summary>
    /// Recomputes both caps from scratch. Example: zones ending at 30 and 60 give MAX_LEVEL 60.
    /// With an empty level_zone both caps stay 0.
    /// </summary>
    private void ON_PKB2C_BEST_TEAM_GET_CONFIG(object obj)
    {
        var real_obj = (PackBestTeam.PKB2C_BEST_TEAM_GET_CONFIG)obj;
        _config = real_obj;
        MAX_LEVEL = 0;
        MAX_DASHI_LEVEL = 0;
        foreach (var zone in _config.level_zone)
        {
            if (zone.end_level > MAX_LEVEL) MAX_LEVEL = zone.end_level;
            // dashi_end_lv is nullable, so zones without it do not affect MAX_DASHI_LEVEL.
            if (null != zone.dashi_end_lv && zone.dashi_end_lv.Value > MAX_DASHI_LEVEL) MAX_DASHI_LEVEL = zone.dashi_end_lv.Value;
        }//foreach

        if (null != EventConfigUpdate) EventConfigUpdate();
    }

    /// <summary>
    /// 获取当前所在组字符串
    /// </summary>
    public string GetSelfSaiquString()
    {
        // Stays null when there is no cached team, and in that case no lookup is done and null is
        // returned.
        int? key = null;
        if (null != _self_team && null != _self_team.team_info)
            key = _self_team.team_info.level_key;

        return key.HasValue ? GetSaiquString(key.Value) : null;
    }

    /// <summary>
    /// 获取对应组的字符串
    /// </summary>
    /// <param name="level_key"></param>
    public string GetSaiquString(int level_key)
    {
        // level_key -1 has its own label and is answered before the config is consulted.
        if (level_key == -1)
            return Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(643344));

        // Without a cached config, or when no zone matches level_key, the method falls through and
        // returns null.
        if (null != _config && null != _config.level_zone)
        {
            foreach (var zone in _config.level_zone)
            {
                if (zone.level_key != level_key) continue;

                // A zone whose dashi_end_lv is missing or 0 is labelled by plain start_level and
                // end_level.
                if (zone.dashi_end_lv == null || zone.dashi_end_lv.Value == 0)
                {
                    // The zone that reaches the cap gets a label taking only its start level.
                    // Example: MAX_LEVEL 60 and a zone of 50 to 60 passes just 50. A zone of 30 to
                    // 49 passes both 30 and 49.
                    if (zone.end_level == PluginMM.best_team.model.MAX_LEVEL)
                        return Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(643450), zone.start_level);

                    return Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(643486), zone.start_level, zone.end_level);
                }//if

                // Same rule for dashi levels against MAX_DASHI_LEVEL. This branch reads
                // dashi_start_lv.Value, so such zones need dashi_start_lv set.
                if (zone.dashi_end_lv.Value == PluginMM.best_team.model.MAX_DASHI_LEVEL)
                    return Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(643376), zone.dashi_start_lv.Value);

                return Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(643414), zone.dashi_start_lv.Value, zone.dashi_end_lv.Value);
            }//foreach
        }//if

        return null;
    }

    /// <summary>
    /// Sends the request for one zone's champion. The reply is stored under its own level_key in
    /// ChampionInfo.
    /// </summary>
    public void GetZhanshiInfo(int level_key)
    {
        var pack = new PackBestTeam.C2PKB_BEST_TEAM_SHOW_CHAMPION();
        pack.level_key = level_key;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_BEST_TEAM_SHOW_CHAMPION, pack);
    }

    private void ON_PKB2C_BEST_TEAM_SHOW_CHAMPION(object obj)
    {
        var real_obj = (PackBestTeam.PKB2C_BEST_TEAM_SHOW_CHAMPION)obj;
        ChampionInfo[real_obj.level_key] = real_obj;

        if (null == EventChampionUpdate) return;
        EventChampionUpdate();
    }

    public void GetOtherTeamData(int team_id)
    {
        var pack = new PackBestTeam.C2PKB_BEST_TEAM_GET_OTHER_TEAM_INFO();
        pack.team_id = team_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_BEST_TEAM_GET_OTHER_TEAM_INFO, pack);
    }

    private void ON_PKB2C_BEST_TEAM_GET_OTHER_TEAM_INFO(object obj)
    {
        var real_obj = (PackBestTeam.PKB2C_BEST_TEAM_GET_OTHER_TEAM_INFO)obj;
        // The dictionary key is taken from the reply's team_info.id, not from the id passed to
        // GetOtherTeamData.
        OtherTeamInfo[real_obj.team_info.id] = real_obj.team_info;

        if (null == EventOtherTeamInfoUpdate) return;
        EventOtherTeamInfoUpdate();
    }

    /// <summary>
    /// Patches score and times in place on the local role's entry inside the cached SelfTeam,
    /// without fetching the whole team again. EventSelfTeamUpdate is raised even when there is no
    /// cached team or the role is not listed.
    /// </summary>
    private void ON_PKB2C_BEST_TEAM_INFO_UPDATE(object obj)
    {
        var real_obj = (PackBestTeam.PKB2C_BEST_TEAM_INFO_UPDATE)obj;
        if (null != SelfTeam && null != SelfTeam.team_info)
        {
            foreach (var member in SelfTeam.team_info.members)
            {
                if (member.unique_key == PluginMM.role.model.role.unique_key)
                {
                    member.score = real_obj.score;
                    member.times = real_obj.times;
                    break;
                }//if
            }//foreach
        }//if

        if (null != EventSelfTeamUpdate)
            EventSelfTeamUpdate();
    }

    /// <summary>
    /// Only stores the preview and raises no event, so PreviewData is read on demand.
    /// </summary>
    private void ON_M2C_BEST_TEAM_PREVIEW(object obj)
    {
        var real_obj = (PackBestTeam.M2C_BEST_TEAM_PREVIEW)obj;
        PreviewData = real_obj;
    }

    /// <summary>
    /// Sends the bet for one zone and rank. The season field jie is copied from the cached config.
    /// </summary>
    public void SupportTeam(int team_id, int key, int silver, int level_key, int top_n)
    {
        var pack = new PackBestTeamSupport.C2B_BEST_TEAM_SUPPORT_TEAM();
        pack.team_id = team_id;
        pack.key = key;
        pack.silver = silver;
        pack.jie = _config.jie;
        pack.level_key = level_key;
        pack.top_n = top_n;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_BEST_TEAM_SUPPORT_TEAM, pack);
    }

    /// <summary>
    /// Unlike SupportTeam and GetSupportInfo, this checks for a cached config first and logs an
    /// error instead of sending when it is absent.
    /// </summary>
    public void GetSupportLog()
    {
        var pack = new PackBestTeamSupport.C2B_BEST_TEAM_SUPPORT_LOG_GET();

        if (null != _config)
        {
            pack.jie = _config.jie;
            PluginApp.network.SendProbuf(OpCodes_C2S.C2B_BEST_TEAM_SUPPORT_LOG_GET, pack);
        }
        else
        {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(643520));
        }
    }

    private void ON_B2C_BEST_TEAM_SUPPORT_LOG_GET(object obj)
    {
        var real_obj = (PackBestTeamSupport.B2C_BEST_TEAM_SUPPORT_LOG_GET)obj;
        SupportLog = real_obj;

        if (null != EventSupportLogUpdate)
            EventSupportLogUpdate();
    }

    /// <summary>
    /// Requests this player's support entries for one zone and rank. jie comes from _config, which
    /// must already be cached.
    /// </summary>
    public void GetSupportInfo(int level_key, int top_n)
    {
        var pack = new PackBestTeamSupport.C2B_BEST_TEAM_SUPPORT_GET();
        pack.jie = _config.jie;
        pack.level_key = level_key;
        pack.top_n = top_n;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_BEST_TEAM_SUPPORT_GET, pack);
    }

    /// <summary>
    /// Returns 0 when no entry exists for that level_key and top_n pair.
    /// </summary>
    public int GetSupportTeamID(int level_key, int top_n)
    {
        var team_id = 0;
        if (SelfSupprt.ContainsKey(level_key) && SelfSupprt[level_key].ContainsKey(top_n))
        {
            team_id = SelfSupprt[level_key][top_n].team_id;
        }//if

        return team_id;
    }

    /// <summary>
    /// Sums silver over every zone for one rank. Example: 100 at level_key 1 and 50 at level_key 2,
    /// both for top_n 3, give 150.
    /// </summary>
    public int GetTopSupportedSilver(int top_n)
    {
        var total = 0;

        if (null != SelfSupprt)
        {
            foreach (var pair in SelfSupprt)
            {
                if (pair.Value.ContainsKey(top_n))
                {
                    total += pair.Value[top_n].silver;
                }//if
            }//foreach
        }//if

        return total;
    }

    /// <summary>
    /// Merges the reply into SelfSupprt, creating the zone's inner dictionary on first use. Entries
    /// for ranks not in the reply are kept, and no event is raised.
    /// </summary>
    private void ON_B2C_BEST_TEAM_SUPPORT_GET(object obj)
    {
        var real_obj = (PackBestTeamSupport.B2C_BEST_TEAM_SUPPORT_GET)obj;
        if (!SelfSupprt.ContainsKey(real_obj.level_key))
        {
            SelfSupprt[real_obj.level_key] = new Dictionary<int, PackBestTeamSupport.BestTeamSupportInfo>();
        }//if

        foreach (var info in real_obj.support_info)
        {
            SelfSupprt[real_obj.level_key][info.top_n] = info;
        }
    }

    /// <summary>
    /// Stores the single confirmed entry under its level_key and top_n, replacing any earlier bet
    /// for that pair. No event is raised, so the change shows only through SelfSupprt or
    /// GetSupportTeamID.
    /// </summary>
    private void ON_B2C_BEST_TEAM_SUPPORT_TEAM(object obj)
    {
        var real_obj = (PackBestTeamSupport.B2C_BEST_TEAM_SUPPORT_TEAM)obj;

        if (!SelfSupprt.ContainsKey(real_obj.level_key))
        {
            SelfSupprt[real_obj.level_key] = new Dictionary<int, PackBestTeamSupport.BestTeamSupportInfo>();
        }//if

        SelfSupprt[real_obj.level_key][real_obj.support_info.top_n] = real_obj.support_info;
    }

    public void GetSupportTopList()
    {
        var pack = new PackBestTeamSupport.C2PKB_BEST_TEAM_GET_SUPPORT_TOPLIST();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_BEST_TEAM_GET_SUPPORT_TOPLIST, pack);
    }

    /// <summary>
    /// The whole reply replaces SupportTopList before subscribers are told.
    /// </summary>
    private void ON_PKB2C_BEST_TEAM_GET_SUPPORT_TOPLIST(object obj)
    {
        var real_obj = (PackBestTeamSupport.PKB2C_BEST_TEAM_GET_SUPPORT_TOPLIST)obj;
        SupportTopList = real_obj;

        if (null != EventSupportTopListUpdate)
            EventSupportTopListUpdate();
    }

}
