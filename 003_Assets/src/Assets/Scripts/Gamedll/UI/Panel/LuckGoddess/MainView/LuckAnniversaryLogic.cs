/*
 * Drives the extra-round lucky-draw view: it shows a countdown, an experience bar, two reward
 * slots and the 1-draw and 10-draw buttons, and it sends draw requests when those buttons are
 * clicked. OnShow subscribes updateview to three model events, asks for fresh extra info, then
 * redraws once straight away. OnHide removes the same three handlers. updateview stores the
 * activity item and round config in fields, and the countdown callback reads the activity item
 * from its field on every tick, so the countdown is only registered once that field is set.
 */
using entity;
using JLSGUbWRWlHBPFk832;
using mygui2;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
public class LuckAnniversaryLogic : UILogic
{
	/// <summary>
	/// Set on each updateview; updateGameTime reads its end time on every countdown refresh.
	/// </summary>
	private OpeActivityItem m_opeiteminfo;
	private Text m_countdownText;
	private LuckGoddessConf m_config;
	private GameObject m_BtnoneGo;
	private GameObject m_BtntenGo;
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		// Both buttons are looked up once here, so updateview only restyles them on each redraw.
		m_BtnoneGo = FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391764));
		m_BtntenGo = FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391814));
		m_countdownText = FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(248722)).GetComponent<Text>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		// The handlers are attached before the request is sent, so a reply event finds updateview
		// already listening; the direct call after it draws with whatever the model holds now.
		PluginMM.luckGoddess.model.OnGetExInfo += updateview;
		PluginMM.ope_act_comm.model.OpeActivityBaseGetEvent += updateview;
		PluginMM.ope_act_comm.model.ChOpeActivityUpEvent += updateview;
		PluginMM.luckGoddess.model.SendExGetInfo();
		updateview();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
		// Removes exactly the three handlers added in OnShow.
		PluginMM.luckGoddess.model.OnGetExInfo -= updateview;
		PluginMM.ope_act_comm.model.OpeActivityBaseGetEvent -= updateview;
		PluginMM.ope_act_comm.model.ChOpeActivityUpEvent -= updateview;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private string updateGameTime(Text text, object data)
	{
		// Seconds left are the end time minus server time, e.g. 1000 - 940 = 60; the value is
		// passed on as is, even when it is negative.
		int num = m_opeiteminfo.c__etime_sec - TimeUtils.GetServerTimeSec();
		return TimeUtils.Format_Time_By_Seconds(num, true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void updateview()
	{
		// Events can still arrive when the view is not visible, so redraws happen only while it is
		// visible.
		if (!base.Visible)
		{
			return;
		}
		LuckgoddessModel model = PluginMM.luckGoddess.model;
		// A null activity item stops the redraw after a log line and leaves the UI untouched.
		m_opeiteminfo = PluginMM.ope_act_comm.GetOpeActItemBySortId(2, 71, null);
		if (m_opeiteminfo == null)
		{
			Log.LogInfo(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391156));
			return;
		}
		// A round id of 0 stops the redraw before any config lookup.
		if (model.exroundid == 0)
		{
			return;
		}
		m_config = PluginMM.luckGoddess.model.getExRoundInfo(m_opeiteminfo, model.exroundid);
		if (m_config == null)
		{
			Log.LogInfo(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391194));
			return;
		}
		mygui_ext.SetDynText(m_countdownText, updateGameTime, null, 0.5f);
		GameObject expGo = FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286706));
		// The bar fill is current experience over the round's experience, e.g. 30 / 120 = 0.25.
		mygui_ext.FindChild(expGo, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(242424)).GetComponent<ClipSlider>().Value = (float)model.ex_cur_exp / (float)m_config.exp;
		mygui_ext.SetText(mygui_ext.FindChild(expGo, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286722)), model.ex_cur_exp + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(200122) + m_config.exp);
		GameObject exclusiveGo = FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391864));
		GameObject exclusiveBox = mygui_ext.FindChild(exclusiveGo, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96024));
		GameObject wishGo = FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391896));
		GameObject wishBox = mygui_ext.FindChild(wishGo, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96024));
		// One check on the exclusive equip id shows or hides both slots, the wish slot included.
		if (m_config.zhuanshu_equip_id != 0)
		{
			exclusiveGo.SetActive(true);
			equip_ext.SetEquipBoxUI(exclusiveBox, m_config.zhuanshu_equip_id, m_config.zhuanshu_equip_num, 0, 2, true, false, true, -1);
			mygui_ext.SetText(mygui_ext.FindChild(exclusiveGo, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(265634)), Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391864)));
			wishGo.SetActive(true);
			equip_ext.SetEquipBoxUI(wishBox, m_config.xuyuan_equip_id, m_config.xuyuan_equip_num, 0, 2, true, false, true, -1);
			mygui_ext.SetText(mygui_ext.FindChild(wishGo, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(265634)), Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391896)));
		}
		else
		{
			exclusiveGo.SetActive(false);
			wishGo.SetActive(false);
		}
		// The held count and unit price of this item decide how both buttons look below.
		int itemId = 21010490;
		int itemCount = PluginMM.packageControl.model.GetEquipNumberByID(itemId, false);
		int price = PluginMM.equipControl.model.GetEquipPrice(itemId);
		// Holding any of the item gives the held-item sprite and a fixed label; otherwise the
		// button shows the unit price.
		if (itemCount != 0)
		{
			mygui_ext.SetSprite(mygui_ext.FindChild(m_BtnoneGo, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378)), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391956));
			mygui_ext.SetText(mygui_ext.FindChild(m_BtnoneGo, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556)), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230366));
		}
		else
		{
			mygui_ext.SetSprite(mygui_ext.FindChild(m_BtnoneGo, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378)), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391922));
			mygui_ext.SetText(mygui_ext.FindChild(m_BtnoneGo, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556)), price.ToString());
		}
		// The ten-draw button needs at least 10 held; with fewer, even 3, it shows the full
		// ten-draw cost, e.g. 50 * 10 = 500.
		if (itemCount >= 10)
		{
			mygui_ext.SetSprite(mygui_ext.FindChild(m_BtntenGo, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378)), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391956));
			mygui_ext.SetText(mygui_ext.FindChild(m_BtntenGo, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556)), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(392012));
		}
		else
		{
			mygui_ext.SetSprite(mygui_ext.FindChild(m_BtntenGo, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378)), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(391922));
			mygui_ext.SetText(mygui_ext.FindChild(m_BtntenGo, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556)), (price * 10).ToString());
		}
		// Round 0 has already returned, so the first clause holds here only for negative ids.
		bool showRewards = model.exroundid < 1 || m_config.zhuanshu_equip_id != 0;
		if (showRewards)
		{
			mygui_ext.SetChildsActive(FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(392020)), true);
			FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222344)).SetActive(true);
			FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(392020)).SetActive(true);
			FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(392044)).SetActive(false);
		}
		else
		{
			mygui_ext.SetChildsActive(FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(392020)), false);
			FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(392044)).SetActive(true);
			FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222344)).SetActive(false);
		}
		// The reward-panel button is hidden only in round 1.
		FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266110)).SetActive(model.exroundid != 1);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		// Clicks are matched against fixed ids: a 1-draw, a 10-draw, the reward panel and help
		// text.
		if (id == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266074))
		{
			PluginMM.luckGoddess.model.SendExLuck(1);
		}
		else if (id == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266092))
		{
			PluginMM.luckGoddess.model.SendExLuck(10);
		}
		else if (id == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266110))
		{
			PluginMM.luckGoddess.showExRewardpanel();
		}
		else if (id == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232954))
		{
			CommonHelpPanel.ShowHelp(Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(392064)), TextAnchor.UpperLeft);
		}
	}
}
