/*
 * Client-side state for the hero-way mode: outgoing Send* methods build protobuf requests and send
 * them through PluginApp.network, while the private Get* handlers registered in OnAppInit receive
 * server packets, cache them in public fields or dictionaries, and then raise an event so views
 * can re-read the model. Team data, match status, fight info and leaderboards each have their own
 * cached fields and event, except that OnTeamupdate is shared by the team info, global rank and
 * joinable-team list. OnAppInit must run before any of these packets arrive, and OnRestart clears
 * the team and leaderboard caches and the ranks.
 */
using System;
using System.Collections.Generic;
using PackHeroWay;

public class HerowayModel : Model
{
    /// <summary>
    /// Dereferenced by GetFinish without a null check, so it must be assigned before a finish
    /// packet arrives.
    /// </summary>
    public HerowayControl control;
    public team_detail_info my_teaminfo = null;
    public List<team_base_info> join_teamlist = null;
    public int local_rank = 0;
    public int global_rank = 0;
    public int saiji_start = 0;
    public int saiji_end = 0;
    /// <summary>
    /// Leaderboard team lists keyed by sort id; GetToplist replaces the whole list for a sort id on
    /// each reply.
    /// </summary>
    private Dictionary<int, List<toplist_team>> toplistdic = new Dictionary<int, List<toplist_team>>();
    /// <summary>
    /// Member replies keyed by team id, so one cached entry per team, overwritten on each new reply
    /// for that team.
    /// </summary>
    private Dictionary<string, B2C_HERO_WAY_GET_TOPLIST_MEMBERS> teaminfo_dic = new Dictionary<string, B2C_HERO_WAY_GET_TOPLIST_MEMBERS>();
    public int pipei_status = 0;
    public int end_timestamp = 0;
    public int pipei_startstamp = 0;
    public int lukong_endstamp = 0;
    public List<match_member> members;
    public int lunkong_honor = 0;
    public bool has_last_data = false;

    public PKM2C_HERO_WAY_VS_INFO fight_match_data = null;
    public PKM2C_HERO_WAY_FINISH fight_result_data = null;
    public PKM2C_HERO_WAY_UPDATE fight_info = null;
    public event Action OnTeamupdate; // 玩家自己的队伍信息 回调
    public event Action OnPKStatusUpdate; // 搬运高手战斗状态回调
    public event Action OnToplistUpdate; // 排行信息回调
    public event Action OnToplistTeamUpdate; // 排行小队员
    public event Action OnPipeiStatusUpdate;//匹配信息回调
    public event Action OnFightUpdate; // 战斗信息回调
    public event Action OnFightCountUpdate; // 战斗信息回调

    /// <summary>
    /// Set by GetFightMatchUpdate from the camp that is not the player's own; keeps its old value
    /// if no such camp is listed.
    /// </summary>
    public int target_jidi_aoiid;

    public bool lunkong_flag = false;
    /// <summary>
    /// Binds each server opcode to its handler and packet type; every handler below casts its
    /// object argument to that type with 'as'.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_HERO_WAY_GET_TOPLIST, GetToplist, typeof(B2C_HERO_WAY_GET_TOPLIST));
        OpcodeMap.AddCallback(OpCodes_S2C.PKM2C_HERO_WAY_VS_INFO, GetFightMatchUpdate, typeof(PKM2C_HERO_WAY_VS_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.PKM2C_HERO_WAY_UPDATE, GetFightUpdate, typeof(PKM2C_HERO_WAY_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_HERO_WAY_GET_TEAM_LIST, GetGetJoinTeamList, typeof(B2C_HERO_WAY_GET_TEAM_LIST));
        OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_HERO_WAY_MATCH_STATUS, GetGetStatusChange, typeof(PKB2C_HERO_WAY_MATCH_STATUS));
        OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_HERO_WAY_LUNKONG, GetLunkong, typeof(PKB2C_HERO_WAY_LUNKONG));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_HERO_WAY_GET_TEAM, GetMyteamInfo, typeof(B2C_HERO_WAY_GET_TEAM));
        OpcodeMap.AddCallback(OpCodes_S2C.PKM2C_HERO_WAY_FINISH, GetFinish, typeof(PKM2C_HERO_WAY_FINISH));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_HERO_WAY_GET_TOPLIST_MEMBERS, GetTopMember, typeof(B2C_HERO_WAY_GET_TOPLIST_MEMBERS));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_HERO_WAY_CH_PASSWORD, GetSetpass, typeof(B2C_HERO_WAY_CH_PASSWORD));
    }

    /// <summary>
    /// Fight data, match members and the other timestamps and flags keep their values across a
    /// restart.
    /// </summary>
    public override void OnRestart()
    {
        toplistdic.Clear();
        my_teaminfo = null;
        teaminfo_dic.Clear();
        end_timestamp = 0;
        pipei_status = 0;
        join_teamlist = null;
        local_rank = 0;
        global_rank = 0;
    }

    public List<toplist_team> GetToplistlist(int toplist_sortid)
    {
        List<toplist_team> list = null;
        // Yields null when no leaderboard for this sort id has been received yet.
        toplistdic.TryGetValue(toplist_sortid, out list);
        return list;
    }

    public B2C_HERO_WAY_GET_TOPLIST_MEMBERS GetToplistMember(string teamid)
    {
        B2C_HERO_WAY_GET_TOPLIST_MEMBERS teaminfo;
        // Yields null until a member reply for this team id has been cached by GetTopMember.
        teaminfo_dic.TryGetValue(teamid, out teaminfo);
        return teaminfo;
     }

    /// <summary>
    /// Comparison for List.Sort: fewer members sort first, and on equal member counts a higher
    /// total_fc sorts first. Example: 3 vs 5 members gives -2, so the 3-member team comes first;
    /// equal counts with fc 100 vs 200 give 200-100 = 100, so the 200 team comes first.
    /// </summary>
    int sortTeamItem(team_base_info itema,team_base_info itemb)
    {
        var num = itema.member_num - itemb.member_num;
        if (num == 0)
            num = itemb.total_fc - itema.total_fc;
        return num;
    }

    public void SendGetMyteamInfo()
    {
        C2B_HERO_WAY_GET_TEAM pack = new C2B_HERO_WAY_GET_TEAM();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_HERO_WAY_GET_TEAM, pack);
    }

    void GetMyteamInfo(object obj)
    {
        var pack = obj as B2C_HERO_WAY_GET_TEAM;
        my_teaminfo = pack.team;
        // A missing rank in the reply becomes 0, the same value OnRestart uses.
        local_rank = pack.local_rank == null ? 0 : pack.local_rank.Value;
        saiji_start = pack.saiji_start;
        saiji_end = pack.saiji_end;
        if (OnTeamupdate == null)
            return;
        OnTeamupdate();
    }

    /// <summary>
    /// Also fires OnTeamupdate, so team views refresh when the global rank alone changes.
    /// </summary>
    public void SetGlobalRank(int rank)
    {
        global_rank = rank;
        if (OnTeamupdate == null)
            return;
        OnTeamupdate();
    }
    public void SendGetJoinTeamList()
    {
        C2B_HERO_WAY_GET_TEAM_LIST pack = new C2B_HERO_WAY_GET_TEAM_LIST();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_HERO_WAY_GET_TEAM_LIST, pack);
    }

    void GetGetJoinTeamList(object obj)
    {
        var pack = obj as B2C_HERO_WAY_GET_TEAM_LIST;
        join_teamlist = pack.teams;
        // Sorts the received list in place with sortTeamItem before listeners read join_teamlist.
        join_teamlist.Sort(sortTeamItem);
        if (OnTeamupdate == null)
            return;
        OnTeamupdate();
    }


    public void SendBuildTeam(string name, string pass)
    {
        C2M_HERO_WAY_CREATE pack = new C2M_HERO_WAY_CREATE();
        pack.title = name;
        pack.code = pass;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_HERO_WAY_CREATE, pack);
    }

    public void SendSetpass(string pass)
    {
        C2B_HERO_WAY_CH_PASSWORD pack = new C2B_HERO_WAY_CH_PASSWORD();
        pack.code = pass;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_HERO_WAY_CH_PASSWORD, pack);
    }

    void GetSetpass(object obj)
    {
        var pack = obj as B2C_HERO_WAY_CH_PASSWORD;
    }

    /// <summary>
    /// code defaults to null, leaving the join request's code field null when no password is given.
    /// </summary>
    public void SendJoinTeam(string teamid,string code = null)
    {
        C2M_HERO_WAY_JOIN pack = new C2M_HERO_WAY_JOIN();
        pack.team_id = teamid;
        pack.code = code;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_HERO_WAY_JOIN, pack);
    }

    public void SendQuitTeam()
    {
        C2B_HERO_WAY_QUIT pack = new C2B_HERO_WAY_QUIT();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_HERO_WAY_QUIT, pack);
    }

    public void SendKickTeam(string target_key)
    {
        C2B_HERO_WAY_KICK pack = new C2B_HERO_WAY_KICK();
        pack.unique_key = target_key;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_HERO_WAY_KICK, pack);
    }

    public void Sendconfirm(bool flag = false)
    {
        C2B_HERO_WAY_CONFIRM pack = new C2B_HERO_WAY_CONFIRM();
        // The default false sends a confirm; passing true marks the request as a cancel.
        pack.is_cancel = flag;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_HERO_WAY_CONFIRM,pack);
    }

    public void SendStart()
    {
        C2B_HERO_WAY_START pack = new C2B_HERO_WAY_START();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_HERO_WAY_START,pack);
    }

    public void SendDelTeam()
    {
        C2B_HERO_WAY_DISBAND_TEAM pack = new C2B_HERO_WAY_DISBAND_TEAM();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_HERO_WAY_DISBAND_TEAM, pack);
    }

    //开始匹配
    public void SendPipei()
    {
        C2PKB_HERO_WAY_START_MATCH pack = new C2PKB_HERO_WAY_START_MATCH();
        // Clears any previous lunkong state so a new match attempt does not show an old GetLunkong
        // result.
        lunkong_flag = false;
        lunkong_honor = 0;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_HERO_WAY_START_MATCH, pack);
        // Recorded locally when the request is sent, not taken from a server reply.
        pipei_startstamp = TimeUtils.GetServerTimeSec();
    }

    public void SendPipeiCancel()
    {
        C2PKB_HERO_WAY_STOP_MATCH pack = new C2PKB_HERO_WAY_STOP_MATCH();
        lunkong_flag = false;
        lunkong_honor = 0;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_HERO_WAY_STOP_MATCH, pack);
    }


    void GetGetStatusChange(object obj)
    {
        var pack = obj as PKB2C_HERO_WAY_MATCH_STATUS;
        // Status, end time and member list are replaced together from each status packet before
        // listeners are notified.
        pipei_status = pack.status;
        end_timestamp = pack.end_timestamp;
        members = pack.members;
        Log.LogInfo("laoding结束时间############33{0}------{1}", TimeUtils.GetServerTimeSec(), end_timestamp);
        if (OnPipeiStatusUpdate == null)
            return;
        OnPipeiStatusUpdate();
    }


    void GetFightMatchUpdate(object obj)
    {
        var pack = obj as PKM2C_HERO_WAY_VS_INFO;
        fight_match_data = pack;
        // Picks the camp whose zhenying differs from my_zhenying; with more than one such camp the
        // last one wins.
        for (int i = 0; i < fight_match_data.camps.Count; i++)
        {
            var flag = fight_match_data.camps[i].zhenying == fight_match_data.my_zhenying;
            if (!flag)
            {
                target_jidi_aoiid = fight_match_data.camps[i].jidi_aoi_id;
            }
        }
        // Camera orientation is applied before the time panel and OnFightUpdate listeners run.
        SetCamer();
        PluginMM.heroway.showTimePanel();
        if (OnFightUpdate == null)
            return;
        OnFightUpdate();

    }

    public void SetCamer()
    {
        if (fight_match_data != null)
        {
            Log.LogInfo("ssssssssssssssssssssssssssssssssss{0}", fight_match_data.my_zhenying);
            // Camp 2 views the map turned 180 degrees and sets the minimap RotateNum to 2; every
            // other camp uses angle 0 and RotateNum 0.
            var flag2 = fight_match_data.my_zhenying == 2;

            if (flag2)
            {
                // The minimap rotation is written only when the camera angle actually changes, so
                // both stay paired.
                if (PluginMM.camera.LockView.angle_y != 180)
                {
                    PluginMM.camera.LockView.angle_y = 180;
                    PluginMM.mainui.small_map.RotateNum = 2;
                }
            }
            else if (PluginMM.camera.LockView.angle_y != 0)
            {
                PluginMM.camera.LockView.angle_y = 0;
                PluginMM.mainui.small_map.RotateNum = 0;
            }


        }


    }
    /// <summary>
    /// Stores the latest update packet and fires OnFightCountUpdate, not OnFightUpdate.
    /// </summary>
    void GetFightUpdate(object obj)
    {
        var pack = obj as PKM2C_HERO_WAY_UPDATE;
        fight_info = pack;
        if (OnFightCountUpdate == null)
            return;
        OnFightCountUpdate();
    }

    void GetFinish(object obj)
    {
        var pack = obj as PKM2C_HERO_WAY_FINISH;
        fight_result_data = pack;
        // The result panel is shown before OnFightUpdate listeners run, and fight_result_data is
        // already set for both.
        control.ShowResultpanel();
        if (OnFightUpdate != null)
            OnFightUpdate();
    }

    void GetLunkong(object obj)
    {
        var pack = obj as PKB2C_HERO_WAY_LUNKONG;
        lunkong_flag = true;
        // End time is five seconds of server time after the packet arrives; SendPipei and
        // SendPipeiCancel clear the flag and honor again.
        lukong_endstamp = TimeUtils.GetServerTimeSec() + 5;
        lunkong_honor = pack.honour;
    }

    public void SendToplist(int sortid)
    {
        // Sort id 52 goes through the C2B opcode, every other sort id through the C2PKB opcode;
        // both carry the same fields.
        if (sortid == 52)
        {
            C2B_HERO_WAY_GET_TOPLIST pack1 = new C2B_HERO_WAY_GET_TOPLIST();
            pack1.sort_id = sortid;
            // my_team_id is filled only when the player's team info has been received, otherwise
            // it is left unset.
            var isteam = my_teaminfo == null;
            if (!isteam)
                pack1.my_team_id = my_teaminfo.id;
            PluginApp.network.SendProbuf(OpCodes_C2S.C2B_HERO_WAY_GET_TOPLIST, pack1);
        }
        else
        {
            C2PKB_HERO_WAY_GET_TOPLIST pack2 = new C2PKB_HERO_WAY_GET_TOPLIST();
            pack2.sort_id = sortid;
            var isteam = my_teaminfo == null;
            if (!isteam)
                pack2.my_team_id = my_teaminfo.id;
            PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_HERO_WAY_GET_TOPLIST, pack2);
        }
    }

    void GetToplist(object obj)
    {
        var pack = obj as B2C_HERO_WAY_GET_TOPLIST;
        // A reply for sort id 52 updates local_rank, any other updates global_rank; a missing
        // my_rank becomes 0 in both cases.
        if (pack.sort_id == 52)
        {
            var rank = pack.my_rank == null ? 0 : pack.my_rank.Value;
            local_rank = rank;
        }
        else
        {
            var rank = pack.my_rank == null ? 0 : pack.my_rank.Value;
            global_rank = rank;
        }

        // Every sort id shares this one dictionary, so GetToplistlist(sortid) returns the list
        // from the most recent reply for that id.
        toplistdic[pack.sort_id] = pack.teams;
        if (OnToplistUpdate == null)
            return;
        OnToplistUpdate();
    }

    public void SendMemberinfo(int sortid, string teamid)
    {
        // Routed by the same sort id 52 rule as SendToplist, and the reply is matched back by team
        // id in GetTopMember.
        if (sortid == 52)
        {
            C2B_HERO_WAY_GET_TOPLIST_MEMBERS pack1 = new C2B_HERO_WAY_GET_TOPLIST_MEMBERS();
            pack1.sort_id = sortid;
            pack1.id = teamid;
            PluginApp.network.SendProbuf(OpCodes_C2S.C2B_HERO_WAY_GET_TOPLIST_MEMBERS, pack1);
        }
        else
        {
            C2PKB_HERO_WAY_GET_TOPLIST_MEMBERS pack2 = new C2PKB_HERO_WAY_GET_TOPLIST_MEMBERS();
            pack2.sort_id = sortid;
            pack2.id = teamid;
            PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_HERO_WAY_GET_TOPLIST_MEMBERS, pack2);
        }
    }

    void GetTopMember(object obj)
    {
        var pack = obj as B2C_HERO_WAY_GET_TOPLIST_MEMBERS;
        // Keyed by the reply's id, which SendMemberinfo sets to the requested team id.
        teaminfo_dic[pack.id] = pack;
        if (OnToplistTeamUpdate == null)
            return;
        OnToplistTeamUpdate();
    }
}
