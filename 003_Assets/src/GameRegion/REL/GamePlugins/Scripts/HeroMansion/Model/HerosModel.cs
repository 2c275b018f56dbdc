/*
 * Client-side state for the hero mansion mode: methods send requests to the server and handlers
 * store the replies. OnAppInit registers one handler per reply type. Each handler casts the
 * incoming object, stores it or patches the stored state, then fires the matching event or calls
 * control. The gate-over and gold-reward handlers modify SceneInfo in place, so a current-war
 * reply must have arrived before them, which they assert. Rank replies merge into RanksInfo keyed
 * by rank, so paged requests accumulate until OnRestart clears them.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

//番剧 英雄府

public class HerosModel : Model
{
    /// <summary>
    /// Must be assigned before a paid-flip reply arrives, since that handler calls it without a
    /// null check.
    /// </summary>
    public HerosControl control;

    /// <summary>
    /// Listeners get no arguments; they are invoked after the matching field is stored, so they
    /// read the new data from this model.
    /// </summary>
    public System.Action EventHeroInfoUpdate;
    public System.Action EventSceneInfoUpdate;
    public System.Action EventResultUpdate;
    public System.Action EventRewardUpdate;
    public System.Action EventTopListUpdate;

    public PackHeroic.B2C_HEROIC_INFO HeorsInfo;
    public PackHeroic.M2C_HEROIC_CUR_WAR SceneInfo;

    //历史最高关卡
    public int MaxLevel;
    //历史排名
    public int SelfRank;

    //过关奖励
    public List<PackRedGodd.EquipIdNum> PassReward;
    //排名
    public Dictionary<int, PackHeroic.HeroicRank> RanksInfo = new Dictionary<int, PackHeroic.HeroicRank>();

    #region AddCallback

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        // Replies are routed by message type; without these registrations the handlers below never
        // run and the state stays empty.
        OpcodeMap.AddCallback(typeof(PackHeroic.B2C_HEROIC_INFO), ON_B2C_HEROIC_INFO);
        OpcodeMap.AddCallback(typeof(PackHeroic.M2C_HEROIC_CUR_WAR), ON_M2C_HEROIC_CUR_WAR);
        OpcodeMap.AddCallback(typeof(PackHeroic.M2C_HEROIC_GATE_OVER), ON_M2C_HEROIC_GATE_OVER);
        OpcodeMap.AddCallback(typeof(PackHeroic.M2C_HEROIC_GET_GOLD_REWARD), ON_M2C_HEROIC_GET_GOLD_REWARD);
        OpcodeMap.AddCallback(typeof(PackHeroic.B2C_HEROIC_GET_RANK), ON_B2C_HEROIC_GET_RANK);
    }

    #endregion


    #region Restart

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnRestart()
    {
        // Only these three are reset on restart; SceneInfo, MaxLevel and SelfRank keep their
        // values.
        HeorsInfo = null;

        RanksInfo.Clear();

        PassReward = null;
    }

    #endregion
    
    #region Info
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AskInfo()
    {
        var msg = new PackHeroic.C2B_HEROIC_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_HEROIC_INFO, msg);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ON_B2C_HEROIC_INFO(System.Object obj)
    {
        var msg = (PackHeroic.B2C_HEROIC_INFO)obj;
        HeorsInfo = msg;

        if (null != EventHeroInfoUpdate)
        {
            EventHeroInfoUpdate();
        }
    }
    #endregion


    #region Join

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Join(int id)
    {
        PackHeroic.C2B_HEROIC_GATE_JOIN msg = new PackHeroic.C2B_HEROIC_GATE_JOIN();
        msg.cur_gateid = id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_HEROIC_GATE_JOIN, msg);
    }
  
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ON_M2C_HEROIC_CUR_WAR(System.Object obj)
    {
        var msg = (PackHeroic.M2C_HEROIC_CUR_WAR)obj;
        SceneInfo = msg;
        if (EventSceneInfoUpdate != null)
        {
            EventSceneInfoUpdate();
        }
    }

    #endregion

    #region FanPai

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Fanpai(bool is_free, int pos)
    {
        PackHeroic.C2M_HEROIC_GET_GOLD_REWARD msg = new PackHeroic.C2M_HEROIC_GET_GOLD_REWARD();

        // A true is_free sends type 1 and a false one sends type 2; pos is the flipped position.
        msg.type = is_free ? 1 : 2;
        msg.pos = pos;
        
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_HEROIC_GET_GOLD_REWARD, msg);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendResult(bool is_win)
    {
        var msg = new PackHeroic.C2M_HEROIC_GATE_OVER();
        // A win sends status 2 and a loss sends status 3.
        msg.fight_status = is_win ? 2 : 3;
        if (!is_win)
        {
            PluginMM.direct_gift.SetFailed(5);
        }

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_HEROIC_GATE_OVER, msg);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ON_M2C_HEROIC_GATE_OVER(System.Object obj)
    {
        var msg = (PackHeroic.M2C_HEROIC_GATE_OVER)obj;

        // The reply is applied to the stored current-war data, so a current-war reply must have
        // been received first.
        Assert.AssertTrue(SceneInfo != null, null);
        // Marks the previous gate with status 2 and replaces its reward info with the server's.
        SceneInfo.pre_gate.status = 2;
        SceneInfo.pre_gate.reward_info = msg.reward_info;

        PassReward = msg.passed_rewards;

        if (EventResultUpdate != null)
        {
            EventResultUpdate();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetUnFreeReward()
    {
        PackHeroic.C2M_HEROIC_GET_GOLD_REWARD msg = new PackHeroic.C2M_HEROIC_GET_GOLD_REWARD();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_HEROIC_GET_GOLD_REWARD, msg);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ON_M2C_HEROIC_GET_GOLD_REWARD(System.Object obj)
    {
        var msg = (PackHeroic.M2C_HEROIC_GET_GOLD_REWARD)obj;

        Assert.AssertTrue(SceneInfo != null, null);

        // Either list may be null, so each is created on first use; pos and reward are appended
        // together, so index i of notfree_pos matches index i of notfree_rewards.
        if (SceneInfo.pre_gate.reward_info.notfree_pos == null)
        {
            SceneInfo.pre_gate.reward_info.notfree_pos = new List<int>();
        }
        SceneInfo.pre_gate.reward_info.notfree_pos.Add(msg.pos);


        if (SceneInfo.pre_gate.reward_info.notfree_rewards == null)
        {
            SceneInfo.pre_gate.reward_info.notfree_rewards = new List<PackRedGodd.EquipIdNum>();
        }
        SceneInfo.pre_gate.reward_info.notfree_rewards.Add(msg.rewards);

        // This reply goes straight to control instead of raising an event.
        control.OnNotFreeFanpai(msg.pos, msg.rewards);
    }

    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetTopList(int from, int num)
    {
        var msg = new PackHeroic.C2B_HEROIC_GET_RANK();
        msg.from = from;
        msg.num = num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_HEROIC_GET_RANK, msg);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    void ON_B2C_HEROIC_GET_RANK(System.Object obj)
    {
        var msg = (PackHeroic.B2C_HEROIC_GET_RANK)obj;
        // The best gate and own rank are updated on every reply, even when ranks is null.
        MaxLevel = msg.max_gate;
        SelfRank = msg.self_rank;
        if (msg.ranks != null)
        {
            foreach (var rank in msg.ranks)
            {
                // Entries are stored by rank number, so asking with from 1 and num 10, then from
                // 11 and num 10, leaves keys 1 to 20 in one dictionary; a repeated page replaces
                // its entries.
                RanksInfo[rank.rank] = rank;
            }
        }

        if (EventTopListUpdate != null)
        {
            EventTopListUpdate();
        }
    }
}
