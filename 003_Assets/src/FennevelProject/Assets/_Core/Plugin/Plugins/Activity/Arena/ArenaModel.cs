/*
 * Keeps the client's arena state and turns it into request and reply traffic: public methods build
 * request messages and send them through PluginApp.network, while the handlers registered in
 * OnAppInit take the matching server messages, fill caches (ranks by character id, character
 * details, opponent ranks, fight logs, luck ranks) and raise events. Most lookups are
 * asynchronous: a getter returns what is cached and, if the entry is missing, sends a request
 * whose reply later fills the cache and raises an event that tells listeners to read again.
 * Starting a fight depends on order, because the start handler needs the opponent's detail to be
 * cached before the start reply is handled.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PackArena;
using System.Runtime.CompilerServices;
using System.Threading;

class ArenaModel : Model
{
    /// <summary>
    /// Must be assigned before SetRankDesc runs, because that method calls control.CheckReddot on
    /// every call.
    /// </summary>
    public ArenaControl control;
    /// <summary>
    /// The player's own rank; written only through SetRank, so the cache entry under the player's
    /// id and EventRankUpdate stay in step with it.
    /// </summary>
    public int rank;
    /// <summary>
    /// Previous rank from the info reply; a value of zero or less is treated as having no previous
    /// rank.
    /// </summary>
    public int old_rank;
    public  int rank_reward_exp;
    /// <summary>
    /// Last luck-rank reply, null until OnGetLuckInfo runs; IsLuckRank reads it.
    /// </summary>
    public M2C_ARENA_LUCK_RANKS_GET  luck_info;

    /// <summary>
    /// Registers one handler per server message type; each handler casts its argument to that type,
    /// so pairing a handler with a different type would make its cast throw.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        // 排行信息相关
        OpcodeMap.AddCallback(typeof(M2C_ARENA_GET_RANK), OnGetOtherArenaRank);
        OpcodeMap.AddCallback(typeof(M2C_ARENA_INFO_GET), OnGetArenaRankInfo);
        OpcodeMap.AddCallback(typeof(M2C_ARENA_INFO_UPDATE), OnUpdateArenaRank);
        OpcodeMap.AddCallback(typeof(M2C_ARENA_LUCK_RANKS_GET), OnGetLuckInfo);

        // 竞技场挑战相关
        OpcodeMap.AddCallback(typeof(M2C_ARENA_PK_START), OnStartPk);
        OpcodeMap.AddCallback(typeof(M2C_ARENA_GET_CH_ARENA_DETAIL), OnGetAreaChInfo);

        OpcodeMap.AddCallback(typeof(M2C_ARENA_EN_VIEW_RANKS_GET), OnGetOtherArenaRankInfo);
        OpcodeMap.AddCallback(typeof(M2C_ARENA_PK_FINISH), OnFinishPk);
        OpcodeMap.AddCallback(typeof(M2C_ARENA_PK_LOG_GET), OnGetPkLog);
    }
    
    /// <summary>
    /// 获取竞技场排名
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetArenaRank(int cid)
    {
        // Returns 0 for an id that is not cached yet and sends a rank request; the reply arrives
        // later through OnGetOtherArenaRank, which fills ArenaRankCache and raises
        // EventArenaRankChange with that id, so callers should ask again on that event. Example:
        // the first call for id 42 returns 0, and after the reply a second call returns the cached
        // rank.
        int rank;
        if (!ArenaRankCache.ContainsKey(cid))
        {
            GetOtherArenaRank(cid);
            rank = 0;
        }
        else
            rank = ArenaRankCache[cid];
        return rank;
    }
    /// <summary>
    /// Character details keyed by character id; OnGetAreaChInfo adds or overwrites entries and
    /// nothing here removes them, so once an id's reply is stored GetAreaChInfo stops requesting
    /// it.
    /// </summary>
    private Dictionary<int, PackArena.ChArenaDetail> _arena_attrib_dict = new Dictionary<int, PackArena.ChArenaDetail>();

    /// <summary>
    /// Hands out the live dictionary itself, so changes made by callers change the cache.
    /// </summary>
    public Dictionary<int, PackArena.ChArenaDetail> ArenaAttribDict { [MethodImpl(MethodImplOptions.NoInlining)] get { return _arena_attrib_dict; } }
    
    /// <summary>
    /// 获取他人的排名
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetOtherArenaRank(int cid)
    {
        // The reply, M2C_ARENA_GET_RANK, is handled by OnGetOtherArenaRank.
        var c2s_other_rank = new C2B_ARENA_GET_RANK();
        c2s_other_rank.cid = cid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_ARENA_GET_RANK, c2s_other_rank);
    }

    // 其它竞技场玩家排名
    public List<ArenaChRank> OtherAneraRanks = new List<ArenaChRank>();
    // 排名数据缓存
    public Dictionary<int,int> ArenaRankCache = new Dictionary<int,int>();
    
    // 排名数据更新协议返回
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnGetOtherArenaRank(object obj)
    {
        M2C_ARENA_GET_RANK m2c_other_rank_get = (M2C_ARENA_GET_RANK)obj;
        // A later reply for the same id overwrites the earlier value; the event carries the id so
        // listeners can tell which entry changed.
        ArenaRankCache[m2c_other_rank_get.cid] = m2c_other_rank_get.rank;
        if (_on_arena_rank_change != null)
            _on_arena_rank_change(m2c_other_rank_get.cid);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetAreaChInfo(int cid)
    {
        // Skips the request when the details for this id are already cached; the request carries a
        // list, but only this one id goes in it.
        if (_arena_attrib_dict.ContainsKey(cid))
        {
            return;
        }
        var c2s = new C2M_ARENA_GET_CH_ARENA_DETAIL();
        c2s.arr_cid = new List<int>();
        c2s.arr_cid.Add(cid);
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ARENA_GET_CH_ARENA_DETAIL, c2s);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnGetAreaChInfo(object obj)
    {
        M2C_ARENA_GET_CH_ARENA_DETAIL m2c = obj as M2C_ARENA_GET_CH_ARENA_DETAIL;
        // Stores each returned detail under its own id, then raises EventOnGetArenaChInfo once for
        // the whole reply, even when the list is empty.
        foreach (var chArenaDetail in m2c.arr_arena_ch_detail)
        {
            _arena_attrib_dict[chArenaDetail.id] = chArenaDetail;
        }
        if (_on_get_arena_ch_info != null)
            _on_get_arena_ch_info();
    }
    
    public bool RankDescMark { [MethodImpl(MethodImplOptions.NoInlining)] get { return _rank_desc_mark; } }

    private bool _rank_desc_mark = false;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetRankDesc(bool b)
    {
        // In this class only OnGetArenaRankInfo sets the mark, and only to true; clearing it is
        // left to callers. The red dot check runs on every call, whether or not the value changed.
        _rank_desc_mark = b;
        control.CheckReddot();
    }

    public event Action EventRankUpdate
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add
        {
            // Subscribe without a lock: read the current delegate, build a combined one, and
            // publish it with CompareExchange only if the field still holds what was read. If
            // another thread changed it in between, the loop retries with the newer value so that
            // change is not overwritten. The remove accessor and every event below use the same
            // loop with Delegate.Combine or Delegate.Remove.
            Action a = _on_rank_update, b , c ;
            do{ b = a; c = (Action)System.Delegate.Combine(b, value); a = Interlocked.CompareExchange<Action>(ref _on_rank_update, c, b); }
            while (a != b); 
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove
        {
            Action a = _on_rank_update, b , c ;
            do{ b = a; c = (Action)System.Delegate.Remove(b, value); a = Interlocked.CompareExchange<Action>(ref _on_rank_update, c, b); }
            while (a != b); 
        }
    }
    /// <summary>
    /// Raised by SetRank after the own rank and its cache entry change.
    /// </summary>
    private Action _on_rank_update; 
    public event Action<PackArena.ChArenaDetail, int> EventStartPK
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add
        {
            Action<PackArena.ChArenaDetail, int> a = _on_start_pk;
            Action<PackArena.ChArenaDetail, int> b;
            do
            {
                b = a;
                Action<PackArena.ChArenaDetail, int> c = (Action<PackArena.ChArenaDetail, int>)System.Delegate.Combine(b, value);
                a = Interlocked.CompareExchange(ref _on_start_pk, c, b);
            }
            while (a != b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove
        {
            Action<PackArena.ChArenaDetail, int> a = _on_start_pk;
            Action<PackArena.ChArenaDetail, int> b;
            do
            {
                b = a;
                Action<PackArena.ChArenaDetail, int> c = (Action<PackArena.ChArenaDetail, int>)System.Delegate.Remove(b, value);
                a = Interlocked.CompareExchange(ref _on_start_pk, c, b);
            }
            while (a != b);
        }
    }
    /// <summary>
    /// Raised by OnStartPk with the opponent's cached detail and the rank the server returned.
    /// </summary>
    private Action<PackArena.ChArenaDetail, int> _on_start_pk;

    public event Action<int> EventArenaRankChange
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add
        {
            Action<int> a = _on_arena_rank_change;
            Action<int> b;
            do
            {
                b = a;
                Action<int> c = (Action<int>)System.Delegate.Combine(b, value);
                a = Interlocked.CompareExchange(ref _on_arena_rank_change, c, b);
            }
            while (a != b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove
        {
            Action<int> a = _on_arena_rank_change;
            Action<int> b;
            do
            {
                b = a;
                Action<int> c = (Action<int>)System.Delegate.Remove(b, value);
                a = Interlocked.CompareExchange(ref _on_arena_rank_change, c, b);
            }
            while (a != b);
        }
    }
    /// <summary>
    /// Raised by OnGetOtherArenaRank with the character id whose cached rank changed.
    /// </summary>
    private Action<int> _on_arena_rank_change;

    public event Action<PackArena.M2C_ARENA_PK_FINISH> EventPkFinish
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add
        {
            Action<PackArena.M2C_ARENA_PK_FINISH> a = _on_pk_finish;
            Action<PackArena.M2C_ARENA_PK_FINISH> b;
            do
            {
                b = a;
                Action<PackArena.M2C_ARENA_PK_FINISH> c = (Action<PackArena.M2C_ARENA_PK_FINISH>)System.Delegate.Combine(b, value);
                a = Interlocked.CompareExchange(ref _on_pk_finish, c, b);
            }
            while (a != b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove
        {
            Action<PackArena.M2C_ARENA_PK_FINISH> a = _on_pk_finish;
            Action<PackArena.M2C_ARENA_PK_FINISH> b;
            do
            {
                b = a;
                Action<PackArena.M2C_ARENA_PK_FINISH> c = (Action<PackArena.M2C_ARENA_PK_FINISH>)System.Delegate.Remove(b, value);
                a = Interlocked.CompareExchange(ref _on_pk_finish, c, b);
            }
            while (a != b);
        }
    }
    /// <summary>
    /// Raised by OnFinishPk with the server's result message, passed on unchanged.
    /// </summary>
    private Action<PackArena.M2C_ARENA_PK_FINISH> _on_pk_finish;

    public event Action EventPkLog
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add
        {
            Action a = _on_pk_log, b , c ;
            do{ b = a; c = (Action)System.Delegate.Combine(b, value); a = Interlocked.CompareExchange<Action>(ref _on_pk_log, c, b); }
            while (a != b); 
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove
        {
            Action a = _on_pk_log, b , c ;
            do{ b = a; c = (Action)System.Delegate.Remove(b, value); a = Interlocked.CompareExchange<Action>(ref _on_pk_log, c, b); }
            while (a != b); 
        }
    }
    /// <summary>
    /// Raised by OnGetPkLog after PkLogs has been replaced.
    /// </summary>
    private Action _on_pk_log;

    public event Action EventOnGetArenaChInfo
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add
        {
            Action a = _on_get_arena_ch_info, b , c ;
            do{ b = a; c = (Action)System.Delegate.Combine(b, value); a = Interlocked.CompareExchange<Action>(ref _on_get_arena_ch_info, c, b); }
            while (a != b); 
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove
        {
            Action a = _on_get_arena_ch_info, b , c ;
            do{ b = a; c = (Action)System.Delegate.Remove(b, value); a = Interlocked.CompareExchange<Action>(ref _on_get_arena_ch_info, c, b); }
            while (a != b); 
        }
    }
    /// <summary>
    /// Raised by OnGetAreaChInfo after ArenaAttribDict has been filled.
    /// </summary>
    private Action _on_get_arena_ch_info;

    public event Action EventOtherArenaUpdate
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add
        {
            Action a = _on_other_arena_update, b , c ;
            do{ b = a; c = (Action)System.Delegate.Combine(b, value); a = Interlocked.CompareExchange<Action>(ref _on_other_arena_update, c, b); }
            while (a != b); 
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove
        {
            Action a = _on_other_arena_update, b , c ;
            do{ b = a; c = (Action)System.Delegate.Remove(b, value); a = Interlocked.CompareExchange<Action>(ref _on_other_arena_update, c, b); }
            while (a != b); 
        }
    }
    /// <summary>
    /// Raised by OnGetOtherArenaRankInfo after OtherAneraRanks has been refilled.
    /// </summary>
    private Action _on_other_arena_update;

    public event Action EventLuckPosUpdate
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add
        {
            Action a = _on_luck_pos_update, b , c ;
            do{ b = a; c = (Action)System.Delegate.Combine(b, value); a = Interlocked.CompareExchange<Action>(ref _on_luck_pos_update, c, b); }
            while (a != b); 
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove
        {
            Action a = _on_luck_pos_update, b , c ;
            do{ b = a; c = (Action)System.Delegate.Remove(b, value); a = Interlocked.CompareExchange<Action>(ref _on_luck_pos_update, c, b); }
            while (a != b); 
        }
    }
    /// <summary>
    /// Raised by OnGetLuckInfo after luck_info has been replaced.
    /// </summary>
    private Action _on_luck_pos_update;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnGetArenaRankInfo(object obj)
    {
        M2C_ARENA_INFO_GET info = (M2C_ARENA_INFO_GET)obj;
        // SetRank runs first so the comparison below uses the new rank.
        SetRank(info.rank);
        old_rank = info.old_rank;
        rank_reward_exp = info.reward_exp;
        bool b;
        // The mark is set only when a previous rank exists and the new rank number is larger.
        // Example: old_rank 5 with rank 8 sets it; old_rank 5 with rank 3, or old_rank 0, leaves
        // it untouched.
        if (old_rank <= 0)
        {
            b = true;
        }
        else
            b = rank <= old_rank;
        if (b)
            return;
        SetRankDesc(true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnUpdateArenaRank(object obj)
    {
        M2C_ARENA_INFO_UPDATE info = (M2C_ARENA_INFO_UPDATE)obj;
        // Unlike the full info reply, this one leaves old_rank and the rank-desc mark unchanged.
        SetRank(info.rank);
        rank_reward_exp = info.reward_exp;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetRank(int rank)
    {
        this.rank = rank;
        // Also caches the own rank under the player's role id, so GetArenaRank for that id answers
        // without sending a request.
        ArenaRankCache[PluginMM.role.model.role.id] = rank;
        if(_on_rank_update != null)
            _on_rank_update();
    }
    /// <summary>
    /// 竞技场其他玩家排名返回
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnGetOtherArenaRankInfo(object obj)
    {
        M2C_ARENA_EN_VIEW_RANKS_GET m2c = (M2C_ARENA_EN_VIEW_RANKS_GET)obj;
        // Clears and refills the same list instance instead of replacing it, so a caller holding a
        // reference to the list sees the new entries.
        OtherAneraRanks.Clear();
        foreach (PackArena.ArenaChRank arenaChRank in m2c.arr_arena_rank)
        {
            OtherAneraRanks.Add(arenaChRank);
        }
        if (_on_other_arena_update != null)
            _on_other_arena_update();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetRobNick(int cid)
    {
        // Linear search of the last opponent rank list; returns an empty string rather than null
        // when the id is absent, including before any list has arrived.
        foreach (ArenaChRank arenaEnemyEntity in OtherAneraRanks)
        {
            if (arenaEnemyEntity.cid == cid)
            {
                return arenaEnemyEntity.nick;
            }
        }
        return "";
    }
    /// <summary>
    /// 发起竞技场挑战
    /// </summary>
    /// <param name="cid">お姐ID</param>
    /// <param name="target_rank">お姐排名</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RequestPK(int cid, int target_rank)
    {
        // Requests the opponent's detail first, which does nothing when it is already cached,
        // because OnStartPk looks it up. Both requests are sent back to back without waiting, so
        // the start reply finds the detail only if the detail reply was handled before it.
        GetAreaChInfo(cid);

        C2M_ARENA_PK_START c2s_start = new C2M_ARENA_PK_START();
        c2s_start.passive_pk_cid = cid;
        c2s_start.passive_pk_rank = target_rank;
        // Sends the own rank field as it stands when this is called.
        c2s_start.my_rank = rank;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ARENA_PK_START, c2s_start);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnStartPk(object obj)
    {
        M2C_ARENA_PK_START m2c_start = (M2C_ARENA_PK_START)obj;
        // Expects the server to report that a fight is needed.
        Assert.AssertTrue(m2c_start.is_need_pk, null);

        int cid = m2c_start.passive_pk_cid;
        int rank = m2c_start.passive_pk_rank;
        // Without the opponent's cached detail no fight is set up, so a localized tip is shown
        // instead of raising EventStartPK.
        if (!_arena_attrib_dict.ContainsKey(cid))
        {
            BaseMM.notice.ShowTip(Lang.GetString(638207), false, false);
            return;
        }
        if (_on_start_pk != null)
            _on_start_pk(ArenaAttribDict[cid], rank);
    }

    /// <summary>
    /// 发起竞技场挑战结果通知
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FinishPK(int cid, int rank, bool is_win)
    {
        C2M_ARENA_PK_FINISH c2s_pk_finish = new C2M_ARENA_PK_FINISH();
        c2s_pk_finish.passive_pk_cid = cid;
        c2s_pk_finish.passive_pk_rank = rank;
        c2s_pk_finish.is_win = is_win;
        // Sends the result together with the check string returned by the role model's
        // GetAttribCheckStr.
        c2s_pk_finish.attrib_check = PluginMM.role.model.GetAttribCheckStr();

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ARENA_PK_FINISH, c2s_pk_finish);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFinishPk(object obj)
    {
        M2C_ARENA_PK_FINISH m2c = (M2C_ARENA_PK_FINISH)obj;
        // Does nothing when there are no listeners; this model does not store the result.
        if (null == _on_pk_finish) return;
        _on_pk_finish(m2c);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetPkLog()
    {
        C2M_ARENA_PK_LOG_GET c2s_get_pklog = new C2M_ARENA_PK_LOG_GET();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ARENA_PK_LOG_GET, c2s_get_pklog);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnGetPkLog(object obj)
    {
        M2C_ARENA_PK_LOG_GET m2c_get_pklog = (M2C_ARENA_PK_LOG_GET)obj;
        // Replaces the reference with the list from the message, so PkLogs stays null until the
        // first reply arrives.
        _pk_logs = m2c_get_pklog.arr_pk_log;
        if (null == _on_pk_log) return;
        _on_pk_log();
    }
    private List<PackArena.ArenaPKLog> _pk_logs;
    public List<PackArena.ArenaPKLog> PkLogs { [MethodImpl(MethodImplOptions.NoInlining)] get { return _pk_logs; } }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetLuckInfo()
    {
        C2M_ARENA_LUCK_RANKS_GET c2s = new C2M_ARENA_LUCK_RANKS_GET();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ARENA_LUCK_RANKS_GET, c2s);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnGetLuckInfo(object obj)
    {
        M2C_ARENA_LUCK_RANKS_GET m2c = (M2C_ARENA_LUCK_RANKS_GET)obj;
        // Keeps the whole message; IsLuckRank reads its now_luck_ranks.
        luck_info = m2c;
        if (null == _on_luck_pos_update) return;
        _on_luck_pos_update();
    }

    /// <summary>
    /// 是否命运星
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsLuckRank(int rank)
    {
        // Returns false when no luck reply has arrived or the reply has no list; otherwise returns
        // true at the first entry whose rank equals the argument. Example: with luck ranks 3 and
        // 10, rank 10 gives true and rank 4 gives false.
        if (luck_info == null) return false;

        if (luck_info.now_luck_ranks == null) return false;

        foreach (ArenaLuckRank luck in luck_info.now_luck_ranks)
        {
            if (luck.rank == rank)
            {
                return true;
            }
        }
        return false;
    }
}
