/*
 * Shows a sign-in reward panel whose layout follows m_model.info.award_state. Missing info or
 * state 2 leaves it empty. State 0 shows the original reward with a tip. Any other state shows the
 * reward in two slots, plus a claim button that unlocks once server time reaches award_begin_time.
 * Until then, a dynamic text callback shows a countdown and rebuilds the view when it runs out.
 * Clicks send operation 1, operation 2 after a yes/no confirmation, or a reward claim through the
 * model.
 */
using System.Text;
using entity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using mygui2;
using UnityEngine.Events;

public class DoubleSignPanel : MyPanel2
{
    GameObject m_beforeGo;
    GameObject m_afterGo;
    GameObject m_tipgo;
    DoubleSignModel m_model;
    /// <summary>
    /// Caches the three section roots once. updateview calls SetActive on them with no null checks,
    /// so these children must exist.
    /// </summary>
    protected override void OnInit()
    {
        m_beforeGo = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(283960), false, true);
        m_model = PluginMM.doublesign.model;
        m_afterGo = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(283984), false, true);

        m_tipgo = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222344), false, true);

    }

    protected override void OnShow()
    {
        updateview();
    }

    void updateview()
    {
        // Skipping work while hidden also stops the countdown callback's updateview call from
        // changing a closed panel.
        if (!Visible)
            return;

        // All sections are switched off first so each branch below turns on only what it needs. A
        // null info or state 2 therefore ends with nothing visible.
        m_tipgo.SetActive(false);
        m_afterGo.SetActive(false);
        m_beforeGo.SetActive(false);

        if (m_model.info == null || m_model.info.award_state == 2)
            return;

        if (m_model.info.award_state == 0)
        {
            m_beforeGo.SetActive(true);
            m_tipgo.SetActive(true);
            mygui_ext.SetText(mygui_ext.FindChild(m_tipgo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(216400), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284006)));

            //老奖品
            equip_ext.SetEquipBoxUI(mygui_ext.FindChild(m_beforeGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(227240), false, true), m_model.info.equip_id, m_model.info.equip_num, 0, 2, true, false, true, -1);
            return;
        }

        m_tipgo.SetActive(true);
        m_afterGo.SetActive(true);

        //新奖品
        equip_ext.SetEquipBoxUI(mygui_ext.FindChild(m_afterGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284040), false, true), m_model.info.equip_id, m_model.info.equip_num, 0, 2, true, false, true, -1);
        equip_ext.SetEquipBoxUI(mygui_ext.FindChild(m_afterGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284060), false, true), m_model.info.equip_id, m_model.info.equip_num, 0, 2, true, false, true, -1);

        int servertime = TimeUtils.GetServerTimeSec();
        // A missing begin time counts as 0, so any non-negative server time is treated as already
        // reached.
        int begintime = m_model.info.award_begin_time ?? 0;

        //领取按钮
        var btn = mygui_ext.FindChild(m_afterGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284080), false, true).GetComponent<Button>();
        // The button and the countdown node are opposites. With begintime 1000 and servertime 940,
        // the button is disabled and the countdown shows 60 seconds.
        btn.interactable = servertime >= begintime;

        GameObject go = mygui_ext.FindChild(m_afterGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(265434), false, true);
        go.SetActive(servertime < begintime);

        if (servertime >= begintime)
        {
            mygui_ext.SetText(mygui_ext.FindChild(m_tipgo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(216400), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284130)));
        }
        else
        {
            var text = mygui_ext.FindChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994), false, true).GetComponent<Text>();
            // The callback keeps computing remaining time from the model rather than a captured
            // value, so changes to info are picked up.
            mygui_ext.SetDynText(text, updateChargeActTime, null, 0.5f);
            mygui_ext.SetText(mygui_ext.FindChild(m_tipgo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(216400), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284096)));
        }
    }


    /// <summary>
    /// Returns the formatted remaining seconds. When none remain, it calls updateview, which
    /// switches to the claimable layout, and blanks the text.
    /// </summary>
    string updateChargeActTime(Text text, object data)
    {
        if (m_model.info == null)
        {
            return "";
        }

        int begintime = m_model.info.award_begin_time ?? 0;
        int servertime = TimeUtils.GetServerTimeSec();
        int less = begintime - servertime;
        if (less > 0)
        {
            return TimeUtils.Format_Time_By_Seconds(less);
        }
        else
        {
            updateview();
            return "";
        }
    }

    protected override void OnClick(string id)
    {
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273104))
        {
            PluginMM.doublesign.model.SendOperate(1);
            return;
        }
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284164))
        {
            // Indexes the table directly, so info must be non-null and equip_id must be a key.
            var eb = DB.EquipBaseMap[m_model.info.equip_id];
            string title = "";
            // The confirmation quotes double the count: equip_num 5 shows 10.
            string text = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284180), eb.title, m_model.info.equip_num*2);
            // Operation 2 is sent only on the yes answer. No callback is given for no.
            CommonMessagePanel.ShowYesNo(title, text, () => {
                PluginMM.doublesign.model.SendOperate(2);
            }, null, "", 0);
            return;
        }
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284080))
        {
            PluginMM.doublesign.model.SendGetReward();
            return;
        }
    }
}
