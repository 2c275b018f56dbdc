/*
 * Drives the voucher-back panel. On init it subscribes to the model's data-update event, and on
 * show it requests fresh data and redraws at once. Each redraw fills in the reward amount, the
 * claim button state, the activity date range and a live countdown from the model's data. A click
 * on the claim button compares server time with the activity end before asking the model for the
 * reward.
 */
using System;
using UnityEngine;
using System.Runtime.CompilerServices;
using UnityEngine.UI;

public class VoucherBackLogic : mygui2.UILogic
{
    VoucherBackModel m_model;
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        m_model = PluginMM.voucherback.model;
        m_model.OnDataUpdate += updateview;
    }

    protected override void OnTerm()
    {
        m_model.OnDataUpdate -= updateview;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        PluginMM.voucherback.model.SendReq();
        updateview();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string Format_DateTime_ServerSec(Int32 server_time_sec)
    {
        // Widens to Int64 before multiplying, so large second counts cannot overflow Int32 when
        // converted to milliseconds.
        Int64 server_time_ms = (Int64)server_time_sec * 1000;

        DateTime time = TimeUtils.GetServerTimeAsDateTime_AtMs(server_time_ms);

        string str = String.Format("({0:M月d日})", time);

        return str;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void updateview()
    {
        // Skips redraws while hidden; OnShow redraws once the panel is visible.
        bool ishaveget = Visible;

        if (!ishaveget)
            return;

        FindChild("img20_1").SetActive(true);

        // updateChargeActTime is passed as the text's dynamic source, so the countdown comes from
        // that callback rather than being set once here.
        mygui_ext.SetDynText(FindChild("txt8_1").GetComponent<Text>(), updateChargeActTime, null, 0.5f);

        FindChild("Text_get").GetComponent<ArtText>().text = m_model.data.gold_num.ToString();
        // The claim button is enabled only when award_status equals 1.
        FindChild("Btn_receive").GetComponent<Button>().interactable = (m_model.data.award_status == 1);
        GameObject timeObj = FindChild("Text_time");
        mygui_ext.SetText(timeObj, Lang.GetString("charge_act_time", Format_DateTime_ServerSec(m_model.data.act_begin_time), Format_DateTime_ServerSec(m_model.data.act_end_time)));
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    string updateChargeActTime(Text text, object data)
    {

        string ret_formattime;

        int serverTimeSec = TimeUtils.GetServerTimeSec();

        int remainSec = 0;

        // Once the end time is reached, the countdown image is hidden and an empty string is
        // returned. Otherwise, for example, end 1000 and now 940 give 60 seconds remaining.
        if (serverTimeSec >= m_model.data.act_end_time)
        {
            FindChild("img20_1").SetActive(false);

            ret_formattime = ("");
        }
        else
        {
            remainSec = m_model.data.act_end_time - serverTimeSec;

            ret_formattime = TimeUtils.Format_Time_By_Seconds(remainSec, true);
        }

        return ret_formattime;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        if (id == "Btn_receive")
        {
            int serverTimeSec = TimeUtils.GetServerTimeSec();
            bool is_act_over = (serverTimeSec >= m_model.data.act_end_time);

            // Before act_end_time a click only shows a tip with the remaining time; the reward
            // request is sent only after that time has passed.
            if (!is_act_over)
            {
                int remainSec = m_model.data.act_end_time - serverTimeSec;
                BaseMM.notice.ShowTip(Lang.GetString("charge_act_not_in_time", TimeUtils.Format_Time_By_Seconds(remainSec)));
                return;
            }

            PluginMM.voucherback.model.SendGetReward();

            return;
        }
    }
}
