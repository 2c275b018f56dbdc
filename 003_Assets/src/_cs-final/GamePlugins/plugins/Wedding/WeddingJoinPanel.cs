/*
 * Shows an ongoing wedding from the WeddingOrder in weddinginfo and lets the player join it. The
 * caller must set weddinginfo before the panel opens, because OnShow and the timer callback both
 * read it. OnShow sends a clear-flag request, fills in the couple's names and the start time, and
 * binds the join button text to updatetimerstring. It then lists the toast and firework item
 * counts from the wedding's config, and clicking the button enters the wedding scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

public class WeddingJoinPanel : MyPanel2
{
	public WeddingOrder weddinginfo;
	Text m_joinBtntxt;
	protected override void OnInit()
	{
		m_joinBtntxt = FindChild("btn_jion", false, true).GetComponent<Text>();
	}

	private String updatetimerstring(Text text, object data)
	{
		var servertime = TimeUtils.GetServerTimeSec();
		// Despite its name, this holds the absolute start time in server seconds; the remaining
		// time is derived below.
		var leftSec = weddinginfo.start_time;
		String str;

		// Example: server time 1000 and start time 1600 give a countdown of 600 seconds; at or
		// after 1600 the plain join text is shown.
		if (servertime < leftSec)
		{
			str = Lang.GetString("2019{0}后可进入婚礼中…", TimeUtils.Format_Time_By_Seconds(leftSec - servertime));
		}
		else
		{
			str = Lang.GetString("2019进入婚礼中…");
		}
		return str;
	}

	protected override void OnShow()
	{
		PluginMM.wedding.model.SendClearFlagreq(weddinginfo.weding_id, 2);
		var date = TimeUtils.GetServerTimeAsDateTime_AtSec(weddinginfo.start_time);
		var time = String.Format("201921:00:00开始（{0}:{1:00}）", date.Hour, date.Minute);
		var tconf = PluginMM.wedding.model.getWeddingConf(weddinginfo.type);
		mygui_ext.SetText(FindChild("txt_time"), Lang.GetString("2019<color=#ffffffff>{0}</color> 和 <color=#ffffffff>{1}</color>\n<color=#ffffffff>{2}</color>【<color=#ffffffff>{3}</color>】正式举办中…", weddinginfo.female_nick, weddinginfo.male_nick, time, WeddingUtils.getWeddingNameStr(tconf)));

		// The callback is rebound with 0.5f as its interval argument, so the countdown follows
		// server time while the panel is open.
		mygui_ext.SetDynText(m_joinBtntxt, updatetimerstring, null, 0.5f);
		var m_list = FindChild("list", false, true).GetComponent<List>();
		// The list is cleared first so that reopening the panel does not stack rows from an
		// earlier show.
		m_list.RemoveAllItems(false);
		bool flag;
		// A row is added only for a count above zero, so zero or negative toast or firework counts
		// show nothing.
		flag = tconf.toast_times <= 0;
		if (!flag)
		{

			var item = m_list.AddItem();
			equip_ext.SetEquipBoxUI(item, 21010333, tconf.toast_times, 0, 2, true, false, true, -1);
		}
		flag = tconf.firework_times <= 0;
		if (!flag)
		{

			var item = m_list.AddItem();
			equip_ext.SetEquipBoxUI(item, 21010334, tconf.firework_times, 0, 2, true, false, true, -1);
		}
	}

	protected override void OnClick(string id)
	{
		if (id == "btn_jion")
		{
			PluginMM.wedding.EnterScene(weddinginfo.weding_id);
			return;
		}
	}




}
