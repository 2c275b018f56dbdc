/*
 * Keeps the client's clock and anti-addiction state for a game session. At app init it registers
 * packet handlers. The server time reply syncs the clock and reports a cheat if the speed check
 * fails. The same reply passes player data, event settings, the anti-addiction switch and the
 * fight formula flag on to events or static settings. When the switch is on, the first scene entry
 * reads online time from the SDK tool, sets a status tier, income rate and timed tip, and sends
 * the online seconds to the server.
 */
using UnityEngine;
using System.Collections;
using PackCommon;

class TimerModel : Model
{
    public TimerControl control;

    public int get_time_count = 0;
    //是否防沉迷验证
    public bool fang_chengmi_flag = false;
    //防沉迷状态
    public int online_status = 0;
    //在线时间秒
    public int online_seconds = 0;
    //上次沉迷瘾提示时间秒
    public int last_tip_time = 0;
    //收益率,1标准,0.5防沉迷
    public float income_rate = 1;
    /// <summary>
    /// Seconds in one hour; every tier bound and tip interval in updateIndugleTime is a multiple of
    /// it.
    /// </summary>
    public int hour_sec = 3600;

    /// <summary>
    /// Raised with sex, roleid and lv from the time reply, each 0 when its key is absent.
    /// </summary>
    public System.Action<int, int, int> PlayerActionEvent;
    /// <summary>
    /// Raised with the NationalDay and Sid values, each 0 when absent.
    /// </summary>
    public System.Action<int, int> FakePlayerSettingEvent;

    /// <summary>
    /// Fired only when fang_chengmi_flag or online_status actually changes.
    /// </summary>
    public event System.Action ONAntiAddictionUpdate;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GET_SERVER_TIME, RecvServerTime);
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHARACTERS_FAN_WAIGUA, RecvClientCheat);
        // This handler takes a typed packet object rather than a Hashtable.
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_SYS_CONFIG_ANTI_ADDICTION, RecvAntiStatus, typeof(B2C_SYS_CONFIG_ANTI_ADDICTION));
    }

    public override void OnPostFirstEnterScene()
    {
        // The flag is only set by RecvServerTime, so without that reply no anti-addiction check or
        // report runs here.
        if (!fang_chengmi_flag)
            return;
        updateIndugleTime();

        SendAntiStatus();
    }

    public override void OnRestart()
    {
        // get_time_count is not reset here.
        fang_chengmi_flag = false;
        online_status = 0;
        online_seconds = 0;
        income_rate = 1;
        last_tip_time = 0;
    }
    
    public void SendGetServerTime()
    {
        var client_time_ms = TimeUtils.GetClientTimeMs();
        PluginApp.network.SendPacket(OpCodes_C2S.C2B_GET_SERVER_TIME, "ms", client_time_ms);
    }

    private void RecvServerTime(bool ok, System.Collections.Hashtable ht)
    {
       if(ok == false)
            return;

        get_time_count++;

        // These three keys are unboxed without checks, so the reply must carry all of them.
        long sent_client_time = (long)ht["ms"];
        long b_server_time = (long)ht["Id"];
        int time_arg = (int)ht["TimeArg"];

        int sex = 0;
        if (ht.ContainsKey("sex"))
            sex = (int)ht["sex"];
        int roleid = 0;
        if (ht.ContainsKey("roleid"))
            roleid = (int)ht["roleid"];
        int lv = 0;
        if (ht.ContainsKey("lv"))
            lv = (int)ht["lv"];
        if (PlayerActionEvent != null)
            PlayerActionEvent(sex, roleid, lv);

        int nAct = 0;
        if(ht.ContainsKey("NationalDay"))
            nAct = (int) ht["NationalDay"];
        int sid = 0;
        if (ht.ContainsKey("Sid"))
            sid = (int)ht["Sid"];
        if(FakePlayerSettingEvent != null)
            FakePlayerSettingEvent(nAct, sid);

        if (ht.ContainsKey("AntiindulgedEditionNew"))
        {
            bool new_flag = (bool)ht["AntiindulgedEditionNew"];
            // Listeners hear only real changes of the switch.
            if (new_flag != fang_chengmi_flag)
            {
                Log.LogInfo("[FCIMN]fang chengmi flag:{0}", new_flag);
                fang_chengmi_flag = new_flag;
                if (ONAntiAddictionUpdate != null)
                    ONAntiAddictionUpdate();
            }
            fang_chengmi_flag = new_flag;
        }

        if(ht.ContainsKey("FormulaOpen"))
        {
            // FormulaOpen equal to 1 selects the old formula; any other value or a missing key
            // turns UseNewFCFormul on.
            if ((int)ht["FormulaOpen"] == 1)
            {
                FightUtils.UseNewFCFormul = false;
            }
            else
            {
                FightUtils.UseNewFCFormul = true;
            }
        }
        else
        {
            FightUtils.UseNewFCFormul = true;
        }        

        // The offset is stored before the speed check, which uses the same two times.
        TimeUtils.SetServerTime(sent_client_time, b_server_time, time_arg);

        if (!TimeUtils.CheckTimeSpeed(sent_client_time, b_server_time))
        {
            // Type 1 marks a failed speed check.
            SendClientCheat(1);
        }
    }

    public void SendClientCheat(int type)
    {
        PluginApp.network.SendPacket(OpCodes_C2S.C2B_CHARACTERS_FAN_WAIGUA, "type", type);
    }
    private void RecvClientCheat(bool ok, System.Collections.Hashtable ht)
    {
        if (!ok)
            return;
        int type = HashtableUtils.GetInt(ht, "type");
        int code = HashtableUtils.GetInt(ht, "errorcode");
        // The error code is turned into message text before the punishment is shown.
        string msg = PluginMM.serverMsgControl.model.GetErrorMsg(code, null);

        PluginApp.ShowPunish(type, msg);
    }

    public void updateIndugleTime()
    {
        Log.LogInfo("[FCIMN]update indulge time");
        online_seconds = PluginMM.sdktool.GetIndulgeTime();
        // With no online time the status falls back to 0, which notifies listeners if it was
        // higher.
        int status = 0;
        income_rate = 1;

        if (online_seconds > 0)
        {
            var time_diff = online_seconds - last_tip_time;
            Log.LogInfo("[FCIMN]time_diff:{0}, hour_sec:{1}, online_seconds:{2}", time_diff, hour_sec, online_seconds);

            int tip_interval;
            // Example: 16200 s online falls under 5 hours, giving status 3, half income and a 1800
            // s tip interval.
            if (online_seconds < 3 * hour_sec)
            {
                status = 1;
                income_rate = 1;
                tip_interval = hour_sec;
            }
            else if (online_seconds < 4 * hour_sec)
            {
                status = 2;
                income_rate = 0.5f;
                tip_interval = hour_sec;
            }
            else if (online_seconds < 5 * hour_sec)
            {
                status = 3;
                income_rate = 0.5f;
                tip_interval = hour_sec / 2;
            }
            else
            {
                status = 4;
                income_rate = 0f;
                tip_interval = hour_sec / 4;
            }

            // Example: last tip at 14400 and 16200 now gives a diff of 1800, which meets the
            // interval, so the Fcm_03 text shows.
            if (time_diff >= tip_interval)
            {
                Log.LogInfo("[FCIMN]show tip");
                CommonMessagePanel.ShowOk("", Lang.GetString("Fcm_0" + status));

                // Later intervals count from this tip.
                last_tip_time = online_seconds;
            }
        }

        if (status == online_status)
            return;
        online_status = status;
        Log.LogInfo("[FCIMN]online status:{0}", status);
        if (ONAntiAddictionUpdate != null)
            ONAntiAddictionUpdate();
    }

    public void SendAntiStatus()
    {
        C2B_SYS_CONFIG_ANTI_ADDICTION packet = new C2B_SYS_CONFIG_ANTI_ADDICTION();
        // The SDK time is read again rather than reusing online_seconds.
        packet.online_seconds = PluginMM.sdktool.GetIndulgeTime();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_SYS_CONFIG_ANTI_ADDICTION, packet);
    }

    //接服务器推送的定时更新消息
    public void RecvAntiStatus(object obj)
    {
        B2C_SYS_CONFIG_ANTI_ADDICTION packet = obj as B2C_SYS_CONFIG_ANTI_ADDICTION;
    }
}
