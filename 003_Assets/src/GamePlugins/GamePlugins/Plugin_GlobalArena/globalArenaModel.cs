/*
 * Client side of a global arena feature: it sends arena requests to the server, stores the info,
 * opponent list and history from the replies, and hands display to the control object. Each server
 * reply is routed by opcode to a private Recv handler registered in OnAppInit, which updates
 * shared fields and then raises OnArenaInfoUpdate or OnArenaHistoryGet. Opponent details from each
 * list are cached by arena id, so start and finish replies can find the opponent later. A red-dot
 * flag is recomputed whenever team, counter or function-open data changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PackGlobalArena;

public class globalArenaModel : Model
{
    /// <summary>
    /// Receives the UI calls (ShowPanel, showmainpanel, StartPK); it must be assigned before any
    /// reply arrives, because the handlers call it without a null check.
    /// </summary>
    public globalArenaControl control;
    public PackGlobalArena.global_arena my_arenainfo;
    public List<PackGlobalArena.global_arena> target_arenalist;
    public List<PackGlobalArena.ArenaPKLog> history_list;
    public PackGlobalArena.history_info history;
    public float score_radius;
    public int score_base;
    public int total_honour;
    /// <summary>
    /// Opponent details keyed by arena id. Entries are added or overwritten on each info or update
    /// reply and never removed, so ids from earlier lists stay resolvable.
    /// </summary>
    private Dictionary<int, PackArena.ChArenaDetail> m_ArenaAttribDict = new Dictionary<int, PackArena.ChArenaDetail>();
    /// <summary>
    /// Set by SendFightstart and read back by SendFightOver, so a fight must be started before it
    /// is finished.
    /// </summary>
    private int target_arenaid;
    public event Action OnArenaInfoUpdate;
    public event Action OnArenaHistoryGet;

    /// <summary>
    /// Each registration pairs a server opcode with its handler and the packet type to decode, so
    /// every Recv method receives that type as an object.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.PKM2C_GLOBAL_ARENA_GET_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvGetInfo), typeof(PackGlobalArena.PKM2C_GLOBAL_ARENA_GET_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.PKM2C_GLOBAL_ARENA_UPDATE, new OpcodeMap.NetPackProbufCallback(this.RecvUpdateInfo), typeof(PackGlobalArena.PKM2C_GLOBAL_ARENA_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.PKM2C_GLOBAL_ARENA_BAOMING, new OpcodeMap.NetPackProbufCallback(this.RecvBaoming), typeof(PackGlobalArena.PKM2C_GLOBAL_ARENA_BAOMING));
        OpcodeMap.AddCallback(OpCodes_S2C.PKM2C_GLOBAL_ARENA_PK_FINISH, new OpcodeMap.NetPackProbufCallback(this.RecvFightOver), typeof(PackGlobalArena.PKM2C_GLOBAL_ARENA_PK_FINISH));
        OpcodeMap.AddCallback(OpCodes_S2C.PKM2C_GLOBAL_ARENA_GET_HISTORY, new OpcodeMap.NetPackProbufCallback(this.RecvGetHistory), typeof(PackGlobalArena.PKM2C_GLOBAL_ARENA_GET_HISTORY));
        OpcodeMap.AddCallback(OpCodes_S2C.PKM2C_GLOBAL_ARENA_PK_START, new OpcodeMap.NetPackProbufCallback(this.RecvFightstart), typeof(PackGlobalArena.PKM2C_GLOBAL_ARENA_PK_START));
        
        // All three change events point at the same method, so any one of them re-evaluates the
        // red dot from scratch.
        PluginMM.team.model.GameListChangeEvent += udpateRedFlag;
        PluginMM.counter.model.CountersChangeEvent += udpateRedFlag;
        PluginMM.func_open.model.OpenChangeEvent += udpateRedFlag;
        
    }
   
    /// <summary>
    /// Chooses the score by where server time falls in game info 10's window, using strict bounds.
    /// Example: start 100, end 200. At time 150 it returns my_arenainfo.score; at 100 or 250 it
    /// returns history.score. It returns 0 if the game info or the chosen object is missing.
    /// </summary>
    public int getMyscore()
    {
        int score = 0;
        var ServerTime = TimeUtils.GetServerTimeSec();
        var timedata = PluginMM.team.model.GetGameInfo(10);
        if (timedata != null)
        {
            if (ServerTime > timedata.time_info.start_time && ServerTime < timedata.time_info.end_time)
            {
                if (this.my_arenainfo != null)
                {
                    score = this.my_arenainfo.score;
                }
            }
            else
            {
                if (this.history != null)
                {
                    score = this.history.score;
                }
            }
        }
        return score;
    }

    

    /// <summary>
    /// Adds the red dot only when every check passes: function 120 is open, counter 54 exists with
    /// now_storeup_count greater than count (e.g. 3 &gt; 2), game info 10 exists, and server time
    /// lies strictly inside its window. Any failed check removes the flag instead.
    /// </summary>
    private void udpateRedFlag()
    {
        // The int is appended to the string, giving the key "globalarena10", which AddFlag and
        // RemoveFlag both use.
        string redflag = "globalarena" + 10;
        if (PluginMM.func_open.IsFuncOpen(120))
        {
            PackCounters.counter counter = PluginMM.counter.GetCounter(54);
            if (counter == null)
            {
                mygui2.UILogic.RemoveFlag(redflag);
                return;
            }
            if (counter.now_storeup_count <= counter.count)
            {
                mygui2.UILogic.RemoveFlag(redflag);
                return;
            }
            GameInfo timedata = PluginMM.team.model.GetGameInfo(10);
            if (timedata == null)
            {
                mygui2.UILogic.RemoveFlag(redflag);
                return;
            }
            // Milliseconds are converted to whole seconds here to match the window bounds, while
            // getMyscore reads seconds directly.
            int serTime = (int)(TimeUtils.GetServerTimeMs() / 1000);
            if (serTime < timedata.time_info.end_time && serTime > timedata.time_info.start_time)
            {
                mygui2.UILogic.AddFlag(redflag, mygui2.FlagType.RedDot, null, false, -17f, -17f);
            }
            else
            {
                mygui2.UILogic.RemoveFlag(redflag);
            }
        }
        else
        {
            Log.LogInfo("寰界之巅达{0}级开启",  PluginMM.func_open.GetLevelLimit(120));
            mygui2.UILogic.RemoveFlag(redflag);
        }
    }



    #region 请求信息

    public void SendGetInfo()
    {
        C2PKM_GLOBAL_ARENA_GET_INFO pack = new C2PKM_GLOBAL_ARENA_GET_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKM_GLOBAL_ARENA_GET_INFO, pack);
    }
   


    /// <summary>
    /// A full refresh: it replaces the info, opponents, history and scoring fields, recaches
    /// opponents and opens the panel before notifying listeners.
    /// </summary>
    private void RecvGetInfo(object obj)
    {
        var pack = obj as PackGlobalArena.PKM2C_GLOBAL_ARENA_GET_INFO;
        this.my_arenainfo = pack.my_arena;
        this.target_arenalist = pack.arenas;
        this.history = pack.history;
        this.score_radius = pack.score_radius;
        this.score_base = pack.score_base;
        // A missing honour value becomes 0.
        this.total_honour = pack.total_honour ?? 0;
        // Caching must come before listeners run, because a fight can only start for an id already
        // in the dictionary.
        this.addTargetInfo();
        this.control.ShowPanel();
        if (this.OnArenaInfoUpdate != null)
        {
            this.OnArenaInfoUpdate();
        }
    }

    private void addTargetInfo()
    {
        if (this.target_arenalist == null) { return; }
        for(int i = 0; i < this.target_arenalist.Count; i++)
        {
            this.m_ArenaAttribDict[this.target_arenalist[i].id] = this.target_arenalist[i].ch_detail;
        }
    }

    /// <summary>
    /// Unlike RecvGetInfo, it leaves history, score_radius and score_base as they were and does not
    /// open the panel.
    /// </summary>
    private void RecvUpdateInfo(object obj)
    {
        var pack = obj as PackGlobalArena.PKM2C_GLOBAL_ARENA_UPDATE;
        this.my_arenainfo = pack.my_arena;
        this.target_arenalist = pack.arenas;
        this.total_honour = pack.total_honour ?? 0;
        this.addTargetInfo();
        if (this.OnArenaInfoUpdate != null)
        {
            this.OnArenaInfoUpdate();
        }
    }

    #endregion

    #region 报名


    public void SendBaoming()
    {
        C2PKM_GLOBAL_ARENA_BAOMING pack = new C2PKM_GLOBAL_ARENA_BAOMING();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKM_GLOBAL_ARENA_BAOMING, pack);
    }

    /// <summary>
    /// Ignores the packet contents; it shows a fixed tip, closes the sign-up panel and opens the
    /// main panel.
    /// </summary>
    private void RecvBaoming(object obj)
    {
        var pack = obj as PackGlobalArena.PKM2C_GLOBAL_ARENA_BAOMING;
        BaseMM.notice.ShowTip(Lang.GetString("【全民竞技】挑战者全部战胜，经过一段时间等待，我们已为您重新匹配巅峰对手，实力再次翻倍，加油"), false, false);
       
        this.control.showsignpanel(false);
        this.control.showmainpanel();
    }
    #endregion

    #region 刷新对手

    public void SendRefresh()
    {
        C2PKM_GLOBAL_ARENA_REFRESH pack = new C2PKM_GLOBAL_ARENA_REFRESH();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKM_GLOBAL_ARENA_REFRESH, pack);
    }

    #endregion

    #region 开始战斗、结束战斗

    /// <summary>
    /// The id goes both into the request and into target_arenaid for the later finish request.
    /// </summary>
    public void SendFightstart(int arenaid)
    {
        C2PKM_GLOBAL_ARENA_PK_START pack = new C2PKM_GLOBAL_ARENA_PK_START();
        pack.passive_arena_id = arenaid;
        this.target_arenaid = arenaid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKM_GLOBAL_ARENA_PK_START, pack);
    }

    /// <summary>
    /// The fight starts only if the id echoed by the server is in the opponent cache; otherwise
    /// only an error is logged.
    /// </summary>
    private void RecvFightstart(object obj)
    {
        var pack = obj as PackGlobalArena.PKM2C_GLOBAL_ARENA_PK_START;
        PackArena.ChArenaDetail chbeifight = null;
        if (this.m_ArenaAttribDict.TryGetValue(pack.passive_arena_id, out chbeifight))
        {
            this.control.StartPK(chbeifight);
            return;
        }
        Log.LogError("战斗中的id未找到信息 id = {0}", pack.passive_arena_id);
    }

    /// <summary>
    /// A loss calls direct_gift.SetFailed(3) before the result is sent. The opponent id comes from
    /// the last SendFightstart call, not from a parameter.
    /// </summary>
    public void SendFightOver(bool iswin)
    {
        if (!iswin)
        {
            PluginMM.direct_gift.SetFailed(3);
        }
        C2PKM_GLOBAL_ARENA_PK_FINISH pack = new C2PKM_GLOBAL_ARENA_PK_FINISH();
        pack.is_win = iswin;
        pack.passive_arena_id = this.target_arenaid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKM_GLOBAL_ARENA_PK_FINISH, pack);
    }

    private void RecvFightOver(object obj)
    {
        var pack = obj as PackGlobalArena.PKM2C_GLOBAL_ARENA_PK_FINISH;
        PackArena.ChArenaDetail chbeifight = null;
        // The lookup result is only logged; both branches below go on to read the opponent's nick
        // and fight capacity.
        bool isgethero = m_ArenaAttribDict.TryGetValue(pack.passive_arena_id, out chbeifight);
        if (!isgethero)
        {
            Log.LogError("战斗中的id未找到信息 id = {0}", pack.passive_arena_id);
        }
        if (pack.is_win)
        {
            var panelparam = new BehaviorWinPanel.PanelParam();
            panelparam.is_win = true;
            panelparam.left_nick = PluginMM.role.model.role.nick;
            panelparam.left_zhanli = PluginMM.role.model.role.fight_capacity;
            panelparam.right_nick = chbeifight.nick;
            panelparam.right_zhanli = chbeifight.fight_capacity;
            panelparam.confirm_callback = () =>
            {
                this.control.showmainpanel();
            };
            // Marked as an instant win when the server says no real fight was needed.
            panelparam.is_miaosha = !pack.is_need_pk;
            panelparam.info = "";
            // The info text is built in two parts. If the rank went up, a rank-up line comes first
            // and ends with a newline. Next comes the returned score when it changed, or else the
            // current rank. Example: a rank-up to 5 with no score change gives the rank-up line, a
            // newline, then the current-rank line, both showing 5.
            if (pack.is_uprank)
            {
                panelparam.info = Lang.GetString("您已擂升到第{0}名，挑战者位置提前重置。", pack.rank) + "\n";
            }
            if (pack.is_score_change)
            {
                panelparam.info = panelparam.info + Lang.GetString("返还竞技积分{0}", pack.score);
            }
            else
            {
                panelparam.info = panelparam.info + Lang.GetString("当前您排名第{0}", pack.rank);
            }
            
            panelparam.text1 = "";
            panelparam.text2 = string.Format("获得{0}名望", pack.reward_honour);
            panelparam.text3 = "";
            panelparam.reward_equip_id = pack.reward_equip_id;
            panelparam.reward_equip_num = pack.reward_equip_num;
            panelparam.show_again = false;
            panelparam.random_group_id = 6;
            BehaviorWinPanel.Show(panelparam);
        }
        else
        {
            // The loss panel shows the same two names and powers plus the honour reward, and
            // confirming it also returns to the main panel.
            BehaviorLosePanel.ShowWithReward(PluginMM.role.model.role.nick, PluginMM.role.model.role.fight_capacity, chbeifight.nick, chbeifight.fight_capacity, () =>
            {
                this.control.showmainpanel();
            }, null, string.Format("获得{0}名望", pack.reward_honour), null);
        }
    }

    #endregion

    #region 得到历史信息

    public void SendGetHistory()
    {
        C2PKM_GLOBAL_ARENA_GET_HISTORY pack = new C2PKM_GLOBAL_ARENA_GET_HISTORY();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKM_GLOBAL_ARENA_GET_HISTORY, pack);
    }

    /// <summary>
    /// Replaces the whole history list with the server's log, then notifies listeners.
    /// </summary>
    private void RecvGetHistory(object obj)
    {
        var pack = obj as PackGlobalArena.PKM2C_GLOBAL_ARENA_GET_HISTORY;
        this.history_list = pack.arr_pk_log;
        if (this.OnArenaHistoryGet != null)
        {
            this.OnArenaHistoryGet();
        }
    }

    #endregion
}
