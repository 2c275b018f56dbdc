/*
 * Client-side state and messaging for a 3v3 match mode. OnAppInit registers one handler per server
 * message type, and the Send methods post requests whose replies come back through those handlers.
 * RecvTeamInfo splits both camps into this player's side and the enemy side. RecvScoreUpdate and
 * RecvGameOver then rely on MyTeaminfo.camp, which those copied fields supply, to map the a/b
 * camps onto the two sides before driving G3v3Control. RecvGet3v3History only stores the daily
 * statistics fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class G3v3Model : Model
{
    public event Action OnScoreUpdate;

    /// <summary>
    /// Each handler is registered with its payload type, and each callback receives that
    /// deserialized message as an object that it casts back.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.PKM2C_G3V3_VS_INFO, new OpcodeMap.NetPackProbufCallback(RecvTeamInfo), typeof(PackG3v3.PKM2C_G3V3_VS_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.PKM2C_G3V3_VS_UPDATE, new OpcodeMap.NetPackProbufCallback(RecvScoreUpdate), typeof(PackG3v3.PKM2C_G3V3_VS_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.PKM2C_G3V3_FINISH, new OpcodeMap.NetPackProbufCallback(RecvGameOver), typeof(PackG3v3.PKM2C_G3V3_FINISH));
        OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_G3V3_GET_INFO, new OpcodeMap.NetPackProbufCallback(RecvGetState), typeof(PackG3v3.PKB2C_G3V3_GET_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_G3V3_MATCH, new OpcodeMap.NetPackProbufCallback(RecvMatchReq), typeof(PackG3v3.PKB2C_G3V3_MATCH));
        OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_G3V3_QUIT_PK, new OpcodeMap.NetPackProbufCallback(RecvExit3v3), typeof(PackG3v3.PKB2C_G3V3_QUIT_PK));
        OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_G3V3_UN_MATCH, new OpcodeMap.NetPackProbufCallback(RecvCancelMatch), typeof(PackG3v3.PKB2C_G3V3_UN_MATCH));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_G3V3_GET_CH_INFO, new OpcodeMap.NetPackProbufCallback(RecvGet3v3History), typeof(PackG3v3.M2C_G3V3_GET_CH_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_G3V3_MATCH_FAIL, new OpcodeMap.NetPackProbufCallback(Recvlunkong), typeof(PackG3v3.PKB2C_G3V3_MATCH_FAIL));
    }

    public override void OnRestart()
    {
        // Resets the cap to 800. RecvGet3v3History replaces it only when the server includes a
        // value.
        this.max_p_point = 800;
    }

    public void SendGetState()
    {
        PackG3v3.C2PKB_G3V3_GET_INFO msg = new PackG3v3.C2PKB_G3V3_GET_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_G3V3_GET_INFO, msg);
    }

    public void RecvGetState(object obj)
    {
        PackG3v3.PKB2C_G3V3_GET_INFO info = obj as PackG3v3.PKB2C_G3V3_GET_INFO;
        // Status 1 and status 3 both close the matching panel, and 3 also dismisses any open
        // match-fail dialog. Status 4 shows a tip and leaves the scene. Every other status shows a
        // countdown.
        if (info.status == 1U)
        {
            Log.LogInfo("GetState status 1 hide", new object[0]);
            this.control.ShowPipeiPanel(0, false);
        }
        else if (info.status == 3U)
        {
            if (this.lunkongPanel != null)
            {
                this.lunkongPanel.Hide();
            }
            Log.LogInfo("GetState hide lunkongpanel", new object[0]);
            this.control.ShowPipeiPanel(0, false);
        }
        else if (info.status == 4U)
        {
            BaseMM.notice.ShowTip(Lang.GetString(":-("), false, false);
            PluginMM.scene.CurrentBehavior.OnClickLeave();
        }
        else
        {
            if (this.lunkongPanel != null)
            {
                this.lunkongPanel.Hide();
            }
            Log.LogInfo("GetState state 0 hide", new object[0]);
            // Server time arrives in milliseconds and is divided down to seconds to match
            // next_match_time. For example, next_match_time 1000 with a server time of 990500 ms
            // gives 1000 - 990 = 10 seconds.
            long num = info.next_match_time.Value - (long)(TimeUtils.GetServerTimeMs() / 1000L);
            this.control.ShowPipeiPanel((int)num, true);
        }
    }

    public void SendMatchReq()
    {
        PackG3v3.C2PKM_G3V3_MATCH msg = new PackG3v3.C2PKM_G3V3_MATCH();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKM_G3V3_MATCH, msg);
    }

    public void RecvMatchReq(object obj)
    {
        PackG3v3.PKB2C_G3V3_MATCH match = obj as PackG3v3.PKB2C_G3V3_MATCH;
    }

    public void RecvExit3v3(object obj)
    {
        PackG3v3.PKB2C_G3V3_QUIT_PK quit = obj as PackG3v3.PKB2C_G3V3_QUIT_PK;
        PluginMM.scene.CurrentBehavior.OnClickLeave();
    }

    public void Recvlunkong(object obj)
    {
        PackG3v3.PKB2C_G3V3_MATCH_FAIL matchFail = obj as PackG3v3.PKB2C_G3V3_MATCH_FAIL;
        // "Yes" queues the player again by resending the match request, and "No" logs and leaves
        // the scene.
        Action onYesCallback = new Action(this.SendMatchReq);
        Action onNoCallback = delegate ()
        {
            Log.LogInfo("匹配超时", new object[0]);
            PluginMM.scene.CurrentBehavior.OnClickLeave();
        };
        // The panel is kept so that RecvGetState can hide it once a later status update arrives.
        this.lunkongPanel = CommonMessagePanel.ShowPanel(string.Empty, Lang.GetString("本场匹配失败，系统不扣除可获取的荣誉值：{0}", new object[]
        {
            matchFail.honour
        }), onYesCallback, null, null, onNoCallback, Lang.GetString("选择：<color=white>继续匹配</color>"), string.Empty, string.Empty, Lang.GetString("选择：<color=white>离开</color>"), string.Empty, 3, TextAnchor.UpperCenter, true);
    }

    public void SendGet3v3History()
    {
        PackG3v3.C2M_G3V3_GET_CH_INFO msg = new PackG3v3.C2M_G3V3_GET_CH_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_G3V3_GET_CH_INFO, msg);
    }

    public void RecvGet3v3History(object obj)
    {
        PackG3v3.M2C_G3V3_GET_CH_INFO info = obj as PackG3v3.M2C_G3V3_GET_CH_INFO;
        this.TodayGetHonor = info.p_point;
        this.TodayPlayNum = info.p_num;
        this.playTimes = info.times;
        this.cont_win = info.cont_win;
        this.max_cont_win = info.max_cont_win;
        this.win = info.win;
        // Without this field the previous cap stays, which is 800 after OnRestart.
        if (info.max_p_point != null)
        {
            this.max_p_point = info.max_p_point.Value;
        }
    }

    public void SendCancelMatch()
    {
        PackG3v3.C2PKB_G3V3_UN_MATCH msg = new PackG3v3.C2PKB_G3V3_UN_MATCH();
        Log.LogInfo("Cancel3v3Match", new object[0]);
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_G3V3_UN_MATCH, msg);
    }

    public void RecvCancelMatch(object obj)
    {
        PackG3v3.PKB2C_G3V3_UN_MATCH unMatch = obj as PackG3v3.PKB2C_G3V3_UN_MATCH;
        PluginMM.scene.CurrentBehavior.OnClickLeave();
    }

    private void updateTeaminfo(PackG3v3.g3v3_camp_info teaminfo, entity.G3v3CampInfo destteam, List<entity.G3v3Member> destMembers)
    {
        // After the generic field copy, score is set from total_score with a narrowing cast. The
        // member list is cleared first so that a repeated VS_INFO replaces the roster instead of
        // appending to it.
        ConvertUtils.CopyProbufFields<PackG3v3.g3v3_camp_info, entity.G3v3CampInfo>(teaminfo, destteam);
        destteam.score = (int)teaminfo.total_score;
        destMembers.Clear();
        for (int i = 0; i < teaminfo.members.Count; i++)
        {
            entity.G3v3Member member = new entity.G3v3Member();
            ConvertUtils.CopyProbufFields<PackG3v3.g3v3_member_info, entity.G3v3Member>(teaminfo.members[i], member);
            destMembers.Add(member);
        }
    }

    private void SetTeaminfo(PackG3v3.g3v3_camp_info teaminfo)
    {
        // A camp counts as this player's side if any of its members has the local role's gcid.
        // Otherwise it is stored as the enemy side, so the call order in RecvTeamInfo decides
        // which camp ends up in which slot.
        ulong gcid = PluginMM.role.model.role.gcid;
        for (int i = 0; i < teaminfo.members.Count; i++)
        {
            if (teaminfo.members[i].gcid == gcid)
            {
                this.updateTeaminfo(teaminfo, this.MyTeaminfo, this.MyMembers);
                return;
            }
        }
        this.updateTeaminfo(teaminfo, this.EnemyTeaminfo, this.EnemyMembers);
    }

    public void RecvTeamInfo(object obj)
    {
        PackG3v3.PKM2C_G3V3_VS_INFO info = obj as PackG3v3.PKM2C_G3V3_VS_INFO;
        this.SetTeaminfo(info.camp_a);
        this.SetTeaminfo(info.camp_b);
        this.GameEndtime = info.end_time;
        // Seconds left in the match on the server clock. For example, end_time 5000 and a server
        // time of 4930000 ms leave 70 seconds, which is under 80, so EnterGame receives false.
        long num = this.GameEndtime - (long)(TimeUtils.GetServerTimeMs() / 1000L);
        if (num < 80L)
        {
            this.control.EnterGame(info.is_star, false);
        }
        else
        {
            this.control.EnterGame(info.is_star, true);
        }
    }

    public void RecvScoreUpdate(object obj)
    {
        PackG3v3.PKM2C_G3V3_VS_UPDATE update = obj as PackG3v3.PKM2C_G3V3_VS_UPDATE;
        // With no subscriber the scores are not stored at all, so MyTeaminfo and EnemyTeaminfo
        // keep their older values.
        if (this.OnScoreUpdate == null)
        {
            return;
        }
        // Camp value 1 pairs with score_a and any other value pairs with score_b, so this relies
        // on MyTeaminfo.camp having been filled by RecvTeamInfo.
        if (this.MyTeaminfo.camp == 1L)
        {
            this.MyTeaminfo.score = (int)update.score_a;
            this.EnemyTeaminfo.score = (int)update.score_b;
        }
        else
        {
            this.MyTeaminfo.score = (int)update.score_b;
            this.EnemyTeaminfo.score = (int)update.score_a;
        }
        this.OnScoreUpdate();
    }

    /// <summary>
    /// Appends to the given list without clearing it, so RecvGameOver passes in fresh lists.
    /// </summary>
    private void updateResultMember(List<entity.G3v3Member> members, List<PackG3v3.g3v3_member_result> memberResp)
    {
        for (int i = 0; i < memberResp.Count; i++)
        {
            entity.G3v3Member member = new entity.G3v3Member();
            ConvertUtils.CopyProbufFields<PackG3v3.g3v3_member_result, entity.G3v3Member>(memberResp[i], member);
            members.Add(member);
        }
    }

    private void RecvGameOver(object obj)
    {
        Log.LogInfo("game done", new object[0]);
        PackG3v3.PKM2C_G3V3_FINISH finish = obj as PackG3v3.PKM2C_G3V3_FINISH;
        List<entity.G3v3Member> myMembers = new List<entity.G3v3Member>();
        List<entity.G3v3Member> enemyMembers = new List<entity.G3v3Member>();
        int winidx = 0;
        // The result's camp_a is matched against this player's stored camp. winidx ends up as 1
        // when this player's side won, 2 when the other side won, and 0 when win_camp is neither 1
        // nor 2. For example, if this player is camp_b and win_camp is 2, winidx is 1.
        if (finish.camp_a.camp == (ulong)this.MyTeaminfo.camp)
        {
            this.updateResultMember(myMembers, finish.camp_a.members);
            this.updateResultMember(enemyMembers, finish.camp_b.members);
            if (finish.win_camp == 1U)
            {
                winidx = 1;
            }
            else if (finish.win_camp == 2U)
            {
                winidx = 2;
            }
        }
        else
        {
            this.updateResultMember(myMembers, finish.camp_b.members);
            this.updateResultMember(enemyMembers, finish.camp_a.members);
            if (finish.win_camp == 2U)
            {
                winidx = 1;
            }
            else if (finish.win_camp == 1U)
            {
                winidx = 2;
            }
        }
        // The in-match top panel and the relive panel are hidden before the result panel opens.
        this.control.HideTopPanel();
        PluginMM.relive.HideRelivePanel();
        this.control.ShowResultPanel(myMembers, enemyMembers, winidx, finish.is_star);
    }

    /// <summary>
    /// Must be assigned externally before any handler that calls into it runs.
    /// </summary>
    public G3v3Control control;

    /// <summary>
    /// These camp objects are created once and mutated in place by updateTeaminfo and
    /// RecvScoreUpdate, so holders of the reference see the updates.
    /// </summary>
    public entity.G3v3CampInfo MyTeaminfo = new entity.G3v3CampInfo();

    public entity.G3v3CampInfo EnemyTeaminfo = new entity.G3v3CampInfo();

    /// <summary>
    /// Both rosters are rebuilt on each team-info message, while the result screen uses its own
    /// separate lists.
    /// </summary>
    public List<entity.G3v3Member> MyMembers = new List<entity.G3v3Member>();

    public List<entity.G3v3Member> EnemyMembers = new List<entity.G3v3Member>();

    /// <summary>
    /// Absolute end of the match in server seconds, copied from VS_INFO's end_time.
    /// </summary>
    public long GameEndtime;

    /// <summary>
    /// This and the counters below are overwritten as a group by each history reply.
    /// </summary>
    public uint TodayPlayNum;

    public uint TodayGetHonor;

    public uint playTimes;

    public uint cont_win;

    public uint max_cont_win;

    public uint win;

    public int max_p_point;

    /// <summary>
    /// Set only by Recvlunkong and checked for null before it is hidden.
    /// </summary>
    private CommonMessagePanel lunkongPanel;
}
