/*
 * Keeps the client-side state for a timed competition and a betting round on its top three
 * finishers, as the latest server packet of each kind. OnAppInit registers a private handler for
 * each incoming packet type with OpcodeMap. Most handlers cast the packet, replace the matching
 * field and then raise the matching event if it has subscribers. The bet confirmation handler
 * instead merges its data into the cached betting info. The Get and Xiazhu methods only send
 * requests; replies arrive later through the handlers, so UI code should read the fields inside
 * the event callbacks.
 */
using System;
using System.Collections.Generic;

internal class ShengYuModel : Model
{
    public ShengYuControl control;

    /// <summary> 排行榜数据更新回调 </summary>
    public event Action EventTopListUpdate;

    /// <summary> 基础数据更新回调 </summary>
    public event Action EventSimpleInfoUpdate;

    /// <summary> 伤害排行榜更新回调 </summary>
    public event Action EventScoreListUpdate;

    /// <summary> 个人排行榜更新回调 </summary>
    public event Action EventSelfScoreUpdate;

    /// <summary>
    /// Each of these is raised by its handler after the field is stored; EventCaixiangInfoUpdate
    /// fires both for a full betting-info packet and after a bet confirmation.
    /// </summary>
    public event Action EventResultUpdate;
    public event Action EventCaixiangInfoUpdate;
    public event Action EventCaixiangRolelistUpdate;
    public event Action EventTimeInfoUpdate;
    /// <summary>
    /// Each field holds the last packet received of its type. It is null before the first one
    /// arrives and after the matching clear method; the handlers store the received object itself.
    /// </summary>
    public PackShenYuWar.B2C_SHENYUWAR_TIME TimeInfo;
    public PackShenYuWar.B2C_SHENYUWAR_TOP3 TopList;
    public PackShenYuWar.PKM2C_SHENYUWAR_BASE_INFO SimpleInfo;
    public PackShenYuWar.PKM2C_SHENYUWAR_TOP5_SCORE ScoreList;
    public PackShenYuWar.PKM2C_SHENYUWAR_SELF_SCORE SelfScore;
    public PackShenYuWar.PKM2C_SHENYUWAR_END_RANKS Result;

    public PackShenYuGuess.B2C_SHENYU_GUESS_ALL_INFO CaixiangInfo;
    public PackShenYuGuess.B2C_SHENYU_GUESS_TARGET_LIST XiazhuRoleList;

    /// <summary>
    /// These registrations are the only route to the private handlers below; a packet type left out
    /// here would never update its field or raise its event.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(PackShenYuGuess.B2C_SHENYU_GUESS_EXECUTE), ON_B2C_SHENYU_GUESS_EXECUTE);
        OpcodeMap.AddCallback(typeof(PackShenYuGuess.B2C_SHENYU_GUESS_ALL_INFO), ON_B2C_SHENYU_GUESS_ALL_INFO);
        OpcodeMap.AddCallback(typeof(PackShenYuWar.PKM2C_SHENYUWAR_TOP5_SCORE), ON_PKM2C_SHENYUWAR_TOP5_SCORE);
        OpcodeMap.AddCallback(typeof(PackShenYuGuess.B2C_SHENYU_GUESS_TARGET_LIST), ON_B2C_SHENYU_GUESS_TARGET_LIST);
        OpcodeMap.AddCallback(typeof(PackShenYuWar.PKM2C_SHENYUWAR_BASE_INFO), ON_PKM2C_SHENYUWAR_BASE_INFO);
        OpcodeMap.AddCallback(typeof(PackShenYuWar.B2C_SHENYUWAR_TIME), ON_B2C_SHENYUWAR_TIME);
        OpcodeMap.AddCallback(typeof(PackShenYuWar.B2C_SHENYUWAR_TOP3), ON_B2C_SHENYUWAR_TOP3);
        OpcodeMap.AddCallback(typeof(PackShenYuWar.PKM2C_SHENYUWAR_SELF_SCORE), ON_PKM2C_SHENYUWAR_SELF_SCORE);
        OpcodeMap.AddCallback(typeof(PackShenYuWar.PKM2C_SHENYUWAR_END_RANKS), ON_PKM2C_SHENYUWAR_END_RANKS);
    }

    /// <summary>
    /// Drops the competition packets only; TimeInfo is kept, and the betting data is reset
    /// separately by ClearCaixiangInfo.
    /// </summary>
    public void Clear()
    {
        TopList = null;
        SimpleInfo = null;
        ScoreList = null;
        SelfScore = null;
        Result = null;
    }

    public void ClearCaixiangInfo()
    {
        CaixiangInfo = null;
        XiazhuRoleList = null;
    }

    /// <summary>
    /// Linear search of the last top-5 packet for the entry with a matching aoi_id. It returns null
    /// when no packet has arrived yet or nothing matches, so callers must check. With entries for
    /// aoi_id 7 and 9, asking for 9 returns the second entry and asking for 3 returns null.
    /// </summary>
    public PackShenYuWar.ShenYuWarRoleScore GetRankData(int aoi_id)
    {
        PackShenYuWar.ShenYuWarRoleScore rankData = null;
        if (ScoreList == null)
        {
            return null;
        }

        foreach (var item in ScoreList.top5score)
        {
            if (item.aoi_id == aoi_id)
            {
                rankData = item;
                break;
            }
        }
        return rankData;
    }

    private void ON_B2C_SHENYUWAR_TIME(object obj)
    {
        PackShenYuWar.B2C_SHENYUWAR_TIME _data = (PackShenYuWar.B2C_SHENYUWAR_TIME)obj;
        TimeInfo = _data;
        // The null check is needed because invoking an event that has no subscribers throws
        // NullReferenceException; every handler below repeats it.
        if (EventTimeInfoUpdate == null)
            return;
        EventTimeInfoUpdate();
    }

    public void GetToplist()
    {
        // Only sends the request; the reply reaches ON_B2C_SHENYUWAR_TOP3, which fills TopList and
        // raises EventTopListUpdate.
        PackShenYuWar.C2B_SHENYUWAR_TOP3 packinfo = new PackShenYuWar.C2B_SHENYUWAR_TOP3();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_SHENYUWAR_TOP3, packinfo);
    }

    private void ON_B2C_SHENYUWAR_TOP3(object obj)
    {
        PackShenYuWar.B2C_SHENYUWAR_TOP3 _data = (PackShenYuWar.B2C_SHENYUWAR_TOP3)obj;

        TopList = _data;
        if (EventTopListUpdate == null)
        {
            return;
        }
        EventTopListUpdate();
    }

    private void ON_PKM2C_SHENYUWAR_BASE_INFO(object obj)
    {
        PackShenYuWar.PKM2C_SHENYUWAR_BASE_INFO _data = (PackShenYuWar.PKM2C_SHENYUWAR_BASE_INFO)obj;

        SimpleInfo = _data;
        if (EventSimpleInfoUpdate == null)
        {
            return;
        }
        EventSimpleInfoUpdate();
    }

    private void ON_PKM2C_SHENYUWAR_TOP5_SCORE(object obj)
    {
        PackShenYuWar.PKM2C_SHENYUWAR_TOP5_SCORE _data = (PackShenYuWar.PKM2C_SHENYUWAR_TOP5_SCORE)obj;

        ScoreList = _data;
        if (EventScoreListUpdate == null)
        {
            return;
        }
        EventScoreListUpdate();
    }

    private void ON_PKM2C_SHENYUWAR_SELF_SCORE(object obj)
    {
        PackShenYuWar.PKM2C_SHENYUWAR_SELF_SCORE _data = (PackShenYuWar.PKM2C_SHENYUWAR_SELF_SCORE)obj;

        SelfScore = _data;
        if (EventSelfScoreUpdate == null)
        {
            return;
        }
        EventSelfScoreUpdate();
    }

    private void ON_PKM2C_SHENYUWAR_END_RANKS(object obj)
    {
        PackShenYuWar.PKM2C_SHENYUWAR_END_RANKS _data = (PackShenYuWar.PKM2C_SHENYUWAR_END_RANKS)obj;

        Result = _data;
        if (EventResultUpdate == null)
        {
            return;
        }
        EventResultUpdate();
    }



    //下注
    public void GetXiazhuInfo()
    {
        // The reply reaches ON_B2C_SHENYU_GUESS_ALL_INFO, which replaces CaixiangInfo, including
        // any bets merged in earlier.
        PackShenYuGuess.C2B_SHENYU_GUESS_ALL_INFO packinfo = new PackShenYuGuess.C2B_SHENYU_GUESS_ALL_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_SHENYU_GUESS_ALL_INFO, packinfo);
    }

    private void ON_B2C_SHENYU_GUESS_ALL_INFO(object obj)
    {
        PackShenYuGuess.B2C_SHENYU_GUESS_ALL_INFO _data = (PackShenYuGuess.B2C_SHENYU_GUESS_ALL_INFO)obj;

        CaixiangInfo = _data;
        if (EventCaixiangInfoUpdate == null)
        {
            return;
        }
        EventCaixiangInfoUpdate();
    }

    public void GetXiazhuRolelist()
    {
        // The reply reaches ON_B2C_SHENYU_GUESS_TARGET_LIST, which fills XiazhuRoleList.
        PackShenYuGuess.C2B_SHENYU_GUESS_TARGET_LIST packinfo = new PackShenYuGuess.C2B_SHENYU_GUESS_TARGET_LIST();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_SHENYU_GUESS_TARGET_LIST, packinfo);
    }

    private void ON_B2C_SHENYU_GUESS_TARGET_LIST(object obj)
    {
        PackShenYuGuess.B2C_SHENYU_GUESS_TARGET_LIST _data = (PackShenYuGuess.B2C_SHENYU_GUESS_TARGET_LIST)obj;
        XiazhuRoleList = _data;
        if (EventCaixiangRolelistUpdate == null)
        {
            return;
        }
        EventCaixiangRolelistUpdate();
    }

    public void Xiazhu(string role1, string role2, string role3, int gold)
    {
        // The three keys fill places one to three in order, and the gold amount is sent as the
        // silver field. No check is made here on the keys or the amount. The outcome comes back
        // through ON_B2C_SHENYU_GUESS_EXECUTE.
        PackShenYuGuess.C2B_SHENYU_GUESS_EXECUTE packinfo = new PackShenYuGuess.C2B_SHENYU_GUESS_EXECUTE();
        packinfo.top1_unique_key = role1;
        packinfo.top2_unique_key = role2;
        packinfo.top3_unique_key = role3;
        packinfo.silver = gold;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_SHENYU_GUESS_EXECUTE, packinfo);
    }

    private void ON_B2C_SHENYU_GUESS_EXECUTE(object obj)
    {
        PackShenYuGuess.B2C_SHENYU_GUESS_EXECUTE _data = (PackShenYuGuess.B2C_SHENYU_GUESS_EXECUTE)obj;

        // The confirmed bet is appended to the cached info instead of refetching it. If no info
        // packet is cached yet, the bet is not stored, and only the tip and event follow.
        if (CaixiangInfo != null)
        {
            if (CaixiangInfo.my_guess == null)
            {
                // The cached packet may carry no list, so one is created before the first bet is
                // added.
                CaixiangInfo.my_guess = new List<PackShenYuGuess.ShenYuGuessMy>();
            }
            CaixiangInfo.my_guess.Add(_data.my_guess);
            CaixiangInfo.remain_num = _data.remain_num;
        }

        // The tip is shown on every confirmation, whether or not CaixiangInfo was cached.
        BaseMM.notice.ShowTip(Lang.GetString(706222), false, false);

        if (EventCaixiangInfoUpdate == null)
        {
            return;
        }
        EventCaixiangInfoUpdate();
    }
} // ShengYuModel
