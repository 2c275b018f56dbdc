/*
 * Holds the state of the team match mode and connects server messages to BT_CSControl. OnAppInit
 * registers one handler per incoming message type. GetStatus, StartPK and CancelPK each send an
 * empty request. Each handler stores its fields and then raises the matching Action, but only when
 * a listener is set. The lunkong, match-success and VS-info handlers call control directly, so
 * control must be assigned before those messages arrive. OnRestart clears the stored state.
 */
using System;
using System.Collections.Generic;
using PackBestTeam;
using UnityEngine;
 
     
public class BT_CSModel : Model
{
    public BT_CSControl control;

    //状态更新
    public Action EventStatusUpdate;

    //结束时间更新
    public Action EventEndTimeUpdate;

    //分数更新
    public Action EventScoreUpdate;

    //比赛结束
    public Action EventEnd;

    //匹配状态
    public int Status;

    //匹配排名
    public int PipeiRank;

    //匹配截至时间
    public int PiPeiEndTime;

    //比赛截至时间
    public int EndTime;

    //积分信息
    public List<best_team_cs_vs_info> ScoreInfo;

    //结束信息
    public PKM2C_BEST_TEAM_CS_FINISH EndInfo;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof (PKB2C_BEST_TEAM_CS_MATCH_STATUS), ON_PKB2C_BEST_TEAM_CS_MATCH_STATUS);
        OpcodeMap.AddCallback(typeof (PKM2C_BEST_TEAM_CS_MATCH_LUNKONG), ON_PKM2C_BEST_TEAM_CS_MATCH_LUNKONG);
        OpcodeMap.AddCallback(typeof (PKM2C_BEST_TEAM_CS_MATCH_SUC), ON_PKM2C_BEST_TEAM_CS_MATCH_SUC);
        OpcodeMap.AddCallback(typeof (PKM2C_BEST_TEAM_CS_VS_INFO), ON_PKM2C_BEST_TEAM_CS_VS_INFO);
        OpcodeMap.AddCallback(typeof (PKM2C_BEST_TEAM_CS_UPDATE), ON_PKM2C_BEST_TEAM_CS_UPDATE);
        OpcodeMap.AddCallback(typeof (PKM2C_BEST_TEAM_CS_FINISH), ON_PKM2C_BEST_TEAM_CS_FINISH);
    }

    public override void OnRestart()
    {
        // EndTime and ScoreInfo start empty again, while PipeiRank and PiPeiEndTime keep their
        // last values.
        EndInfo = null;
        ScoreInfo = null;
        EndTime = 0;
        Status = -1;
    }

    //----------------------------------------------------------
    public void GetStatus()
    {
        C2PKB_BEST_TEAM_CS_MATCH_STATUS cs = new C2PKB_BEST_TEAM_CS_MATCH_STATUS();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_BEST_TEAM_CS_MATCH_STATUS, cs);
    }

    public void StartPK()
    {
        C2PKB_BEST_TEAM_CS_MATH cs = new C2PKB_BEST_TEAM_CS_MATH();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_BEST_TEAM_CS_MATH, cs);
    }

    public void CancelPK()
    {
        C2PKB_BEST_TEAM_CS_UNMATH cs = new C2PKB_BEST_TEAM_CS_UNMATH();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_BEST_TEAM_CS_UNMATH, cs);
    }

    //---------------------------------------------------
    /// <summary>
    /// 每次打开状态协议
    /// </summary>
    private void ON_PKB2C_BEST_TEAM_CS_MATCH_STATUS(object obj)
    {
        PKB2C_BEST_TEAM_CS_MATCH_STATUS sc = (PKB2C_BEST_TEAM_CS_MATCH_STATUS) obj;

        // All three fields are stored before either event fires. The status event fires before the
        // score event, so CheckStatus switches panels before score listeners run.
        Status = sc.status;
        PiPeiEndTime = sc.end_time;
        PipeiRank = sc.rank;

        if (null != EventStatusUpdate)
        {
            EventStatusUpdate();
        }

        if (null != EventScoreUpdate)
        {
            EventScoreUpdate();
        }
    }

    /// <summary>
    /// Changes the status locally without a server request and raises only the status event.
    /// </summary>
    public void SetPiPeiStatus(int status)
    {
        Status = status;
        if (null != EventStatusUpdate)
        {
            EventStatusUpdate();
        }
    }

    /// <summary>
    /// 轮空协议
    /// </summary>
    private void ON_PKM2C_BEST_TEAM_CS_MATCH_LUNKONG(object obj)
    {
        PKM2C_BEST_TEAM_CS_MATCH_LUNKONG sc = (PKM2C_BEST_TEAM_CS_MATCH_LUNKONG) obj;

        control.LunKong(sc.score);
    }

    /// <summary>
    /// 战斗双方协议
    /// </summary>
    private void ON_PKM2C_BEST_TEAM_CS_MATCH_SUC(object obj)
    {
        control.PeiPeiSucess();
    }

    private void ON_PKM2C_BEST_TEAM_CS_VS_INFO(object obj)
    {
        PKM2C_BEST_TEAM_CS_VS_INFO sc = (PKM2C_BEST_TEAM_CS_VS_INFO) obj;
        // The end-time event fires before ScoreInfo is replaced, so its listeners still see the
        // previous list.
        EndTime = sc.end_time;

        if (null != EventEndTimeUpdate)
        {
            EventEndTimeUpdate();
        }

        ScoreInfo = sc.vs_infos;

        if (null != EventScoreUpdate)
        {
            EventScoreUpdate();
        }

        // Runs after both events, so the prepare countdown appears on top of the refreshed panels.
        control.CheckPrepare(sc.start_time);
    }

    /// <summary>
    /// 战斗各方协议
    /// </summary>
    private void ON_PKM2C_BEST_TEAM_CS_UPDATE(object obj)
    {
        PKM2C_BEST_TEAM_CS_UPDATE sc = (PKM2C_BEST_TEAM_CS_UPDATE) obj;
        // Replaces the whole list instead of merging entries, so entries missing from this message
        // are dropped.
        ScoreInfo = sc.vs_infos;

        if (null != EventScoreUpdate)
        {
            EventScoreUpdate();
        }
    }

    private void ON_PKM2C_BEST_TEAM_CS_FINISH(object obj)
    {
        PKM2C_BEST_TEAM_CS_FINISH sc = (PKM2C_BEST_TEAM_CS_FINISH) obj;
        // Kept until OnRestart. FightEnd reads is_win and score from it when EventEnd fires.
        EndInfo = sc;
        if (null != EventEnd)
        {
            EventEnd();
        }
    }
}
