/*
 * Keeps the latest server data for the recharge (9) and consumption (10) tracks of a
 * continuous-day activity. OnAppInit registers three reply handlers. GetMain replaces a whole
 * track, while GetReward and GetTotalAward replace one entry inside the stored track. Each handler
 * then refreshes the activity menu's red flags and raises OnDataUpdate. The Send methods only
 * issue requests, and their results arrive through these handlers. Restart and day change drop
 * both tracks, and a day change also requests them again.
 */
using System;
using UnityEngine;
public class ChargeContinueModel : Model
{
    public const int CHARGE_TYPE = 9; //充值
    public const int CONSUME_TYPE = 10; //消费
    public ChargeContinueControl control;
    /// <summary>
    /// Null until a main reply for that sort id arrives, and cleared on restart and day change.
    /// </summary>
    PackLianXuVC.M2C_LIANXU_V_C_MAIN charge_data;
    PackLianXuVC.M2C_LIANXU_V_C_MAIN consume_data;


    /// <summary>
    /// Raised after each handled reply, once red flags are refreshed; handlers check for no
    /// subscribers before invoking.
    /// </summary>
    public event Action OnDataUpdate;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_LIANXU_V_C_MAIN, GetMain, typeof(PackLianXuVC.M2C_LIANXU_V_C_MAIN));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_LIANXU_V_C_DAY_AWARD, GetReward, typeof(PackLianXuVC.M2C_LIANXU_V_C_DAY_AWARD));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_LIANXU_V_C_TOTAL_AWARD, GetTotalAward, typeof(PackLianXuVC.M2C_LIANXU_V_C_TOTAL_AWARD));
    }

    public override void OnRestart()
    {
        charge_data = null;
        consume_data = null;
	}

	public override void OnDayChange() {

        // Cleared before re-requesting so IsOpen and HaveRewardCanGet report false until the new
        // replies arrive.
        charge_data = null;
        consume_data = null;
        SendGetInfo(CHARGE_TYPE);
        SendGetInfo(CONSUME_TYPE);
    }

    public PackLianXuVC.M2C_LIANXU_V_C_MAIN GetData(int soritd) {
        // Any id other than CHARGE_TYPE, such as 10 or 0, selects consume_data.
        if (soritd == CHARGE_TYPE) {
            return charge_data;
        } else {
            return consume_data;
        }
    }


    /// <summary>功能是否开启</summary>
    public bool IsOpen(int sorid) {
        PackLianXuVC.M2C_LIANXU_V_C_MAIN data = GetData(sorid);
        if (data == null) {
            return false;
        }
        int now = TimeUtils.GetServerTimeSec();
        // Both bounds are inclusive: with begin 100 and end 200, now = 200 still counts as open.
        bool time_open = (now >= data.begin_time && now <= data.end_time) ? true : false;
        if (time_open) {
            int role_level = PluginMM.role.model.role.level;
            // Level limits are inclusive too: min 30 and max 60 accept levels 30 through 60.
            if (role_level >= data.character_level_min && role_level <= data.character_level_max) {
                return true;
            }
            return false;
        } else {
            return false;
        }

    }

    /// <summary>有没有可领的</summary>
    public bool HaveRewardCanGet(int sorid) {
        PackLianXuVC.M2C_LIANXU_V_C_MAIN data = GetData(sorid);
        if (data == null) {
            return false;
        }
        bool have = false;
        // Status 1 marks a claimable entry; total awards are scanned before daily entries and the
        // first hit returns.
        for (int i = 0; i < data.awards.Count; i++) {
            have = data.awards[i].status == 1;
            if (have) {
                return true;
            }
        }
        for (int i = 0; i < data.data.Count; i++) {
            have = data.data[i].status == 1;
            if (have) {
                return true;
            }
        }
        return false;
    }

    /// <summary>更新红点</summary>
    void updateRedFlag() {
        do {
            // Panel type 56 is driven by the charge track and 57 by the consume track; a missing
            // menu is skipped.
            OpeActivityMenu opemenu = PluginMM.opeActivity.model.GetOpeInfo_bypaneltype(56);
            if (opemenu != null) {
                // Marked finished whenever the track is closed, including when no data has arrived
                // yet.
                opemenu.is_fetch_finished = !IsOpen(CHARGE_TYPE);
                opemenu.is_has_redflag = HaveRewardCanGet(CHARGE_TYPE);
                OpeActivityPanel.AddLeftFlags(opemenu.id, opemenu.is_has_redflag);
            }
        } while (false);
        do {
            OpeActivityMenu opemenu = PluginMM.opeActivity.model.GetOpeInfo_bypaneltype(57);
            if (opemenu != null) {
                opemenu.is_fetch_finished = !IsOpen(CONSUME_TYPE);
                opemenu.is_has_redflag = HaveRewardCanGet(CONSUME_TYPE);
                OpeActivityPanel.AddLeftFlags(opemenu.id, opemenu.is_has_redflag);
            }
        } while (false);
    }

    /// <summary>发送获取连续充值协议</summary>
    public void SendGetInfo(int soritd) {
        PackLianXuVC.C2M_LIANXU_V_C_MAIN pack = new PackLianXuVC.C2M_LIANXU_V_C_MAIN();
        pack.sort_id = soritd;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_LIANXU_V_C_MAIN, pack);
    }

    void GetMain(System.Object obj) {
        PackLianXuVC.M2C_LIANXU_V_C_MAIN pack = obj as PackLianXuVC.M2C_LIANXU_V_C_MAIN;
        // Replies with any sort id other than 9 are stored as consumption data.
        if (pack.sort_id == ChargeContinueModel.CHARGE_TYPE) {
            charge_data = pack;
        } else {
            consume_data = pack;
        }

        updateRedFlag();

        if (OnDataUpdate == null) {
            return;
        }
        OnDataUpdate();
    }

    /// <summary>发送获取当天奖励协议</summary>
    public void SendGetReward(int soritd, int condnum, int daynum) {
        PackLianXuVC.C2M_LIANXU_V_C_DAY_AWARD pack = new PackLianXuVC.C2M_LIANXU_V_C_DAY_AWARD();
        pack.sort_id = soritd;
        pack.cond_num = condnum;
        var data = GetData(soritd);
        // The day number is taken from the stored track rather than from the caller, so that track
        // must already be loaded.
        pack.day_num = data.day_num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_LIANXU_V_C_DAY_AWARD, pack);
    }

    void GetReward(System.Object obj) {
        var data = obj as PackLianXuVC.M2C_LIANXU_V_C_DAY_AWARD;
        var allData = GetData(data.sort_id);
        // The daily entry is matched by cond_num and replaced wholesale with the server's copy.
        int index = allData.data.FindIndex(x => x.cond_num == data.data.cond_num);
        allData.data[index] = data.data;
        updateRedFlag();

        if (OnDataUpdate == null) {
            return;
        }
        OnDataUpdate();
    }

    /// <summary>发送领取连续充值领取总览奖励协议 sortid:消费还是充值 num：天数</summary>
    public void SendGetTotalAward(int sortid, int num) {
        PackLianXuVC.C2M_LIANXU_V_C_TOTAL_AWARD pack = new PackLianXuVC.C2M_LIANXU_V_C_TOTAL_AWARD();
        pack.sort_id = sortid;
        pack.total_day_num = num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_LIANXU_V_C_TOTAL_AWARD, pack);
    }

    void GetTotalAward(System.Object obj) {
        var data = obj as PackLianXuVC.M2C_LIANXU_V_C_TOTAL_AWARD;
        var allData = GetData(data.sort_id);

        // The total-award entry is matched by total_day_num and replaced with the server's copy.
        int index = allData.awards.FindIndex(x => x.total_day_num == data.awards.total_day_num);
        allData.awards[index] = data.awards;
        updateRedFlag();
        if (OnDataUpdate == null) {
            return;
        }
        OnDataUpdate();
    }

}
