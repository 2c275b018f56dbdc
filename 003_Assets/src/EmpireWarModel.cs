/*
 * Keeps the client-side state of a two-camp battle mode and passes server updates about it on to
 * listeners. OnAppInit registers a handler for each of five server message types. Each handler
 * copies fields from the message into private fields, then raises one of four argument-less events
 * so that views can re-read the read-only properties. The battle-info handler also drives a boss
 * countdown or effect on the small map. The request methods only send a message; any answer
 * arrives later through the registered handlers.
 */
using System;
using System.Collections.Generic;
using PackDaojianjue;
using UnityEngine;

internal class EmpireWarModel : Model
{
    public EmpireWarControl control;

    #region GUI event/callbacks
    /// <summary>
    /// Small-map position shared by the boss countdown and the boss effect, so both appear at the
    /// same point.
    /// </summary>
    private Vector3 BOSS_POS = new Vector3(28.20f, 0, -13.9f);
    #endregion

    #region network callbacks

    /// <summary>
    /// The private ON_ handlers are reached from the network only through these registrations, so
    /// they must be in place before these messages arrive.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(PackDaojianjue.M2C_DJJ_VS_INFO), ON_M2C_DJJ_VS_INFO);
        OpcodeMap.AddCallback(typeof(PackDaojianjue.M2C_DJJ_FINISH), ON_M2C_DJJ_FINISH);
        OpcodeMap.AddCallback(typeof(PackDaojianjue.M2C_DJJ_GET_WEEK_INFO), ON_M2C_DJJ_GET_WEEK_INFO);
        OpcodeMap.AddCallback(typeof(PackDaojianjue.M2C_DJJ_FETCH_WEEK_REWARD), ON_M2C_DJJ_FETCH_WEEK_REWARD);
        OpcodeMap.AddCallback(typeof(PackDaojianjue.M2C_DAJJ_CH_VS_INFO), ON_M2C_DAJJ_CH_VS_INFO);
    }
    
    /// <summary>
    /// Events carry no data; subscribers read the properties after the matching handler has stored
    /// the new values.
    /// </summary>
    public event Action EventSelfUpdate;
    public event Action EventWarEnd;
    public event Action EventWarUpdate;
    public event Action EventWeekRewardInfoUpdate;

    private int _self_score = 0;
    private int _self_camp = 0;
    private int _self_rank = 0;
    private int _win_camp = 0;
    private int _score_camp_a = 0;
    private int _score_camp_b = 0;

    private List<daojj_rank> _top_list;
    private List<daojj_result> _detail_result;

    private M2C_DJJ_GET_WEEK_INFO _week_reward_info = null;

    public List<daojj_result> Detail_result { get { return _detail_result; } }
    public int SelfScore { get { return _self_score; } }
    public int SelfCamp { get { return _self_camp; } }
    public int SelfRank { get { return _self_rank; } }
    public int WinCamp { get { return _win_camp; } }
    public int ScoreCampA { get { return _score_camp_a; } }
    public int ScoreCampB { get { return _score_camp_b; } }
    public List<daojj_rank> TopList { get { return _top_list; } }
    public M2C_DJJ_GET_WEEK_INFO WeekRewardInfo { get { return _week_reward_info; } }

    /// <summary>
    /// Resets cached values to zero or null, for example so a later battle does not show an earlier
    /// battle's results.
    /// </summary>
    public void Clear()
    {
        _self_camp = 0;
        _self_score = 0;
        _win_camp = 0;
        _score_camp_a = 0;
        _score_camp_b = 0;
        _top_list = null;
        _detail_result = null;
        _week_reward_info = null;
    }

    /// <summary>
    /// Updates this player's own score, rank and camp as a group, then notifies EventSelfUpdate
    /// listeners.
    /// </summary>
    private void ON_M2C_DAJJ_CH_VS_INFO(System.Object obj)
    {
        M2C_DAJJ_CH_VS_INFO data = (M2C_DAJJ_CH_VS_INFO)obj;
        _self_score = data.score;
        _self_rank = data.rank;
        _self_camp = data.camp;
        if (EventSelfUpdate != null)
            EventSelfUpdate();
    }

    private void ON_M2C_DJJ_VS_INFO(System.Object obj)
    {
        M2C_DJJ_VS_INFO data = (M2C_DJJ_VS_INFO)obj;
        _score_camp_a = data.score_camp_a;
        _score_camp_b = data.score_camp_b;
        // Only one boss marker shows at a time: once the boss exists, the countdown is hidden and
        // the effect plays; before that, the countdown runs from boss_create_time, cast to int,
        // and the effect is stopped.
        if (data.is_boss_create)
        {
            PluginMM.mainui.small_map.HideCountDown("BOSS_CD");
            PluginMM.mainui.small_map.PlayEffect("circle_bigtexiao_litexiao_A_Z_blue", "UI/effect/mainui/lit_1", BOSS_POS);
        }
        else
        {
            PluginMM.mainui.small_map.ShowCountDown("BOSS_CD", (int)data.boss_create_time, BOSS_POS);
            PluginMM.mainui.small_map.StopEffect("circle_bigtexiao_litexiao_A_Z_blue");
        }
        // The ranking list is replaced by the message's list, not merged into the old one.
        _top_list = data.top_list;
        if (EventWarUpdate != null)
            EventWarUpdate();
    }

    /// <summary>
    /// Builds a finished-battle message by hand and feeds it to the finish handler, so EventWarEnd
    /// listeners can run without a server. Camp 1 scores 12 and camp 2 scores 23, each with two
    /// players; the own camp is set to 1 and camp 1 wins.
    /// </summary>
    public void Test()
    {
        M2C_DJJ_FINISH d = new M2C_DJJ_FINISH();
        d.result = new List<daojj_result>();
        daojj_result r1 = new daojj_result();
        r1.camp = 1;
        r1.score = 12;
        r1.ranked_result = new List<daojj_ch_result>();
        d.result.Add(r1);
        daojj_result r2 = new daojj_result();
        r2.camp = 2;
        r2.score = 23;
        r2.ranked_result = new List<daojj_ch_result>();
        daojj_ch_result m1 = new daojj_ch_result();
        m1.nick = "name1";
        m1.score = 213;
        m1.rank = 1;
        m1.camp = 1;
        m1.prof = 1;
        m1.kill_boss_num = 0;
        m1.max_cont_kill = 1;
        m1.total_kill_cnt = 1;
        r1.ranked_result.Add(m1);
        daojj_ch_result m2 = new daojj_ch_result();
        m2.nick = "name2";
        m2.score = 2132;
        m2.rank = 1;
        m2.camp = 1;
        m2.prof = 2;
        m2.kill_boss_num = 1;
        m2.max_cont_kill = 1;
        m2.total_kill_cnt = 1;
        r1.ranked_result.Add(m2);
        daojj_ch_result m3 = new daojj_ch_result();
        m3.nick = "name3";
        m3.score = 1213;
        m3.rank = 1;
        m3.camp = 2;
        m3.prof = 1;
        m3.kill_boss_num = 0;
        m3.max_cont_kill = 1;
        m3.total_kill_cnt = 1;
        r2.ranked_result.Add(m3);
        daojj_ch_result m4 = new daojj_ch_result();
        m4.nick = "name4";
        m4.score = 21232;
        m4.rank = 1;
        m4.camp = 2;
        m4.prof = 2;
        m4.kill_boss_num = 0;
        m4.max_cont_kill = 1;
        m4.total_kill_cnt = 1;
        r2.ranked_result.Add(m4);
        d.result.Add(r2);
        _self_camp = 1;
        d.win_camp = 1;
        ON_M2C_DJJ_FINISH(d);
    }

    private void ON_M2C_DJJ_FINISH(System.Object obj)
    {
        M2C_DJJ_FINISH data = (M2C_DJJ_FINISH)obj;
        _detail_result = data.result;
        _win_camp = data.win_camp;
        // A winning camp of 0 falls back to the player's own camp; with SelfCamp 2 and win_camp 0,
        // WinCamp reports 2.
        if (_win_camp == 0)
            _win_camp = SelfCamp;
        if (EventWarEnd != null)
            EventWarEnd();
    }

    public void GetWeekRewardInfo()
    {
        // The request has no fields; the reply is handled by ON_M2C_DJJ_GET_WEEK_INFO.
        C2M_DJJ_GET_WEEK_INFO net = new C2M_DJJ_GET_WEEK_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DJJ_GET_WEEK_INFO, net);
    }

    private void ON_M2C_DJJ_GET_WEEK_INFO(System.Object obj)
    {
        M2C_DJJ_GET_WEEK_INFO data = (M2C_DJJ_GET_WEEK_INFO)obj;
        // The whole reply message is cached and exposed as WeekRewardInfo.
        _week_reward_info = data;
        if (EventWeekRewardInfoUpdate != null)
            EventWeekRewardInfoUpdate();
    }

    public void FetchWeekReward(int id)
    {
        C2M_DJJ_FETCH_WEEK_REWARD net = new C2M_DJJ_FETCH_WEEK_REWARD();
        net.id = id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DJJ_FETCH_WEEK_REWARD, net);
    }

    private void ON_M2C_DJJ_FETCH_WEEK_REWARD(System.Object obj)
    {
        M2C_DJJ_FETCH_WEEK_REWARD data = (M2C_DJJ_FETCH_WEEK_REWARD)obj;

        // The claim reply carries refreshed weekly info, which replaces the cache and raises the
        // same event as a plain info request, so the same listeners redraw.
        _week_reward_info = data.info;
        if (EventWeekRewardInfoUpdate != null)
            EventWeekRewardInfoUpdate();
    }

    public void ForceLeave()
    {
        // Sends an empty leave request; this class registers no handler for a reply.
        C2PKM_DJJ_GUAJI_LEAVE net = new C2PKM_DJJ_GUAJI_LEAVE();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKM_DJJ_GUAJI_LEAVE, net);
    }

    #endregion
}
