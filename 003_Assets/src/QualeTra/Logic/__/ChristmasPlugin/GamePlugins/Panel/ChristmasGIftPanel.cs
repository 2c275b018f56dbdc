/*
 * Shows a row of gift boxes for a timed event that runs in three server-time phases: putting gifts
 * in, waiting, then collecting them. Opening the panel requests gift info from the model, starts a
 * countdown text and redraws the boxes. The countdown callback is the only code that sets m_state,
 * and both the redraw and the click handling read it. The model's OnGiftUpdate event triggers a
 * redraw; it is subscribed in OnInit and removed in OnTerm.
 */
using System;
using System.Text;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class ChristmasGIftPanel : MyPanel2
{
    public const int Wait_sate = 2;
    public const int get_sate = 3;
    public const int Putin_sate = 1;

    GameObject m_timeoutGo; 

    GameObject m_giftlist;
    ChristmasModel m_model;

    /// <summary>
    /// Starts as Wait_sate until the countdown callback first sets a phase.
    /// </summary>
    int m_state = Wait_sate;

    protected override void OnInit()
    {
        m_giftlist = FindChild("m_giftlist");
        m_timeoutGo = FindChild("m_timeTxt");

        m_model = PluginMM.christmas.model;
        m_model.OnGiftUpdate += updateview;
    }

    protected override void OnTerm()
    {
        m_model.OnGiftUpdate -= updateview;
    }

    protected override void OnShow()
    {
        PluginMM.christmas.model.SendGiftInfo();
        mygui_ext.SetDynText(m_timeoutGo.GetComponent<Text>(), updateChargeActTime, null, 0.5f); 
        updateview();
    }

    void updateview()
    {
        // Updates that arrive while hidden are skipped; OnShow redraws when the panel opens.
        if (Visible == false)
        {
            return;
        }
        if (m_model.giftlist != null)
        {
            for (int i = 0; i < m_model.giftlist.Count; i++)
            {
                var data = m_model.giftlist[i];
                // Boxes are matched by position: list entry i goes to the child named m_gift(i+1).
                var go = mygui_ext.FindChild(m_giftlist, "m_gift"+(i+1));
                // Clearing first stops effects from piling up over repeated redraws.
                ClearEffect(go);
                if (havegift(data))
                {
                    // The effect marks the boxes that can be acted on: filled boxes while
                    // collecting, and empty boxes while putting in.
                    if (m_state == get_sate)
                    {
                        PlayEffect("equip_panel_st1", go, Vector2.zero);
                    }
                    mygui_ext.SetSprite(go, "qsrdb_" + (i + 1));
                }
                else
                {
                    if (m_state == Putin_sate)
                    {
                        PlayEffect("equip_panel_st1", go, Vector2.zero);
                    }
                    mygui_ext.SetSprite(go, "qsrdb_" + (i + 1) + "_b");
                }
                // The box data is stored on the object so that OnClick can read it back.
                mygui_ext.SetData(go, data);
            }
        }
    }

    bool havegift(PackChristmas.GiftExchangeBox info)
    {
        bool screen = false;
        if (m_state == Putin_sate || m_state == Wait_sate)
        {
            screen = info.open_date != "";
        }
        else if (m_state == get_sate)
        {
            // While collecting, a box that has already been awarded counts as empty. For any other
            // state the method returns false.
            screen = info.open_date != "" && info.award_date == "";
        }
        return screen;
    }

    string updateChargeActTime(UnityEngine.UI.Text text, object data)
    {
        int now = TimeUtils.GetServerTimeSec();
        int costTime = 0;
        string str = null;

        // Each window excludes its start and includes its end. For example, with gift_in_endtime
        // 1000 and now 940, this branch is taken and shows 60 seconds remaining.
        bool screen = now > m_model.gift_begin_time && now <= m_model.gift_in_endtime;
        if (screen)
        {
            costTime = m_model.gift_in_endtime - now;
            m_state = Putin_sate;
            str = Lang.GetString("qsrdb_txt7", TimeUtils.Format_Time_By_Seconds(costTime, true));
            return str;
        }

        screen = now > m_model.gift_in_endtime && now <= m_model.gift_out_begintime;
        if (screen)
        {
            costTime = m_model.gift_out_begintime - now;
            m_state = Wait_sate;
            str = Lang.GetString("qsrdb_txt8", TimeUtils.Format_Time_By_Seconds(costTime, true));
            return str;
        }

        screen = now > m_model.gift_out_begintime && now <= m_model.gift_end_time;
        if (screen)
        {
            costTime = m_model.gift_end_time - now;
            m_state = get_sate;
            str = Lang.GetString("qsrdb_txt9", TimeUtils.Format_Time_By_Seconds(costTime, true));
            return str;
        }

        // Outside every window the text is empty and m_state keeps its last value.
        str = "";
        return str;
    }


    protected override void OnClick(string id)
    {
        if (id.StartsWith("m_gift"))
        {
            var info = mygui_ext.GetData(_cur_sender) as PackChristmas.GiftExchangeBox;

            int now = TimeUtils.GetServerTimeSec();

            if (m_state == Putin_sate)
            {
                // While putting in, a filled box only shows a tip. An empty box opens the gift
                // panel for that box_id.
                if (havegift(info))
                {
                    BaseMM.notice.ShowTip(Lang.GetString("qsrdb_txt5"));
                    return;
                }
                PluginMM.packageControl.ShowGiftpanel(info.box_id);
                return;
            }

            if (m_state == Wait_sate)
            {
                BaseMM.notice.ShowTip(Lang.GetString("qsrdb_txt3"));
                return;
            }

            if (m_state == get_sate)
            {
                if (havegift(info))
                {
                    // Asks the model to collect an unclaimed gift. Empty or already-awarded boxes
                    // show a tip instead.
                    PluginMM.christmas.model.SendGetGift(info.box_id);
                    return;
                }
                BaseMM.notice.ShowTip(Lang.GetString("qsrdb_txt6"));
                return;
            }
        }
    }

}
