/*
 * Runs the main luck goddess activity panel. OnShow asks the model for fresh info and then calls
 * updateview. updateview stops early, and leaves the widgets as they were, unless the activity
 * item (sort ids 2, 49) exists, roundid is nonzero and that round has a config. Past those checks
 * it binds the countdown, the exp bar, the exclusive equip box and the draw-button costs. The
 * costs depend on how many of item 21010490 the player holds. OnClick turns button ids into single
 * or tenfold draws, the reward panel or the help text.
 */
using UnityEngine;
using mygui2;
using UnityEngine.UI;
using entity;

public class LuckgoddessLogic : mygui2.UILogic
{
    /// <summary>
    /// Activity entry cached by updateview; updateGameTime reads its end time.
    /// </summary>
    OpeActivityItem m_opeiteminfo;
    Text m_countdownText;
    LuckGoddessConf m_config;
    GameObject m_BtnoneGo;
    GameObject m_BtntenGo;
    protected override void OnInit()
    {
        m_countdownText = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(248722)).GetComponent<Text>();
        m_BtntenGo = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391814));
        m_BtnoneGo = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391764));
    }

    protected override void OnShow()
    {
        PluginMM.luckGoddess.model.SendGetInfo();
        updateview();
    }
    /// <summary>
    /// Remaining time is the activity end second minus the server second. For example, an end of
    /// 1000 and a server time of 940 gives 60 seconds, which is then formatted.
    /// </summary>
    string updateGameTime(UnityEngine.UI.Text text, object data)
    {
        var timeSec = m_opeiteminfo.c__etime_sec - TimeUtils.GetServerTimeSec();
        return TimeUtils.Format_Time_By_Seconds(timeSec, true);
    }
    void updateview()
    {
        if (Visible)
        {
            LuckgoddessModel model = PluginMM.luckGoddess.model;
            m_opeiteminfo = PluginMM.ope_act_comm.GetOpeActItemBySortId(2, 49, null);
            if (m_opeiteminfo == null)
            {
                Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391156));
                return;
            }
            if (model.roundid == 0)
            {
                return;
            }
            m_config = PluginMM.luckGoddess.model.getRoundInfo(m_opeiteminfo, model.roundid);
            if (m_config == null)
            {
                Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391194));
                return;
            }
            // Registers updateGameTime as the handler that supplies the countdown text, instead of
            // setting the text once.
            m_countdownText.SetDynText(new GetDynTextHandler(updateGameTime), null, 0.5f);
            GameObject ditem;
            ditem = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286706));
            // Both values are cast to float so the ratio is not cut to 0 by integer division. For
            // example, 30 / 120 gives 0.25.
            mygui_ext.FindChild(ditem, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(242424)).GetComponent<UnityEngine.UI.ClipSlider>().Value = (float)model.cur_exp / (float)m_config.exp;
            // Label shows current exp and the round's required exp, joined by a looked-up
            // separator string.
            mygui_ext.FindChild(ditem, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286722)).SetText(model.cur_exp+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(200122) + m_config.exp);

            GameObject contentGo = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(392142));
            var equipbox = mygui_ext.FindChild(contentGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96024));
            // The exclusive reward box is shown only when the round config names an equip id.
            if (m_config.zhuanshu_equip_id != 0)
            {
                contentGo.SetActive(true);
                equip_ext.SetEquipBoxUI(equipbox, m_config.zhuanshu_equip_id, m_config.zhuanshu_equip_num, 0, 2, true);
            }
            else
            {
                contentGo.SetActive(false);
            }

            // Fixed item id. Its package count chooses the sprite and label on both draw buttons.
            var equipId = 21010490;
            var packnum = PluginMM.packageControl.model.GetEquipNumberByID(equipId);
            var price = PluginMM.equipControl.model.GetEquipPrice(equipId);
            // Single draw: with none owned, the button shows the price; with any owned, it shows
            // the other sprite and a fixed label.
            if (packnum == 0)
            {
                mygui_ext.SetSprite(mygui_ext.FindChild(m_BtnoneGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378)), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391922));
                mygui_ext.FindChild(m_BtnoneGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556)).SetText(price.ToString());
            }
            else
            {
                mygui_ext.SetSprite(mygui_ext.FindChild(m_BtnoneGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378)), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391956));
                mygui_ext.FindChild(m_BtnoneGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556)).SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230366));
            }
            // Ten draws: owning at least 10 shows the owned-item look. Otherwise it shows price
            // times 10, for example 20 becomes 200.
            if (packnum >= 10)
            {
                mygui_ext.SetSprite(mygui_ext.FindChild(m_BtntenGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378)), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391956));
                mygui_ext.FindChild(m_BtntenGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556)).SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(392012));
            }
            else
            {
                mygui_ext.SetSprite(mygui_ext.FindChild(m_BtntenGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378)), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391922));
                mygui_ext.FindChild(m_BtntenGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556)).SetText((price * 10).ToString());
            }

            // roundid 0 has already returned above, so the first test holds only for a negative
            // roundid. In practice the visible group depends on whether the round has an exclusive
            // equip.
            var Active = model.roundid < 1 || m_config.zhuanshu_equip_id != 0;
            if (Active)
            {
                mygui_ext.SetChildsActive(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(392020)), true);
                FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222344)).SetActive(true);
                FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(392020)).SetActive(true);
                FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(392044)).SetActive(false);
            }
            else
            {
                mygui_ext.SetChildsActive(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(392020)), false);
                FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(392044)).SetActive(true);
                FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222344)).SetActive(false);
            }
            // This child is hidden only on round 1 and shown on every other round that gets this
            // far.
            FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(392164)).SetActive((model.roundid == 1 )?false :true);
        }
    }
    protected override void OnClick( string id )
	{
        // Button ids map to a 1-draw request, a 10-draw request, the reward panel, or the help
        // text.
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266074))
        {
            PluginMM.luckGoddess.model.SendLuck(1);
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266092))
        {
            PluginMM.luckGoddess.model.SendLuck(10);
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266110))
		{
			PluginMM.luckGoddess.showRewardpanel();
		}
		else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232954))
		{
			CommonHelpPanel.ShowHelp(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(392210)));
		}
}
}
