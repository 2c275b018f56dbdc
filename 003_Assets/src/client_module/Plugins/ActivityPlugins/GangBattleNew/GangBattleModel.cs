/*
 * Keeps the client-side state for a gang battle activity and exchanges it with the server.
 * OnAppInit registers one handler per server message type; the Send* and Refresh* methods send
 * requests, and the matching handlers store the reply in a field and then raise an event so that
 * listeners re-read the model. The Is* checks compare server time against the phase timestamps in
 * battle_info. The in-match handlers need camplist, which RecvGameInfo sets, and they call into
 * the externally assigned control. Paged versus lists are merged into one cached list across
 * several replies.
 */
using System;
using System.Collections.Generic;

public class GangBattleNewModel : Model
{
    public long next_sj_create_time;
    public long next_sj_dispeare_time;
    public string sj_player_nick;

    public GangBattleNewControl control;
    public PackGangBattleNew.gang_battle_info battle_info;
    public PackGangBattleNew.B2C_NEW_GANG_BATTLE_CONFIG battle_config;
    /// <summary>
    /// Created up front with ver 0, so the first reward-config request always sends version 0.
    /// </summary>
    public PackGangBattleNew.B2C_NEW_GANG_BATTLE_REWARD_CONF battle_reward_config = new PackGangBattleNew.B2C_NEW_GANG_BATTLE_REWARD_CONF();
    public PackGangBattleNew.B2C_NEW_GANG_BATTLE_VS_LIST_LOCAL battle_game_vslist_info;
    public PackGangBattleNew.B2C_NEW_GANG_BATTLE_VS_LIST_PK battle_pk_vslist_info;
    public PackGangBattleNew.B2C_NEW_GANG_BATTLE_VS_HISTORY battle_vs_log_info;
    public long start_time;
    public long end_time;
    public List<PackGangBattleNew.camp_info> camplist;
    public PackGangBattleNew.M2C_NEW_GANG_BATTLE_CH_INFO my_gameinfo;
    public List<PackGangBattleNew.ch_rank> ranklist;
    public PackGangBattleNew.M2C_NEW_GANG_BATTLE_FINISH res_info;
    public int dead_del_score;
    public int rank_scene_id;
    /// <summary>
    /// The total_score from the previous RecvRoleInfo. RecvRoleInfo subtracts it from the new total
    /// to get the gain it reports.
    /// </summary>
    private int old_gangscore;

    public event Action OnBattleInfoUpdate;
    public event Action OnBattlePipeiUpdate;
    public event Action OnBattleScoreUpdate;
    public event Action<int> OnBattleMyScoreUpdate;
    public event Action OnBattleGameVSListUpdate;
    public event Action OnBattlePKVSListUpdate;
    public event Action OnBattleRewardConfUpdate;
    public event Action OnBattleVSLogUpdate;
    public event Action OnBattleShengJianUpdate;


    /// <summary>
    /// Each message handler has to be registered here before its reply arrives; an unregistered
    /// reply reaches no handler in this model.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_NEW_GANG_BATTLE_CONFIG, RecvBatterConfig, typeof(PackGangBattleNew.B2C_NEW_GANG_BATTLE_CONFIG));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_NEW_GANG_BATTLE_INFO, RecvGetInfo, typeof(PackGangBattleNew.B2C_NEW_GANG_BATTLE_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_NEW_GANG_BATTLE_BAOMING, RecvSignIn, typeof(PackGangBattleNew.B2C_NEW_GANG_BATTLE_BAOMING));
        OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_NEW_GANG_BATTLE_RAND_SCENE, GetBattleRankInfo, typeof(PackGangBattleNew.PKB2C_NEW_GANG_BATTLE_RAND_SCENE));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_NEW_GANG_BATTLE_REWARD_CONF, RecvGetBattleRewardConf, typeof(PackGangBattleNew.B2C_NEW_GANG_BATTLE_REWARD_CONF));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_NEW_GANG_BATTLE_VS_LIST_LOCAL, RecvGetGameVSInfo, typeof(PackGangBattleNew.B2C_NEW_GANG_BATTLE_VS_LIST_LOCAL));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_NEW_GANG_BATTLE_VS_LIST_PK, RecvGetPKVSInfo, typeof(PackGangBattleNew.B2C_NEW_GANG_BATTLE_VS_LIST_PK));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_NEW_GANG_BATTLE_VS_HISTORY, RecvGetVSLog, typeof(PackGangBattleNew.B2C_NEW_GANG_BATTLE_VS_HISTORY));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_NEW_GANG_BATTLE_VS_INFO, RecvGameInfo, typeof(PackGangBattleNew.M2C_NEW_GANG_BATTLE_VS_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_NEW_GANG_BATTLE_CH_INFO, RecvRoleInfo, typeof(PackGangBattleNew.M2C_NEW_GANG_BATTLE_CH_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_NEW_GANG_BATTLE_UPDATE, RecvGameUpdate, typeof(PackGangBattleNew.M2C_NEW_GANG_BATTLE_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_NEW_GANG_BATTLE_FINISH, RecvGameRes, typeof(PackGangBattleNew.M2C_NEW_GANG_BATTLE_FINISH));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_NEW_GANG_BATTLE_HAS_FIN, RecvGameFinish, typeof(PackGangBattleNew.M2C_NEW_GANG_BATTLE_HAS_FIN));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_NEW_GANG_BATTLE_STATUS_CH, RecvStatusUpdate, typeof(PackGangBattleNew.B2C_NEW_GANG_BATTLE_STATUS_CH));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_NEW_GANG_BATTLE_SHENJIAN, RecvShengjianUpdate, typeof(PackGangBattleNew.M2C_NEW_GANG_BATTLE_SHENJIAN));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_NEW_GANG_BETTLE_TOPLIST_LOCAL, RecvLocalTopList, typeof(PackGangBattleNew.B2C_NEW_GANG_BETTLE_TOPLIST_LOCAL));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_NEW_GANG_BATTLE_TOPLIST_PK, RecvPkTopList, typeof(PackGangBattleNew.B2C_NEW_GANG_BATTLE_TOPLIST_PK));
        battle_reward_config.ver = 0;
    }

    /// <summary>
    /// Only battle_info is cleared. Config, lists and in-match data stay cached across a restart,
    /// so the phase checks return false until RecvGetInfo or RecvSignIn supplies new info.
    /// </summary>
    public override void OnRestart()
    {
        this.battle_info = null;
    }

    /// <summary>
    /// Returns null when no entry has that camp id. camplist must already have been set by
    /// RecvGameInfo.
    /// </summary>
    public PackGangBattleNew.camp_info GetCampinfo(int campid)
    {
        return this.camplist.Find((PackGangBattleNew.camp_info x) =>
        {
            return x.camp == campid;
        });
    }

    /// <summary>
    /// Requires pk_open_time to be strictly before the current server time and the score to be at
    /// least pk_need_socre. For example, with pk_need_socre 100, a score of 100 passes and a score
    /// of 99 fails.
    /// </summary>
    public bool IsEnBaomingPKBattle()
    {
        return this.battle_info != null && this.battle_config != null && this.battle_config.pk_open_time < TimeUtils.GetServerTimeSec() && this
               .battle_info.score >= this.battle_config.pk_need_socre;
    }

    /// <summary>
    /// Each phase check uses a half-open window [start, end). The windows
    /// baoming_start..pipei_start, pipei_start..pipei_fin, pipei_fin..prepare_time and
    /// prepare_time..end_time follow one another, so at a boundary second only the later phase is
    /// true. Every check also returns false until battle_config has arrived, even though only
    /// battle_info times are compared.
    /// </summary>
    public bool IsInBaoming()
    {
        if (this.battle_info == null || (this.battle_config == null)) return false;
        long time = TimeUtils.GetServerTimeSec();
        return time >= this.battle_info.baoming_start && time < this.battle_info.pipei_start;
    }

    public bool IsInFighting()
    {
        if (this.battle_info == null || (this.battle_config == null)) return false;
        long time = TimeUtils.GetServerTimeSec();
        return time >= this.battle_info.prepare_time && time < this.battle_info.end_time;
    }

    public bool IsInPiPeing()
    {
        if (this.battle_info == null || (this.battle_config == null)) return false;
        long time = TimeUtils.GetServerTimeSec();
        return time >= this.battle_info.pipei_start && time < this.battle_info.pipei_fin;
    }

    public bool IsInWaitFighting()
    {
        if (this.battle_info == null || (this.battle_config == null)) return false;
        long time = TimeUtils.GetServerTimeSec();
        return time >= this.battle_info.pipei_fin && time < this.battle_info.prepare_time;
    }

    private void RecvBatterConfig(object obj)
    {
        var data = obj as PackGangBattleNew.B2C_NEW_GANG_BATTLE_CONFIG;
        this.battle_config = data;
        if (OnBattleInfoUpdate != null) OnBattleInfoUpdate();
    }

    /// <summary>
    /// The reply is handled by RecvGetInfo. RecvStatusUpdate also calls this method to refresh the
    /// info.
    /// </summary>
    public void SendGetInfo()
    {
        var req = new PackGangBattleNew.C2B_NEW_GANG_BATTLE_INFO() { };
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_NEW_GANG_BATTLE_INFO, req);
    }


    private void RecvGetInfo(object obj)
    {
        var data = obj as PackGangBattleNew.B2C_NEW_GANG_BATTLE_INFO;
        this.battle_info = data.battle_info;
        if (this.OnBattleInfoUpdate != null) this.OnBattleInfoUpdate();
    }

    public void SendGetBattleRankInfo()
    {
        var req = new PackGangBattleNew.C2PKB_NEW_GANG_BATTLE_RAND_SCENE() { };
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_NEW_GANG_BATTLE_RAND_SCENE, req);
    }

    /// <summary>
    /// Stores the scene id and turns on the Randmap icon in the top-right bar before notifying
    /// listeners.
    /// </summary>
    private void GetBattleRankInfo(object obj)
    {
        var data = obj as PackGangBattleNew.PKB2C_NEW_GANG_BATTLE_RAND_SCENE;
        rank_scene_id = data.scene_id;
        PluginMM.mainui.top_right_bar.SetIconLogicOpen(MainButtonMode.Randmap, true);
        if (this.OnBattleInfoUpdate != null) this.OnBattleInfoUpdate();
    }

    public void SendSignIn()
    {
        var req = new PackGangBattleNew.C2B_NEW_GANG_BATTLE_BAOMING() { };
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_NEW_GANG_BATTLE_BAOMING, req);
    }


    /// <summary>
    /// The reply to a sign-in carries fresh battle_info, which replaces the cached one before the
    /// congratulation tip is shown.
    /// </summary>
    private void RecvSignIn(object obj)
    {
        var data = obj as PackGangBattleNew.B2C_NEW_GANG_BATTLE_BAOMING;
        this.battle_info = data.battle_info;
        BaseMM.notice.ShowTip(Lang.GetString("GANGBATTLE_CONGRADULATION"), false, false);
        if (this.OnBattleInfoUpdate != null)
            this.OnBattleInfoUpdate();
    }

    public void SendGetBattleRewardConf()
    {
        var req = new PackGangBattleNew.C2B_NEW_GANG_BATTLE_REWARD_CONF() { };
        // Sends the cached version so the server can compare it with its own; it is 0 until the
        // first reply is stored.
        req.ver = battle_reward_config == null ? (byte)0 : battle_reward_config.ver;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_NEW_GANG_BATTLE_REWARD_CONF, req);
    }

    private void RecvGetBattleRewardConf(object obj)
    {
        var data = obj as PackGangBattleNew.B2C_NEW_GANG_BATTLE_REWARD_CONF;
        this.battle_reward_config = data;
        if (this.OnBattleRewardConfUpdate != null)
            this.OnBattleRewardConfUpdate();
    }

    /// <summary>
    /// A plain refresh always asks for page 1 and passes the cached update_time. Loading more asks
    /// for the next page with update_time 0, but only while page &lt; totle_page; otherwise it
    /// falls back to page 1. For example, with page 2 of 5 cached, asking for more sends page 3.
    /// The page size keeps the server's last value and defaults to 20 when nothing is cached.
    /// </summary>
    public void SendGetGameVSInfo(bool is_req_more = false)
    {
        var req = new PackGangBattleNew.C2B_NEW_GANG_BATTLE_VS_LIST_LOCAL() { };
        req.update_time = battle_game_vslist_info == null ? 0 : battle_game_vslist_info.update_time;
        if (is_req_more && battle_game_vslist_info != null && battle_game_vslist_info.page < battle_game_vslist_info.totle_page) {
            req.update_time = 0;
            req.page = battle_game_vslist_info.page + 1;
        } else {
            req.page = 1;
        }
        req.one_page_num = battle_game_vslist_info == null ? 20 : battle_game_vslist_info.one_page_num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_NEW_GANG_BATTLE_VS_LIST_LOCAL, req);
    }

    /// <summary>
    /// A page-1 reply, or any reply when nothing is cached, replaces the whole cache. A later page
    /// is written at offset (page - 1) * one_page_num. For example, page 2 with 20 per page puts
    /// its items at indices 20 to 39. Each item overwrites the slot when the list already reaches
    /// that index and is appended otherwise, so re-fetching a page updates it in place.
    /// </summary>
    private void RecvGetGameVSInfo(object obj)
    {
        var data = obj as PackGangBattleNew.B2C_NEW_GANG_BATTLE_VS_LIST_LOCAL;
        if (battle_game_vslist_info== null || data.page <= 1) {
            battle_game_vslist_info = data;
        } else {
            battle_game_vslist_info.page = data.page;
            battle_game_vslist_info.totle_page = data.totle_page;
            battle_game_vslist_info.one_page_num = data.one_page_num;
            var vs = battle_game_vslist_info.vs_list;
            for(var i = 0; i < data.vs_list.Count; i++) {
                var v = data.vs_list[i];
                // The offset comes from the incoming page size, so if the size changes between
                // pages, items land at different positions.
                var index = i + (data.page -1 )* data.one_page_num;
                if (vs.Count >=index+1 ) {
                    vs[index] = v;
                } else {
                    vs.Add(v);
                }
            }
            // The update_time is taken only after the merge, so the next plain refresh reports the
            // newest data held.
            battle_game_vslist_info.update_time = data.update_time;
        }
        if (this.OnBattleGameVSListUpdate != null) this.OnBattleGameVSListUpdate();
    }

    /// <summary>
    /// Uses the same paging rules as SendGetGameVSInfo, but applied to the PK list cache.
    /// </summary>
    public void SendGetPKVSInfo(bool is_req_more= false)
    {
        var req = new PackGangBattleNew.C2B_NEW_GANG_BATTLE_VS_LIST_PK() { };
        req.update_time = battle_pk_vslist_info == null ? 0 : battle_pk_vslist_info.update_time;
        if (is_req_more && battle_pk_vslist_info != null && battle_pk_vslist_info.page < battle_pk_vslist_info.totle_page) {
            req.update_time = 0;
            req.page = battle_pk_vslist_info.page + 1;
        } else {
            req.page = 1;
        }
        req.one_page_num = battle_pk_vslist_info == null ? 20 : battle_pk_vslist_info.one_page_num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_NEW_GANG_BATTLE_VS_LIST_PK, req);
    }

    /// <summary>
    /// Uses the same replace-or-merge logic as RecvGetGameVSInfo, applied to battle_pk_vslist_info.
    /// </summary>
    private void RecvGetPKVSInfo(object obj)
    {
        var data = obj as PackGangBattleNew.B2C_NEW_GANG_BATTLE_VS_LIST_PK;
        if (battle_pk_vslist_info == null || data.page <= 1) {
            battle_pk_vslist_info = data;
        } else {
            battle_pk_vslist_info.page = data.page;
            battle_pk_vslist_info.totle_page = data.totle_page;
            battle_pk_vslist_info.one_page_num = data.one_page_num;
            var vs = battle_pk_vslist_info.vs_list;
            for(var i = 0; i < data.vs_list.Count; i++) {
                var v =data.vs_list[i];
                var index = i + (data.page -1) * data.one_page_num;
                if (vs.Count >= index + 1) {
                    vs[index] = v;
                } else {
                    vs.Add(v);
                }
            }
            battle_pk_vslist_info.update_time = data.update_time;
        }
        if (this.OnBattlePKVSListUpdate != null) this.OnBattlePKVSListUpdate();
    }

    public void SendGetVSLog()
    {
        var req = new PackGangBattleNew.C2B_NEW_GANG_BATTLE_VS_HISTORY() { };
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_NEW_GANG_BATTLE_VS_HISTORY, req);
    }


    private void RecvGetVSLog(object obj)
    {
        var data = obj as PackGangBattleNew.B2C_NEW_GANG_BATTLE_VS_HISTORY;
        this.battle_vs_log_info = data;
        // Sorted in place, so listeners always see the log newest first.
        this.battle_vs_log_info.vs_list.Sort(VSLogCmp);
        if (this.OnBattleVSLogUpdate != null) this.OnBattleVSLogUpdate();
    }

    /// <summary>
    /// Orders entries by descending date. A null date counts as 0, so it sorts after any positive
    /// date, and equal dates keep no guaranteed order.
    /// </summary>
    private int VSLogCmp(PackGangBattleNew.gang_battle_vs a, PackGangBattleNew.gang_battle_vs b)
    {
        var dateA = a.date ?? 0;
        var dateB = b.date ?? 0;
        if (dateA > dateB) return -1;
        if (dateA < dateB) return 1;
        return 0;
    }

    /// <summary>
    /// Reads battle_info.is_pk, so battle_info must already be loaded. When is_pk is false it sends
    /// an entry request; when true it goes through the team module.
    /// </summary>
    public void SendEnter()
    {
        if (!battle_info.is_pk)
        {
            var req = new PackGangBattleNew.C2B_NEW_GANG_BATTLE_ENTRY() { };
            PluginApp.network.SendProbuf(OpCodes_C2S.C2B_NEW_GANG_BATTLE_ENTRY, req);
        } else
        {
            PluginMM.team.EnterDirect(7, 0);
        }
    }

    public void SendLeaveCenter()
    {
        var req = new PackGangBattleNew.C2M_NEW_GANG_BATTLE_LEAVE_CENTER() { };
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_NEW_GANG_BATTLE_LEAVE_CENTER, req);
    }

    /// <summary>
    /// Starts a match. Object data is refreshed, then the match times and camp list are stored, and
    /// only then does control.EnterGame run, so anything EnterGame reads from this model is already
    /// set.
    /// </summary>
    private void RecvGameInfo(object obj)
    {
        var data = obj as PackGangBattleNew.M2C_NEW_GANG_BATTLE_VS_INFO;
        PluginMM.obj.UpdateAllObjWanfaData();
        this.start_time = data.start_time;
        this.end_time = data.end_time;
        // The stored list is the one that RecvGameUpdate later updates in place.
        this.camplist = data.camp_infos;
        this.control.EnterGame();
    }

    /// <summary>
    /// Reports the gain since the previous reply. Because old_gangscore starts at 0, the first
    /// reply reports the whole total; for example, totals of 0 then 30 then 45 give gains of 30 and
    /// 15. The listener runs before old_gangscore is updated, but the gain has already been
    /// computed.
    /// </summary>
    private void RecvRoleInfo(object obj)
    {
        var data = obj as PackGangBattleNew.M2C_NEW_GANG_BATTLE_CH_INFO;
        this.my_gameinfo = data;
        int add_score = (int)data.total_score - this.old_gangscore;
        if (this.OnBattleMyScoreUpdate != null) this.OnBattleMyScoreUpdate(add_score);
        this.old_gangscore = data.total_score;
        // del_score can be null, in which case dead_del_score becomes 0.
        this.dead_del_score = data.del_score == null ? 0 : (int) data.del_score;
    }

    /// <summary>
    /// Replaces the rank list outright but updates camps field by field, matching them by camp id.
    /// A camp in the update that has no entry in camplist is skipped.
    /// </summary>
    private void RecvGameUpdate(object obj)
    {
        var data = obj as PackGangBattleNew.M2C_NEW_GANG_BATTLE_UPDATE;
        this.ranklist = data.score_ranks;
        for (var i = 0; i < data.camp_infos.Count; ++i){
            var pkg = data.camp_infos[i];
            var campinfo = this.camplist.Find((PackGangBattleNew.camp_info x) =>
            {
                return x.camp == pkg.camp;
            });
            if(campinfo != null) { 
                campinfo.total_score = pkg.total_score;
                campinfo.bind_score = pkg.bind_score;
            }
        }
        if (this.OnBattleScoreUpdate != null) this.OnBattleScoreUpdate();
    }

    /// <summary>
    /// Stores the result first so that control.ShowRes can read res_info.
    /// </summary>
    private void RecvGameRes(object obj)
    {
        var data = obj as PackGangBattleNew.M2C_NEW_GANG_BATTLE_FINISH;
        this.res_info = data;
        this.control.ShowRes();
    }

    /// <summary>
    /// The status message carries nothing used here; it only triggers a fresh SendGetInfo, whose
    /// reply updates battle_info and raises OnBattleInfoUpdate.
    /// </summary>
    private void RecvStatusUpdate(object obj)
    {
        var data = obj as PackGangBattleNew.B2C_NEW_GANG_BATTLE_STATUS_CH;
        SendGetInfo();
    }

    private void RecvGameFinish(object obj)
    {
        var data = obj as PackGangBattleNew.M2C_NEW_GANG_BATTLE_HAS_FIN;
        Log.LogError("game has finished!!");
        // Both callbacks leave the current scene, so dismissing the panel in either way exits the
        // match.
        CommonMessagePanel.ShowOk("", Lang.GetString("GANGBETTLE_GAMEFINISHED"),delegate
        {
            PluginMM.scene.CurrentBehavior.OnClickLeave();
        }, delegate ()
        {
            PluginMM.scene.CurrentBehavior.OnClickLeave();
        });
    }

    /// <summary>
    /// Copies the three timing and name fields from the message and notifies listeners.
    /// </summary>
    private void RecvShengjianUpdate(object obj)
    {
        var data = obj as PackGangBattleNew.M2C_NEW_GANG_BATTLE_SHENJIAN;
        this.next_sj_create_time = data.next_sj_create_time;
        this.next_sj_dispeare_time = data.next_sj_dispeare_time;
        this.sj_player_nick = data.sj_player_nick;
        if (OnBattleShengJianUpdate != null) OnBattleShengJianUpdate();
    }

    #region 排行榜

    private PackGangBattleNew.B2C_NEW_GANG_BETTLE_TOPLIST_LOCAL _local_top_list;
    private PackGangBattleNew.B2C_NEW_GANG_BATTLE_TOPLIST_PK _pk_top_list;
    public PackGangBattleNew.B2C_NEW_GANG_BETTLE_TOPLIST_LOCAL LocalTopList { get { return _local_top_list; } }
    public PackGangBattleNew.B2C_NEW_GANG_BATTLE_TOPLIST_PK PKTopList { get { return _pk_top_list; } }

    /// <summary>
    /// Sends the cached update_time, or 0 when nothing is cached yet.
    /// </summary>
    public void RefreshLocalTopList()
    {
        PackGangBattleNew.C2B_NEW_GANG_BETTLE_TOPLIST_LOCAL msg = new PackGangBattleNew.C2B_NEW_GANG_BETTLE_TOPLIST_LOCAL();
        msg.update_time = _local_top_list == null ? 0 : _local_top_list.update_time;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_NEW_GANG_BETTLE_TOPLIST_LOCAL, msg);
    }

    public void RefreshPKTopList()
    {
        PackGangBattleNew.C2B_NEW_GANG_BATTLE_TOPLIST_PK msg = new PackGangBattleNew.C2B_NEW_GANG_BATTLE_TOPLIST_PK();
        msg.update_time = _pk_top_list == null ? 0 : _pk_top_list.update_time;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_NEW_GANG_BATTLE_TOPLIST_PK, msg);
    }

    /// <summary>
    /// Raised after either top list is stored, so a listener cannot tell from the event which list
    /// changed.
    /// </summary>
    public event Action EventTopLostUpdate;
    void RecvLocalTopList(object data)
    {
        // A direct cast, unlike the other handlers: a payload of another type throws
        // InvalidCastException instead of giving null.
        _local_top_list = (PackGangBattleNew.B2C_NEW_GANG_BETTLE_TOPLIST_LOCAL)data;
        if (EventTopLostUpdate == null) { return; }
        EventTopLostUpdate();
    }

    void RecvPkTopList(object data)
    {
        _pk_top_list = (PackGangBattleNew.B2C_NEW_GANG_BATTLE_TOPLIST_PK)data;
        if (EventTopLostUpdate == null) { return; }
        EventTopLostUpdate();
    }
    #endregion
}
