/*
 * Keeps the client's cached copy of four server messages and tells listeners when each one
 * changes. OnAppInit registers one handler per packet type. Each handler casts the packet, stores
 * it (or its list) in a private field, and then raises the matching event. Listeners read the new
 * data through the read-only getters. GetTopList only sends the request, and its reply arrives
 * later through the top-three handler. Clear drops all four cached values.
 */
using System;
using System.Collections.Generic;
using PackFinalWar;

internal class MoriModel : Model
{
    public MoriControl control;

    public event Action EventToplistUpdate;
    public event Action EventScorelistUpdate;
    public event Action EventSelfScoreUpdate;
    public event Action EventEnd;

    /// <summary>
    /// This must run before any of these packets arrive, or the packets reach no handler here.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(PKB2C_FINALWAR_TOP3), new OpcodeMap.NetPackProbufCallback(ON_PKB2C_FINALWAR_TOP3));//前几名
        OpcodeMap.AddCallback(typeof(PKM2C_FINALWAR_TOP5_SCORE), new OpcodeMap.NetPackProbufCallback(ON_PKM2C_FINALWAR_TOP5_SCORE));
        OpcodeMap.AddCallback(typeof(PKM2C_FINALWAR_SELF_SCORE), new OpcodeMap.NetPackProbufCallback(ON_PKM2C_FINALWAR_SELF_SCORE));
        OpcodeMap.AddCallback(typeof(PKM2C_FINALWAR_END_RANKS), new OpcodeMap.NetPackProbufCallback(ON_PKM2C_FINALWAR_END_RANKS));

    }

	public List<FinalWarRoleRank> TopList { get { return _top_list; } }
    public List<FinalWarRoleScore> ScoreList { get { return _score_list; } }
    public PKM2C_FINALWAR_SELF_SCORE SelfScore { get { return _self_score; } }
    public PKM2C_FINALWAR_END_RANKS Result { get { return _result; } }

   

    public int TiantiRank = 0;		//天梯排名
    public int ToplistTime = 0;		//前三名最后一次排名时间

    #region 消息处理
    /// <summary>
    /// The request is empty and the reply is asynchronous, so TopList is not updated when this
    /// returns; wait for EventToplistUpdate instead.
    /// </summary>
    public void GetTopList()
    {
        C2PKB_FINALWAR_TOP3 packet = new C2PKB_FINALWAR_TOP3();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_FINALWAR_TOP3, packet);
    }

    /// <summary>
    /// This raises no events and leaves TiantiRank and ToplistTime untouched, so the four getters
    /// return null until new packets arrive.
    /// </summary>
    public void Clear()
	{
		_top_list = null;
		_score_list = null;
		_self_score = null;
		_result = null;
	}

    /// <summary>
    /// The scan is linear and returns the first matching entry's rank; a null list or no match
    /// gives int.MaxValue, which sorts after every real rank.
    /// </summary>
    public int GetScoreRank(int aoi_id)
    {
        if (_score_list != null)
        {
            foreach (var n in _score_list)
            {
                if (n.aoi_id == aoi_id)
                {
                    return n.rank;
                }
            }
        }

        return int.MaxValue;
    }

    #endregion

    void ON_PKB2C_FINALWAR_TOP3(object obj)
    {
        PKB2C_FINALWAR_TOP3 result = (PKB2C_FINALWAR_TOP3)obj;
        _top_list = result.top3;
        // ToplistTime takes activity_time when the packet carries one and falls back to 0
        // otherwise, so a missing time also clears an older value.
        int?o;
        if (result.activity_time != null)
        {
            o = (int)result.activity_time;
            ToplistTime =  System.Convert.ToInt32(o);
        }

        else
        {
            ToplistTime = 0;
        }

        // Events are checked for null because no listener may be subscribed.
        if (EventToplistUpdate != null)
            EventToplistUpdate();
    }

    void ON_PKM2C_FINALWAR_TOP5_SCORE(object obj)
    {
        PKM2C_FINALWAR_TOP5_SCORE packet = (PKM2C_FINALWAR_TOP5_SCORE)obj;
        _score_list = packet.top5score;

        if (EventScorelistUpdate != null)
            EventScorelistUpdate();
    }
    void ON_PKM2C_FINALWAR_SELF_SCORE(object obj)
    {
        PKM2C_FINALWAR_SELF_SCORE packet = (PKM2C_FINALWAR_SELF_SCORE)obj;
        // The whole packet is kept as it arrived, not copied field by field.
        _self_score = packet;

        if (EventSelfScoreUpdate != null)
            EventSelfScoreUpdate();
    }

    void ON_PKM2C_FINALWAR_END_RANKS(object obj)
    {
        PKM2C_FINALWAR_END_RANKS packet = (PKM2C_FINALWAR_END_RANKS)obj;
        _result = packet;

        if (EventEnd != null)
            EventEnd();
    }

    #region Data
   
    List<FinalWarRoleRank> _top_list;
    List<FinalWarRoleScore> _score_list;
    PKM2C_FINALWAR_SELF_SCORE _self_score;
    PKM2C_FINALWAR_END_RANKS _result;
    #endregion
}
