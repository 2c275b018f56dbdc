/*
 * Keeps the client-side state for the best-team rounds. OnAppInit registers one callback per reply
 * type, and the request methods send messages through PluginApp.network. Most reply handlers store
 * the message in a public field and then raise the matching Action so views can refresh. Some
 * handlers act on the UI directly, through control or by showing a new panel. OnRestart clears all
 * stored data but keeps control and any event subscribers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public class BT_JSModel : Model
{
    /// <summary>
    /// Set from outside. The stand-by and finish handlers call it without a null check, so it must
    /// be assigned before those replies arrive.
    /// </summary>
    public BT_JSControl control;

    /// <summary>
    /// Holds the updated_time from the last VS list reply and is echoed in the next GetVSInfo
    /// request. After a restart it is zero, so the next request sends zero.
    /// </summary>
    private int _info_update_time;

    /// <summary>
    /// Each event is raised only after its field has been written. Every call site checks for null
    /// first, so having no subscribers is allowed.
    /// </summary>
    public Action EventVSInfoUpdate;
    public Action EventMemberSchduleUpdate;
    public Action EventOtherResultUpdate;
    public Action EventStartPKInfoUpdate;
    public Action EventFightLifeUpdate;
    public Action EventFightSceneResultUpdate;
    public Action EventPrepareInfoUpdate;

    public Action EventRoundTopnUpdate;

    //开战前的数据
    /// <summary>
    /// 对阵信息
    /// </summary>
    public Dictionary<int, Dictionary<int, PackBestTeam.best_team_round>> VSInfo = new Dictionary<int, Dictionary<int, PackBestTeam.best_team_round>>();

    /// <summary>
    /// Replaced as a whole by each schedule reply. It is null until the first reply and again after
    /// a restart.
    /// </summary>
    public List<PackBestTeam.member_assign_info> MemberSchedule;

    /// <summary>
    /// Keyed by the reply's vs_info.key. A later reply for the same key overwrites the earlier one.
    /// </summary>
    public Dictionary<int, PackBestTeam.PKB2C_BEST_TEAM_JS_GET_RESULT> OtherTeamFightResult = new Dictionary<int, PackBestTeam.PKB2C_BEST_TEAM_JS_GET_RESULT>();

    public PackBestTeam.PKM2C_BEST_TEAM_JS_VS_INFO StartFightInfo;


    public PackBestTeam.PKM2C_BEST_TEAM_JS_UPDATE FightLifeInfo;

    public PackBestTeam.PKM2C_BEST_TEAM_FINISH SceneFightResult;

    public PackBestTeam.PKM2C_BEST_TEAM_JS_PRE_INFO PrepareInfo;

    /// <summary>
    /// Holds the top_n of the last notice that had is_stop set. It stays zero until such a notice
    /// arrives in scene_sort_id 1.
    /// </summary>
    public int StopN = 0;

    /// <summary>
    /// Maps level_key to topn. It is rebuilt in full from each TOPN_INFO reply that carries a list.
    /// </summary>
    public Dictionary<int, int> RoundTopnInfo = new Dictionary<int, int>();

    /// <summary>
    /// The handler for M2C_BEST_TEAM_ASSIGN_MEMBER has no body, so AssignMembers raises no event
    /// and changes no state here.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(PackBestTeam.PKB2C_BEST_TEAM_TOPN_INFO), new OpcodeMap.NetPackProbufCallback(ON_PKB2C_BEST_TEAM_TOPN_INFO));

        OpcodeMap.AddCallback(typeof(PackBestTeam.PKB2C_BEST_TEAM_JS_GET_VS_LIST), new OpcodeMap.NetPackProbufCallback(ON_PKB2C_BEST_TEAM_JS_GET_VS_LIST));

        OpcodeMap.AddCallback(typeof(PackBestTeam.PKB2C_BEST_TEAM_JS_GET_VS_ASSIGN), new OpcodeMap.NetPackProbufCallback(ON_PKB2C_BEST_TEAM_JS_GET_VS_ASSIGN));

        OpcodeMap.AddCallback(typeof(PackBestTeam.M2C_BEST_TEAM_ASSIGN_MEMBER), new OpcodeMap.NetPackProbufCallback(ON_M2C_BEST_TEAM_ASSIGN_MEMBER));

        OpcodeMap.AddCallback(typeof(PackBestTeam.PKB2C_BEST_TEAM_JS_GET_RESULT), new OpcodeMap.NetPackProbufCallback(ON_PKB2C_BEST_TEAM_JS_GET_RESULT));

        OpcodeMap.AddCallback(typeof(PackBestTeam.PKM2C_BEST_TEAM_JS_UPDATE), new OpcodeMap.NetPackProbufCallback(ON_PKM2C_BEST_TEAM_JS_UPDATE));

        OpcodeMap.AddCallback(typeof(PackBestTeam.PKB2C_BEST_TEAM_JS_STAND_BY), new OpcodeMap.NetPackProbufCallback(ON_PKB2C_BEST_TEAM_JS_STAND_BY));

        OpcodeMap.AddCallback(typeof(PackBestTeam.PKM2C_BEST_TEAM_JS_VS_INFO), new OpcodeMap.NetPackProbufCallback(ON_PKM2C_BEST_TEAM_JS_VS_INFO));

        OpcodeMap.AddCallback(typeof(PackBestTeam.PKM2C_BEST_TEAM_FINISH), new OpcodeMap.NetPackProbufCallback(ON_PKM2C_BEST_TEAM_FINISH));

        OpcodeMap.AddCallback(typeof(PackBestTeam.PKM2C_BEST_TEAM_JS_PRE_INFO), new OpcodeMap.NetPackProbufCallback(ON_PKM2C_BEST_TEAM_JS_PRE_INFO));

        OpcodeMap.AddCallback(typeof(PackBestTeam.B2C_BEST_TEAM_NOTICE_RESULT), new OpcodeMap.NetPackProbufCallback(ON_B2C_BEST_TEAM_NOTICE_RESULT));

    }

    /// <summary>
    /// Returns every data field to its start value so a new session does not see old rounds.
    /// control and the Action subscribers are kept.
    /// </summary>
    public override void OnRestart()
    {
        _info_update_time = 0;

        VSInfo.Clear();
        

        MemberSchedule = null;

        OtherTeamFightResult.Clear();

        StartFightInfo = null;


        FightLifeInfo = null;

        SceneFightResult = null;

        PrepareInfo = null;

        RoundTopnInfo.Clear();

        StopN = 0;


    }

    /// <summary>
    /// Uses the server-sent value first, then the config default. With RoundTopnInfo {3:8}, key 3
    /// gives 8; key 5 gives Config.top_n, or 0 when Config is null.
    /// </summary>
    public int GetLevelTopn(int level_key)
    {
        if (!RoundTopnInfo.ContainsKey(level_key))
        {
            if (PluginMM.best_team.model.Config == null)
            {
                return 0;
            }

            return PluginMM.best_team.model.Config.top_n;
        }

        return RoundTopnInfo[level_key];
    }

    private void ON_PKB2C_BEST_TEAM_TOPN_INFO(object obj)
    {
        var msg = (PackBestTeam.PKB2C_BEST_TEAM_TOPN_INFO)obj;

        // A null list keeps the previous entries, but the event below is still raised.
        if (msg.level_key_2_topn != null)
        {
            // Clearing first means levels missing from the new reply fall back to the config value
            // in GetLevelTopn.
            RoundTopnInfo.Clear();

            foreach (var item in msg.level_key_2_topn)
            {
                RoundTopnInfo[item.level_key] = item.topn;
            }

        }

        if (EventRoundTopnUpdate == null)
            return;

        EventRoundTopnUpdate();

    }

    //协议
    public void GetVSInfo(int level_key, int top_n)
    {
        var body = new PackBestTeam.C2PKB_BEST_TEAM_JS_GET_VS_LIST();
        body.level_key = level_key;

        // Passing the last known time lets the reply be tied to what this client already holds.
        body.updated_time = _info_update_time;

        // The field is set only for positive values, so zero or a negative top_n leaves it at the
        // message default.
        if (top_n > 0 )
        {
            body.top_n = top_n;
        }


        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_BEST_TEAM_JS_GET_VS_LIST, body);

    }
    private void ON_PKB2C_BEST_TEAM_JS_GET_VS_LIST(object obj)
    {
        PackBestTeam.PKB2C_BEST_TEAM_JS_GET_VS_LIST result = (PackBestTeam.PKB2C_BEST_TEAM_JS_GET_VS_LIST)obj;

        // Stored before merging so the next request carries this reply's time.
        _info_update_time = result.updated_time;

        // Entries are merged, not replaced. Entries absent from the reply stay in VSInfo; for
        // example, level 2/top_n 8 remains after a reply holding only level 2/top_n 4.
        foreach (var item in result.vs_lists)
        {
            UpdateVSInfo(item.level_key, item.top_n, item);
        }

        if (EventVSInfoUpdate == null) return;

        EventVSInfoUpdate();
    }
    private void UpdateVSInfo(int key, int top_n, PackBestTeam.best_team_round datas)
    {
        // The inner dictionary is created the first time a level_key appears, so the indexer below
        // does not throw.
        if (!VSInfo.ContainsKey(key))
        {
            VSInfo[key] = new Dictionary<int, PackBestTeam.best_team_round>();
        }

        VSInfo[key][top_n] = datas;
    }

    //协议
    public void GetTeamMemeberSchedule()
    {
        var body = new PackBestTeam.C2PKB_BEST_TEAM_JS_GET_VS_ASSIGN();
        body.unique_key = PluginMM.role.model.role.unique_key;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_BEST_TEAM_JS_GET_VS_ASSIGN, body);


    }
    private void ON_PKB2C_BEST_TEAM_JS_GET_VS_ASSIGN(object obj)
    {
        var result = (PackBestTeam.PKB2C_BEST_TEAM_JS_GET_VS_ASSIGN)obj;

        // Holds the reply's list object itself rather than a copy.
        MemberSchedule = result.assigns;

        if (EventMemberSchduleUpdate == null) return;
        EventMemberSchduleUpdate();

    }

    //协议
    public void AssignMembers(int round_id, List<string> member_unique_keys)
    {
        var body = new PackBestTeam.C2M_BEST_TEAM_ASSIGN_MEMBER();
        body.round_num = round_id;
        body.unique_keys = member_unique_keys;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BEST_TEAM_ASSIGN_MEMBER, body);

    }
    private void ON_M2C_BEST_TEAM_ASSIGN_MEMBER(object obj)
    {

    }

    //协议
    public void GetFightResult(int key)
    {
        var body = new PackBestTeam.C2PKB_BEST_TEAM_JS_GET_RESULT();
        body.key = key;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_BEST_TEAM_JS_GET_RESULT, body);


    }
    private void ON_PKB2C_BEST_TEAM_JS_GET_RESULT(object obj)
    {
        var back = (PackBestTeam.PKB2C_BEST_TEAM_JS_GET_RESULT)obj;

        // Reads back.vs_info.key, so a reply without vs_info would throw here before the event.
        OtherTeamFightResult[back.vs_info.key] = back;

        if (EventOtherResultUpdate == null) return;
        EventOtherResultUpdate();

    }
    public void ViewSceneFight(int key)
    {
        var body = new PackBestTeam.C2PKB_BEST_TEAM_JS_STAND_BY();
        body.key = key;
        body.unique_key = PluginMM.role.model.role.unique_key;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_BEST_TEAM_JS_STAND_BY, body);

    }
    private void ON_PKB2C_BEST_TEAM_JS_STAND_BY(object obj)
    {
        var back = (PackBestTeam.PKB2C_BEST_TEAM_JS_STAND_BY)obj;

        int key = back.key;

        // Passes the key from the reply, not the one sent in ViewSceneFight.
        control.OnViewFight(key);
        
    }
    private void ON_PKM2C_BEST_TEAM_JS_VS_INFO(object obj)
    {
        var data = (PackBestTeam.PKM2C_BEST_TEAM_JS_VS_INFO)obj;

        StartFightInfo = data;

        //控制弹框
        if (TimeUtils.GetServerTimeSec() - data.start_time < 5)
        {
            BT_juesai_vs_info_panel panel = new BT_juesai_vs_info_panel();
            panel.Show();
        }

        if (EventStartPKInfoUpdate == null) return;
        EventStartPKInfoUpdate();
    }

    private void ON_PKM2C_BEST_TEAM_JS_UPDATE(object obj)
    {
        var data = (PackBestTeam.PKM2C_BEST_TEAM_JS_UPDATE)obj;

        FightLifeInfo = data;

        if (EventFightLifeUpdate == null) return;

        EventFightLifeUpdate();
    }

    private void ON_PKM2C_BEST_TEAM_FINISH(object obj)
    {
        var data = (PackBestTeam.PKM2C_BEST_TEAM_FINISH)obj;

        SceneFightResult = data;

        // The controller is told before event subscribers, so the result view opens even with no
        // listeners.
        control.ShowSceneResult();

        if (EventFightSceneResultUpdate == null)
            return;

        EventFightSceneResultUpdate();

    }

    public void ReturnToPrepareScene()
    {
        var body = new PackBestTeam.C2PKB_BEST_TEAM_JS_GO_PRE();

        // The request has no fields. Its reply is expected through the PRE_INFO handler.
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_BEST_TEAM_JS_GO_PRE, body);

    }

    private void ON_PKM2C_BEST_TEAM_JS_PRE_INFO(object obj)
    {
        var data = (PackBestTeam.PKM2C_BEST_TEAM_JS_PRE_INFO)obj;

        PrepareInfo = data;

        if (EventPrepareInfoUpdate == null) return;

        EventPrepareInfoUpdate();



    }
    private void ON_B2C_BEST_TEAM_NOTICE_RESULT(object obj)
    {
        var data = (PackBestTeam.B2C_BEST_TEAM_NOTICE_RESULT)obj;

        // Notices outside scene_sort_id 1 are dropped entirely, so StopN is not updated for them
        // either.
        if (PluginMM.scene.model.scene_base.scene_sort_id != 1)
            return;

        BT_js_simple_result_panel panel = new BT_js_simple_result_panel();
        panel.top_n = data.top_n;
        panel.is_stop = data.is_stop;

        // StopN changes only on a stop notice. A non-stop notice still shows the panel but leaves
        // StopN unchanged.
        if (data.is_stop)
        {
            StopN = data.top_n;
        }

        panel.Show();


    }
}
