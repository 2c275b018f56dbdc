/*
 * Holds the client's copy of the Junbei war state and announces each change through events.
 * OnAppInit registers one handler per server message type with OpcodeMap. Each handler casts the
 * incoming object, stores it in a public field, then raises the matching event, so subscribers
 * read the fields after being notified. Both end-rank messages write the same _war_end_rank field
 * but raise different events. The score-gain message stores nothing and only forwards a position,
 * and SendC2B_JUNBEIWAR_PRE_END_RANK sends an empty request to the server.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using PackJunBeiWar;
using PackLinwei;

class JunbeiModel : Model
{
    public JunbeiControl control;

    /// <summary>
    /// Backing delegate for EventJWarBaseInfoUpdate; handlers in this class invoke it directly, and
    /// it stays null while nobody is subscribed.
    /// </summary>
    event Action _jWarBaseInfoUpdate;
    /// <summary>
    /// The add and remove accessors use a lock-free compare-and-swap loop instead of a lock, so
    /// concurrent subscribe and unsubscribe calls are not lost; every event below repeats the same
    /// pattern.
    /// </summary>
    public event Action EventJWarBaseInfoUpdate
    {
        add
        {
            // Each pass reads the current list, builds a new combined delegate and publishes it
            // only if the field still holds the list it read. For example, if another thread adds
            // B after this one read A, CompareExchange returns A+B rather than A, and the loop
            // retries by combining with A+B.
            Action junbeiwar_action_1 = null;
            Action junbeiwar_action_2 = _jWarBaseInfoUpdate;
            do
            {
                junbeiwar_action_1 = junbeiwar_action_2;
                Action junbeiwar_action_3 = (Action)Delegate.Combine(junbeiwar_action_1, value);
                junbeiwar_action_2 = System.Threading.Interlocked.CompareExchange(ref _jWarBaseInfoUpdate, junbeiwar_action_3, junbeiwar_action_1);
            }
            while (junbeiwar_action_2 != junbeiwar_action_1);
        }
        remove
        {
            // Delegate.Remove drops the last occurrence of the handler and returns null once the
            // list is empty, which is what the handlers' null checks rely on; removing a handler
            // that was never added leaves the list unchanged.
            Action junbeiwar_action_1 = null;
            Action junbeiwar_action_2 = _jWarBaseInfoUpdate;
            do
            {
                junbeiwar_action_1 = junbeiwar_action_2;
                Action junbeiwar_action_3 = (Action)Delegate.Remove(junbeiwar_action_1, value);
                junbeiwar_action_2 = System.Threading.Interlocked.CompareExchange(ref _jWarBaseInfoUpdate, junbeiwar_action_3, junbeiwar_action_1);
            }
            while (junbeiwar_action_2 != junbeiwar_action_1);
        }
    }

    /// <summary>
    /// Raised after a new top-5 score message replaces _war_top5_score.
    /// </summary>
    event Action _jTop5ScoreUpdate;
    public event Action EventJTop5ScoreUpdate
    {
        add
        {
            Action junbeiwar_action_1 = null;
            Action junbeiwar_action_2 = _jTop5ScoreUpdate;
            do
            {
                junbeiwar_action_1 = junbeiwar_action_2;
                Action junbeiwar_action_3 = (Action)Delegate.Combine(junbeiwar_action_1, value);
                junbeiwar_action_2 = System.Threading.Interlocked.CompareExchange(ref _jTop5ScoreUpdate, junbeiwar_action_3, junbeiwar_action_1);
            }
            while (junbeiwar_action_2 != junbeiwar_action_1);
        }
        remove
        {
            Action junbeiwar_action_1 = null;
            Action junbeiwar_action_2 = _jTop5ScoreUpdate;
            do
            {
                junbeiwar_action_1 = junbeiwar_action_2;
                Action junbeiwar_action_3 = (Action)Delegate.Remove(junbeiwar_action_1, value);
                junbeiwar_action_2 = System.Threading.Interlocked.CompareExchange(ref _jTop5ScoreUpdate, junbeiwar_action_3, junbeiwar_action_1);
            }
            while (junbeiwar_action_2 != junbeiwar_action_1);
        }
    }

    /// <summary>
    /// Raised after the player's own score message replaces _war_self_score.
    /// </summary>
    event Action _jSelfScoreUpdate;
    public event Action EventJSelfScoreUpdate
    {
        add
        {
            Action junbeiwar_action_1 = null;
            Action junbeiwar_action_2 = _jSelfScoreUpdate;
            do
            {
                junbeiwar_action_1 = junbeiwar_action_2;
                Action junbeiwar_action_3 = (Action)Delegate.Combine(junbeiwar_action_1, value);
                junbeiwar_action_2 = System.Threading.Interlocked.CompareExchange(ref _jSelfScoreUpdate, junbeiwar_action_3, junbeiwar_action_1);
            }
            while (junbeiwar_action_2 != junbeiwar_action_1);
        }
        remove
        {
            Action junbeiwar_action_1 = null;
            Action junbeiwar_action_2 = _jSelfScoreUpdate;
            do
            {
                junbeiwar_action_1 = junbeiwar_action_2;
                Action junbeiwar_action_3 = (Action)Delegate.Remove(junbeiwar_action_1, value);
                junbeiwar_action_2 = System.Threading.Interlocked.CompareExchange(ref _jSelfScoreUpdate, junbeiwar_action_3, junbeiwar_action_1);
            }
            while (junbeiwar_action_2 != junbeiwar_action_1);
        }
    }

    /// <summary>
    /// Raised only by ON_PKM2C_JUNBEIWAR_END_RANKS, not by the pre-end rank reply.
    /// </summary>
    event Action _jWarEndRank;
    public event Action EventJWarEndRank
    {
        add
        {
            Action junbeiwar_action_1 = null;
            Action junbeiwar_action_2 = _jWarEndRank;
            do
            {
                junbeiwar_action_1 = junbeiwar_action_2;
                Action junbeiwar_action_3 = (Action)Delegate.Combine(junbeiwar_action_1, value);
                junbeiwar_action_2 = System.Threading.Interlocked.CompareExchange(ref _jWarEndRank, junbeiwar_action_3, junbeiwar_action_1);
            }
            while (junbeiwar_action_2 != junbeiwar_action_1);
        }
        remove
        {
            Action junbeiwar_action_1 = null;
            Action junbeiwar_action_2 = _jWarEndRank;
            do
            {
                junbeiwar_action_1 = junbeiwar_action_2;
                Action junbeiwar_action_3 = (Action)Delegate.Remove(junbeiwar_action_1, value);
                junbeiwar_action_2 = System.Threading.Interlocked.CompareExchange(ref _jWarEndRank, junbeiwar_action_3, junbeiwar_action_1);
            }
            while (junbeiwar_action_2 != junbeiwar_action_1);
        }
    }

    /// <summary>
    /// Raised by ON_B2C_JUNBEIWAR_PRE_END_RANK after it rebuilds _war_end_rank.
    /// </summary>
    event Action _jWarEndReceive;
    public event Action EventJWarEndReceive
    {
        add
        {
            Action junbeiwar_action_1 = null;
            Action junbeiwar_action_2 = _jWarEndReceive;
            do
            {
                junbeiwar_action_1 = junbeiwar_action_2;
                Action junbeiwar_action_3 = (Action)Delegate.Combine(junbeiwar_action_1, value);
                junbeiwar_action_2 = System.Threading.Interlocked.CompareExchange(ref _jWarEndReceive, junbeiwar_action_3, junbeiwar_action_1);
            }
            while (junbeiwar_action_2 != junbeiwar_action_1);
        }
        remove
        {
            Action junbeiwar_action_1 = null;
            Action junbeiwar_action_2 = _jWarEndReceive;
            do
            {
                junbeiwar_action_1 = junbeiwar_action_2;
                Action junbeiwar_action_3 = (Action)Delegate.Remove(junbeiwar_action_1, value);
                junbeiwar_action_2 = System.Threading.Interlocked.CompareExchange(ref _jWarEndReceive, junbeiwar_action_3, junbeiwar_action_1);
            }
            while (junbeiwar_action_2 != junbeiwar_action_1);
        }
    }

    /// <summary>
    /// Raised after a time message replaces _war_time.
    /// </summary>
    event Action _junbeiTimeUpdate;
    public event Action EventJunbeiTimeUpdate
    {
        add
        {
            Action junbeiwar_action_1 = null;
            Action junbeiwar_action_2 = _junbeiTimeUpdate;
            do
            {
                junbeiwar_action_1 = junbeiwar_action_2;
                Action junbeiwar_action_3 = (Action)Delegate.Combine(junbeiwar_action_1, value);
                junbeiwar_action_2 = System.Threading.Interlocked.CompareExchange(ref _junbeiTimeUpdate, junbeiwar_action_3, junbeiwar_action_1);
            }
            while (junbeiwar_action_2 != junbeiwar_action_1);
        }
        remove
        {
            Action junbeiwar_action_1 = null;
            Action junbeiwar_action_2 = _junbeiTimeUpdate;
            do
            {
                junbeiwar_action_1 = junbeiwar_action_2;
                Action junbeiwar_action_3 = (Action)Delegate.Remove(junbeiwar_action_1, value);
                junbeiwar_action_2 = System.Threading.Interlocked.CompareExchange(ref _junbeiTimeUpdate, junbeiwar_action_3, junbeiwar_action_1);
            }
            while (junbeiwar_action_2 != junbeiwar_action_1);
        }
    }

    /// <summary>
    /// Carries the x and y of the position in the score-gain message; nothing is stored for it.
    /// </summary>
    event Action<float, float> _junbeiArrived;
    public event Action<float, float> EventJunbeiArrived
    {
        add
        {
            Action<float, float> junbeiwar_action_1 = null;
            Action<float, float> junbeiwar_action_2 = _junbeiArrived;
            do
            {
                junbeiwar_action_1 = junbeiwar_action_2;
                Action<float, float> junbeiwar_action_3 = (Action<float, float>)Delegate.Combine(junbeiwar_action_1, value);
                junbeiwar_action_2 = System.Threading.Interlocked.CompareExchange(ref _junbeiArrived, junbeiwar_action_3, junbeiwar_action_1);
            }
            while (junbeiwar_action_2 != junbeiwar_action_1);
        }
        remove
        {
            Action<float, float> junbeiwar_action_1 = null;
            Action<float, float> junbeiwar_action_2 = _junbeiArrived;
            do
            {
                junbeiwar_action_1 = junbeiwar_action_2;
                Action<float, float> junbeiwar_action_3 = (Action<float, float>)Delegate.Remove(junbeiwar_action_1, value);
                junbeiwar_action_2 = System.Threading.Interlocked.CompareExchange(ref _junbeiArrived, junbeiwar_action_3, junbeiwar_action_1);
            }
            while (junbeiwar_action_2 != junbeiwar_action_1);
        }
    }

    /// <summary>
    /// Latest time message; null until the first one arrives, and each new message replaces it.
    /// </summary>
    public PackJunBeiWar.B2C_JUNBEIWAR_TIME _war_time;

    /// <summary>
    /// 帮会战基础信息
    /// </summary>
    public PackJunBeiWar.PKM2C_JUNBEIWAR_BASE_INFO _war_base_info;

    /// <summary>
    /// 排行信息
    /// </summary>
    public PackJunBeiWar.PKM2C_JUNBEIWAR_TOP5_SCORE _war_top5_score;

    /// <summary>
    /// 自己的积分
    /// </summary>
    public PackJunBeiWar.PKM2C_JUNBEIWAR_SELF_SCORE _war_self_score;

    /// <summary>
    /// 帮会战 结束排名
    /// </summary>
    public PackJunBeiWar.PKM2C_JUNBEIWAR_END_RANKS _war_end_rank;




    /// <summary>
    /// Handlers are keyed by message type, so messages received before this runs do not update the
    /// model.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(PackJunBeiWar.PKM2C_JUNBEIWAR_BASE_INFO), ON_PKM2C_JUNBEIWAR_BASE_INFO);
        OpcodeMap.AddCallback(typeof(PackJunBeiWar.PKM2C_JUNBEIWAR_TOP5_SCORE), ON_PKM2C_JUNBEIWAR_TOP5_SCORE);
        OpcodeMap.AddCallback(typeof(PackJunBeiWar.PKM2C_JUNBEIWAR_END_RANKS), ON_PKM2C_JUNBEIWAR_END_RANKS);
        OpcodeMap.AddCallback(typeof(PackJunBeiWar.PKM2C_JUNBEIWAR_JUNBEI_GETSCORE), ON_PKM2C_JUNBEIWAR_JUNBEI_GETSCORE);
        OpcodeMap.AddCallback(typeof(PackJunBeiWar.B2C_JUNBEIWAR_TIME), ON_B2C_JUNBEIWAR_TIME);
        OpcodeMap.AddCallback(typeof(PackJunBeiWar.B2C_JUNBEIWAR_PRE_END_RANK), ON_B2C_JUNBEIWAR_PRE_END_RANK);
        OpcodeMap.AddCallback(typeof(PackJunBeiWar.PKM2C_JUNBEIWAR_SELF_SCORE), ON_PKM2C_JUNBEIWAR_SELF_SCORE);
    }



    public void Clear()
    {

    }
    
    /// <summary>
    /// 获取排名数据
    /// </summary>
    public JunBeiWarRoleScore GetRankData(int aoi_id)
    {
        // Null before the first top-5 message arrives, so callers must handle a null result.
        if (_war_top5_score == null)
            return null;

        // Linear scan in server order; if an aoi_id appears twice, the first entry wins.
        foreach (JunBeiWarRoleScore data in _war_top5_score.top5score)
        {
            if (data.aoi_id == aoi_id)
            {
                return data;
            }
        }

        // Also returned when the id is not among the top-five entries.
        return null;
    }
    
    
    public void ON_B2C_JUNBEIWAR_TIME(object obj)
    {
        // A direct cast throws InvalidCastException if OpcodeMap passes another type, so the
        // handler is only valid for the type it is registered with.
        PackJunBeiWar.B2C_JUNBEIWAR_TIME msg = (PackJunBeiWar.B2C_JUNBEIWAR_TIME)obj;

        _war_time = msg;

        // The null check skips the call when there are no subscribers; the field is assigned first
        // so listeners see the new message.
        if (_junbeiTimeUpdate != null) _junbeiTimeUpdate();
    }

    /// <summary>
    /// 帮会战基础信息
    /// </summary>
    public void ON_PKM2C_JUNBEIWAR_BASE_INFO(object obj)
    {
        // Replaces any earlier base info entirely; nothing from the previous message is merged.
        PackJunBeiWar.PKM2C_JUNBEIWAR_BASE_INFO msg = (PackJunBeiWar.PKM2C_JUNBEIWAR_BASE_INFO)obj;

        _war_base_info = msg;

        if (_jWarBaseInfoUpdate != null) _jWarBaseInfoUpdate();
    }

    /// <summary>
    /// 帮会战排名
    /// </summary>
    public void ON_PKM2C_JUNBEIWAR_TOP5_SCORE(object obj)
    {
        PackJunBeiWar.PKM2C_JUNBEIWAR_TOP5_SCORE msg = (PackJunBeiWar.PKM2C_JUNBEIWAR_TOP5_SCORE)obj;

        // GetRankData reads this field, so ranks looked up after the event reflect this message.
        _war_top5_score = msg;

        if (_jTop5ScoreUpdate != null) _jTop5ScoreUpdate();
    }

    /// <summary>
    /// 帮会战 自己的积分
    /// </summary>
    public void ON_PKM2C_JUNBEIWAR_SELF_SCORE(object obj)
    {
        PackJunBeiWar.PKM2C_JUNBEIWAR_SELF_SCORE msg = (PackJunBeiWar.PKM2C_JUNBEIWAR_SELF_SCORE)obj;

        // Overwritten on each message; only the latest own-score message is kept.
        _war_self_score = msg;

        if (_jSelfScoreUpdate != null) _jSelfScoreUpdate();
    }

    /// <summary>
    /// 帮会战 结束排名
    /// </summary>
    public void ON_PKM2C_JUNBEIWAR_END_RANKS(object obj)
    {
        PackJunBeiWar.PKM2C_JUNBEIWAR_END_RANKS msg = (PackJunBeiWar.PKM2C_JUNBEIWAR_END_RANKS)obj;

        // Replaces whatever ON_B2C_JUNBEIWAR_PRE_END_RANK built earlier, and the reverse also
        // holds, so the field holds whichever message arrived last.
        _war_end_rank = msg;

        if (_jWarEndRank != null) _jWarEndRank();
    }

    /// <summary>
    /// 获得积分
    /// </summary>
    public void ON_PKM2C_JUNBEIWAR_JUNBEI_GETSCORE(object obj)
    {
        PackJunBeiWar.PKM2C_JUNBEIWAR_JUNBEI_GETSCORE msg = (PackJunBeiWar.PKM2C_JUNBEIWAR_JUNBEI_GETSCORE)obj;

        PackLinwei.pos pos = msg.pos;

        // Only the x and y of pos are forwarded; any other fields in the message are dropped.
        if (_junbeiArrived != null) _junbeiArrived(pos.x, pos.y);
    }
    
    /// <summary>
    /// 帮会战 结束排名
    /// </summary>
    public void ON_B2C_JUNBEIWAR_PRE_END_RANK(object obj)
    {
        PackJunBeiWar.B2C_JUNBEIWAR_PRE_END_RANK msg = (PackJunBeiWar.B2C_JUNBEIWAR_PRE_END_RANK)obj;

        // A fresh object is built instead of editing the old one, so a reference to a previous
        // result held elsewhere is not changed. Fields not copied below keep their default values.
        _war_end_rank = new PackJunBeiWar.PKM2C_JUNBEIWAR_END_RANKS();
        // Five fields are copied across: both info lists, both camp ids and the camp score.
        _war_end_rank.lose_info = msg.lose_info;
        _war_end_rank.win_info = msg.win_info;

        _war_end_rank.win_zhenyin_id = msg.win_zhenyin_id;
        _war_end_rank.zhen_yin_score = msg.zhen_yin_score;

        _war_end_rank.lose_zhenyin_id = msg.lose_zhenyin_id;

        // Listeners of EventJWarEndRank are not told about this update even though _war_end_rank
        // changed.
        if (_jWarEndReceive != null) _jWarEndReceive();
    }

    public void SendC2B_JUNBEIWAR_PRE_END_RANK()
    {
        // The request is sent with no fields set.
        PackJunBeiWar.C2B_JUNBEIWAR_PRE_END_RANK msg = new PackJunBeiWar.C2B_JUNBEIWAR_PRE_END_RANK();
        // The opcode is passed explicitly alongside the message object.
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_JUNBEIWAR_PRE_END_RANK, msg);
    }

}
