/*
 * Keeps the client-side state of a shooting activity in three variants: a single target list,
 * per-type common target lists, and a ball target list. Each variant follows the same round trip.
 * A Send method builds a request and sends it over PluginApp.network. The matching Recv handler,
 * registered in OnAppInit, stores the server's targets and raises an event. It then recomputes an
 * activity menu's red flag from how many of the required equipment item the package holds. Package
 * updates re-run two of those flag checks, so flags follow both server data and inventory changes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PackShootActivity;

public class ShootModel : Model
{
    //state
    public ShootControl control;
    public List<target> targetlist;
    public int equip_id;
    public bool is_use_gold;
    public List<penalty_target> ballTargetList;
    /// <summary>
    /// Carries the hit target's id, its num value and whether it was hit.
    /// </summary>
    public event Action<int, int, bool> OnBallShootResp;
    public int ball_equip_id;
    /// <summary>
    /// Target lists keyed by activity type; written whole by RecvCommonInfo and replaced again
    /// after each common shot.
    /// </summary>
    public Dictionary<int, List<target>> commonTargetDic = new Dictionary<int, List<target>>();
    /// <summary>
    /// Ticket equipment per activity type; set only by RecvCommonInfo, so common shot results keep
    /// the last ticket id received.
    /// </summary>
    public Dictionary<int, CommonShootEquipInfo> commonTargetEquipInfoDic = new Dictionary<int, CommonShootEquipInfo>();
    public static int common_shoot_tangguo = 1;
    public static int common_shoot_DABA = 2;
    public static int common_shoot_snow = 3;
    public static int common_shoot_food = 4;
    /// <summary>
    /// Chooses which menu updateRedflag marks; stays at the DABA value until an info message with
    /// an act_type arrives.
    /// </summary>
    int old_shoottype = common_shoot_DABA;
    public event Action<target,bool> OnCommonShootResp;
    public event Action<target, bool> OnFightResp;
    public event System.Action OnDataUpdate;
    public event System.Action OnScoreUpdate;
    public int myscore;
    public long endtime;

    /// <summary>
    /// Hooks the activity's server opcodes to their handlers. Package changes re-check the plain
    /// and ball flags, but not the common-type flags.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHOOT_ACTIVITY_INFO,RecvInfo,typeof(M2C_SHOOT_ACTIVITY_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_SHOOT_ACTIVITY_SCORE, RecvRankInfo, typeof(B2C_SHOOT_ACTIVITY_SCORE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHOOT_ACTIVITY_SHOOT, RecvShootRes, typeof(M2C_SHOOT_ACTIVITY_SHOOT));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHOOT_ACTIVITY_COMMON_SHOOT_INFO, RecvCommonInfo, typeof(M2C_SHOOT_ACTIVITY_COMMON_SHOOT_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHOOT_ACTIVITY_COMMON_SHOOT, RecvCommonShootRes, typeof(M2C_SHOOT_ACTIVITY_COMMON_SHOOT));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHOOT_ACTIVITY_BALL_SHOOT, RecvBallShoot, typeof(M2C_SHOOT_ACTIVITY_BALL_SHOOT));     
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHOOT_ACTIVITY_BALL_INFO, RecvBallInfo, typeof(M2C_SHOOT_ACTIVITY_BALL_INFO));      
        PluginMM.packageControl.model.OnPackageUpdate += updateRedflag;
        PluginMM.packageControl.model.OnPackageUpdate += updateBallRedflag;
    }

    /// <summary>
    /// Clears the plain target list and both per-type dictionaries, so updateRedflag and
    /// updateCommonRedflag return early until new info arrives. ballTargetList and equip_id are
    /// kept.
    /// </summary>
    public override void OnRestart()
    {
        targetlist = null;
        commonTargetDic.Clear();
        commonTargetEquipInfoDic.Clear();
    }

    /// <summary>
    /// Returns with no change until both a target list and a non-zero equip_id are known. The flag
    /// is on when the package holds at least one of equip_id.
    /// </summary>
    public void updateRedflag()
    {
        if (targetlist == null || equip_id == 0)
            return;
        // The snow variant marks a different menu and returns, so it never touches the default
        // menu below.
        if(old_shoottype== common_shoot_snow)
        {
            OpeActivityMenu actinfo = PluginMM.opeActivity.model.GetOpeInfo_bypaneltype(45);
            if(actinfo!=null)
            {
                int number = PluginMM.packageControl.model.GetEquipNumberByID(this.equip_id, false);
                actinfo.is_has_redflag = number > 0;
                OpeActivityPanel.AddLeftFlags(actinfo.id, actinfo.is_has_redflag);
            }
            return;
        }
        OpeActivityMenu info = PluginMM.opeActivity.model.GetOpeInfo_bypaneltype(32);
        bool istrue = info == null;
        if (!istrue)
        {
            int number = PluginMM.packageControl.model.GetEquipNumberByID(this.equip_id, false);
            info.is_has_redflag = number > 0;
            OpeActivityPanel.AddLeftFlags(info.id, info.is_has_redflag);
        }    
    }
    public void updateBallRedflag()
    {
        if (ballTargetList == null)
            return;
        OpeActivityMenu info = PluginMM.opeActivity.model.GetOpeInfo_bypaneltype(42);
        if (info == null)
            return;
        int number = PluginMM.packageControl.model.GetEquipNumberByID(ball_equip_id, false);
        info.is_has_redflag = number > 0;
        OpeActivityPanel.AddLeftFlags(info.id, info.is_has_redflag);
    }
	/// <summary>
	/// Only the tangguo and food types map to a menu; any other type leaves info null and returns.
	/// Tangguo shares its menu with updateBallRedflag, so whichever runs last sets that flag.
	/// </summary>
	public void updateCommonRedflag(int act_type)
	{
        List<target> templist = GetTargetList(act_type);
        // If no ticket is known for the type this is 0, and the flag then depends on the package
        // count reported for id 0.
        int id = GetTargeTieckId(act_type);
        bool istrue = templist == null;
        if (istrue) return;
        OpeActivityMenu info = null;
        istrue = act_type == common_shoot_tangguo;
        if (istrue)
        {
            info = PluginMM.opeActivity.model.GetOpeInfo_bypaneltype(42);
        }
        istrue = act_type == common_shoot_food;
        if(istrue)
        {
            info = PluginMM.opeActivity.model.GetOpeInfo_bypaneltype(52);//丢粮
        }
        istrue = info == null;
        if (istrue) return;
        int number2 = PluginMM.packageControl.model.GetEquipNumberByID(id, false);
        info.is_has_redflag = number2 > 0;
        OpeActivityPanel.AddLeftFlags(info.id, info.is_has_redflag);       
	}
    /// <summary>
    /// A non-null act_type marks the data as the snow variant; a null one falls back to DABA.
    /// </summary>
    void updatedate(M2C_SHOOT_ACTIVITY_INFO data)
    {
        targetlist = data.targets;
        equip_id = data.equip_id;
        is_use_gold = data.is_use_gold;
        old_shoottype = (data.act_type != null) ? common_shoot_snow : common_shoot_DABA;
    }
    public void SendReq()
    {
        C2M_SHOOT_ACTIVITY_INFO data = new C2M_SHOOT_ACTIVITY_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHOOT_ACTIVITY_INFO, data);
    }
    /// <summary>
    /// The flag is refreshed before OnDataUpdate fires, so listeners see the updated menu state.
    /// </summary>
    void RecvInfo(object obj)
    {
        M2C_SHOOT_ACTIVITY_INFO data = obj as M2C_SHOOT_ACTIVITY_INFO;
        updatedate(data);
        updateRedflag();

        if (this.OnDataUpdate != null)
            OnDataUpdate();
    }
    public void SendGetRankReq()
    {
        C2B_SHOOT_ACTIVITY_SCORE data = new C2B_SHOOT_ACTIVITY_SCORE();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_SHOOT_ACTIVITY_SCORE, data);
    }
    void RecvRankInfo(object obj)
    {
        B2C_SHOOT_ACTIVITY_SCORE data = obj as B2C_SHOOT_ACTIVITY_SCORE;
        myscore = data.score;
        if (OnScoreUpdate != null)
            OnScoreUpdate();
    }

    public void SendShoot(int id, int bullet_type, int dis)
    {

        C2M_SHOOT_ACTIVITY_SHOOT data = new C2M_SHOOT_ACTIVITY_SHOOT();
        data.id = id;
        data.bullet_type = bullet_type;
        data.distance = dis;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHOOT_ACTIVITY_SHOOT, data);
    }
    /// <summary>
    /// Looks up the target in the current list before next_shoot replaces it. The event therefore
    /// receives the object from the list in use when the shot was sent.
    /// </summary>
    void RecvShootRes(object obj)
    {
        var data = obj as M2C_SHOOT_ACTIVITY_SHOOT;

        var target = targetlist.Find(x => x.id == data.id);
        if (target == null)
        {
            Log.LogError("没找到ID为{0}的靶子", data.id);
        }
        else
        {
            // The reply carries a full info message, so equip_id, is_use_gold and the variant are
            // all refreshed too.
            updatedate(data.next_shoot);
            if (OnFightResp != null)
                OnFightResp(target, data.is_hit);
        }
    }
    public List<target> GetTargetList(int acttype)
    {
        if (commonTargetDic == null)
            return null;
        if (commonTargetDic.ContainsKey(acttype))
        {
            return commonTargetDic[acttype];
        }
        return null;
    }
    /// <summary>
    /// Returns 0 for any type whose info has not arrived.
    /// </summary>
    public int GetTargeTieckId(int acttype)
    {
        int id = 0;
        if (commonTargetEquipInfoDic == null)
            return id;
        if (commonTargetEquipInfoDic.ContainsKey(acttype))
        {
            id = commonTargetEquipInfoDic[acttype].tieckt_equipid;
        }
        else
        {
            id = 0;
        }
        return id;
    }
    public void SendCommonReq(int acttype)
    {
        var tempdata = new C2M_SHOOT_ACTIVITY_COMMON_SHOOT_INFO();
        tempdata.act_type = acttype;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHOOT_ACTIVITY_COMMON_SHOOT_INFO, tempdata);
    }
    void RecvCommonInfo(object obj)
    {
        M2C_SHOOT_ACTIVITY_COMMON_SHOOT_INFO data = obj as M2C_SHOOT_ACTIVITY_COMMON_SHOOT_INFO;
        // The indexer adds or overwrites, so a repeated info message for the same type simply
        // replaces the earlier data.
        commonTargetDic[data.act_type] = data.targets;
        this.commonTargetEquipInfoDic[data.act_type] = new CommonShootEquipInfo()
        {
            tieckt_equipid = data.ticket_eid
        };
        updateCommonRedflag(data.act_type);
        if(this.OnDataUpdate!=null)
            OnDataUpdate();
    }
    public void SendCommonShoot(int acttype, int item_code, int bullet_type, int dis)
    {
        var tempdata = new C2M_SHOOT_ACTIVITY_COMMON_SHOOT();
        tempdata.act_type = acttype;
        tempdata.id = item_code;
        tempdata.bullet_type = bullet_type;
        // The distance goes in the request's param field, unlike the other shot requests, which
        // carry it as distance.
        tempdata.param = dis;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHOOT_ACTIVITY_COMMON_SHOOT, tempdata);
    }
    /// <summary>
    /// Replies for a type with no stored list, or for an id not in that list, are logged and
    /// dropped without raising the event or changing stored data.
    /// </summary>
    void RecvCommonShootRes(object obj)
    {
        var data = obj as M2C_SHOOT_ACTIVITY_COMMON_SHOOT;
        var list = GetTargetList(data.act_type);
        if (list == null)
        {
            Log.LogInfo("M2C_SHOOT_ACTIVITY_COMMON_SHOOT");
            return;
        }
        var target = list.Find(x => x.id == data.id);
        if (target == null)
        {
            Log.LogInfo("没找到ID为{0}的靶子", data.id);
            return;
        }
        // The new list is stored before listeners run, so handlers of OnCommonShootResp already
        // read the post-shot targets.
        commonTargetDic[data.act_type] = data.next_shoot.targets;
        if (OnCommonShootResp != null)
            OnCommonShootResp(target, data.is_hit);
        updateCommonRedflag(data.act_type);
    }


    public void SendBallReq()
    {
        C2M_SHOOT_ACTIVITY_BALL_INFO data = new C2M_SHOOT_ACTIVITY_BALL_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHOOT_ACTIVITY_BALL_INFO, data);
    }
    void RecvBallInfo(object obj)
    {
        M2C_SHOOT_ACTIVITY_BALL_INFO data = obj as M2C_SHOOT_ACTIVITY_BALL_INFO;
        endtime = data.end_time;
        ballTargetList = data.targets;
        // Here the event fires before the flag refresh, the reverse of RecvInfo's order.
        if (this.OnDataUpdate != null)
            OnDataUpdate();
        updateBallRedflag();    
    }
    public void SendBallShoot(int id,int type, int dis)
    {
        C2M_SHOOT_ACTIVITY_BALL_SHOOT data = new C2M_SHOOT_ACTIVITY_BALL_SHOOT();
        data.id = id;
        // The request carries the bullet kind in its boots_type field.
        data.boots_type = type;      
        data.distance = dis;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHOOT_ACTIVITY_BALL_SHOOT, data);
    }
    void RecvBallShoot(object obj)
    {
        var data = obj as M2C_SHOOT_ACTIVITY_BALL_SHOOT;
        // The hit target is taken from the list held before the shot. Its id and num are passed
        // out before ballTargetList is replaced with next_shoot.
        var target = ballTargetList.Find(x => x.id == data.id);
        if (target == null)
        {
            Log.LogError("没找到ID为{0}的靶子", data.id);
            return;
        }
        ballTargetList = data.next_shoot.targets;
        if (OnBallShootResp != null)
            OnBallShootResp(target.id, target.num, data.is_hit);
        updateBallRedflag();
    }

}
