/*
 * Shows a daily sign-in panel: one toggle per day, a Get button and a reward list for the selected
 * day. OnInit caches the child objects and subscribes updateview to the model's OnSignUpdate
 * event, and OnTerm unsubscribes it. OnShow asks the model for fresh sign data and redraws at
 * once. updateview picks the current day and selects its toggle, then calls updateBtnStatus, which
 * sets the button and reward list for that day. Choosing a toggle or pressing Get works from
 * m_curpageindex, a 0-based day index.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using mygui2;

public class ChrismasSignPanel:MyPanel2
{
	public ChrismasSignPanel(string res_name) : base(res_name)
	{
	}

	protected override void OnInit()
	{
		m_getBtnGo = FindChild("GetBtn");
		m_model = PluginMM.christmas.model;
		m_awardlist = FindChild("gridview").GetComponent<List>();
		m_daygroupGo = FindChild("daygroup");
		m_model.OnSignUpdate += updateview;
	}

	protected override void OnShow()
	{
		PluginMM.christmas.model.SendSignInfo();
		updateview();
	}

	protected override void OnTerm()
	{
		m_model.OnSignUpdate -= updateview;
	}
	
	void updateview()
	{
		int i;
		DateTime begintime,endtime;
		GameObject itemgo;
		PackChristmas.DaySignInfo daysigninfo;
		bool issign;
		bool foundcur;
		
		// Model events can arrive while the panel is hidden, so hidden panels skip the redraw.
		if(!Visible)
		{
			return;
		}
		
		if(null == m_model.sign_rewardlist)
		{
			return;
		}
		
		// Default page: the day after the last unlocked one, clamped to the final day. With
		// sign_maxday 7, sign_num 3 gives index 3 (day 4); sign_num 7 gives 6.
		m_curpageindex = m_model.sign_num >= m_model.sign_maxday ? m_model.sign_maxday-1 : m_model.sign_num;
		
		begintime = TimeUtils.GetServerTimeAsDateTime_AtSec(m_model.sign_begintime);
		endtime = TimeUtils.GetServerTimeAsDateTime_AtSec(m_model.sign_endtime);
		mygui_ext.SetText(FindChild("signdata"),TimeUtils.Format_Date(begintime)+"--" + TimeUtils.Format_Date(endtime));
		
		foundcur = false;
		// Assumes sign_rewardlist has at least sign_maxday entries and daygroup has children
		// day1..dayN.
		for(i=1;i<=m_model.sign_maxday;++i)
		{
			itemgo = mygui_ext.FindChild(m_daygroupGo,"day"+i);
			daysigninfo = m_model.sign_rewardlist[i-1];
			
			if(i > m_model.sign_num)
			{
				mygui_ext.FindChild(itemgo,"bg").SetActive(true);
				mygui_ext.FindChild(itemgo,"Text").SetActive(false);
			}
			else
			{
				// An empty award_date marks an unclaimed day. Only the first unclaimed unlocked
				// day becomes current: with sign_num 3, day 1 claimed and days 2 and 3 unclaimed,
				// the index becomes 1.
				issign = foundcur || daysigninfo.award_date != "";
				if(!issign)
				{
					foundcur = true;
					m_curpageindex = i-1;
				}
				mygui_ext.FindChild(itemgo,"bg").SetActive(false);
				mygui_ext.FindChild(itemgo,"Text").SetActive(true);
			}
			
			// The attached data is read back in OnChange to learn which day a toggle stands for.
			mygui_ext.SetData(itemgo,daysigninfo);
		}
		
		mygui_ext.FindChild(m_daygroupGo,"day"+(m_curpageindex+1)).GetComponent<Toggle>().isOn = true;
		
		updateBtnStatus();

	}
	
	void updateBtnStatus()
	{
		PackChristmas.DaySignInfo daysigninfo ;
		bool issign;
		
		daysigninfo = m_model.sign_rewardlist[m_curpageindex];
		
		Log.LogInfo("sign:{0},{1}",daysigninfo.day_num);
		
		// The day is not unlocked yet, so the button is disabled and its text shows the day
		// number.
		if(m_model.sign_num < daysigninfo.day_num)
		{
			Log.LogInfo("not sign:{0},{1}");
			((Button)m_getBtnGo.GetComponent<Button>()).interactable = false;
			mygui_ext.SetText(mygui_ext.FindChild(m_getBtnGo,"Text"),Lang.GetString("JH_CHRISTMAS_BTN_WAIT",daysigninfo.day_num));
		}
		else
		{
			if(daysigninfo.award_date == "")
			{
				issign = false;
			}
			else
			{
				issign = true;
			}
			
			if(issign)
			{
				((Button)m_getBtnGo.GetComponent<Button>()).interactable = false;
				mygui_ext.SetText(mygui_ext.FindChild(m_getBtnGo,"Text"),Lang.GetString("JH_CHRISTMAS_BTN_OK"));
			}
			else
			{
				((Button)m_getBtnGo.GetComponent<Button>()).interactable = true;
				mygui_ext.SetText(mygui_ext.FindChild(m_getBtnGo,"Text"),Lang.GetString("JH_CHRISTMAS_BTN_GET"));
			}
		}

		// The reward list always shows the selected day's equips, whatever the button state.
		m_awardlist.UpdateItems<PackChristmas.DayAwardInfo>(daysigninfo.equips,updateitemBox);
	}
	
	
	void updateitemBox(GameObject itemgo,PackChristmas.DayAwardInfo info)
	{
		equip_ext.SetEquipBoxUI(itemgo,info.equip_id,info.equip_num);
	}

	
	protected override void OnClick(string id)
	{
		bool includeacc;
		if(id == "CloseBtn")
		{
			Hide();
			return ;
			
		}
		includeacc = id == "GetBtn";
		if(includeacc )
		{
			// The server takes a 1-based day, hence the +1.
			m_model.SendSign(m_curpageindex+1);
			return ;
		}
	}
	
	protected override void OnChange(string id)
	{
		if(id!="daygroup")
		{
			return;
		}
		
		GameObject itemlist = m_daygroupGo.GetComponent<ToggleGroup>().GetFirstSelected().gameObject;
		// day_num is 1-based, so subtracting 1 gives the index used for sign_rewardlist.
		m_curpageindex = (mygui_ext.GetData(itemlist) as PackChristmas.DaySignInfo).day_num-1;
		updateBtnStatus();
		
	}
	
	ChristmasModel m_model;
	
	int m_curpageindex;
	
	GameObject m_getBtnGo;
	GameObject m_daygroupGo;
	
	List m_awardlist;

}
