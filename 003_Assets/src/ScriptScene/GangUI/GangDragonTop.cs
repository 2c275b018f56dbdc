/*
 * Shows the player's harm progress on a horizontal bar, with reward coins and milestone marks
 * along it, plus a countdown, rank reward and gold count, all read from PluginMM.gangdragon.model.
 * OnShow subscribes to the model's harm updates and draws once through updateview. Each later
 * update runs a "move_exp" coroutine that lerps the bar from the last drawn range to the new one,
 * flies any coins the bar passes, and redraws fully when the task leaves. The bar spans
 * GetStartHarm to GetTotalHarm, and coin and mark positions are scaled into m_full_len.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// P2P 行动面板
/// </summary>
public class GangDragonTop : mygui2.MyPanel2
{
	#region inherit
	/// <summary>
	/// Bar width in local units, read once in OnInit, so later resizes of exp_back do not move
	/// items.
	/// </summary>
	private float m_full_len;
	/// <summary>
	/// Coins drawn ahead of the current harm, each with its threshold; rebuilt by updateCoinList
	/// and scanned by _moveback to find passed coins.
	/// </summary>
	private List<GangDragonIteminfo> m_coinList = new List<GangDragonIteminfo>();
    
    protected override void OnInit()
    {
        m_expbackGo = FindChild("exp_back", false);
		m_exp = mygui_ext.FindChild(m_expbackGo,"exp", false).GetComponent<UnityEngine.UI.ClipSlider>();


		m_markposList = mygui_ext.FindChild(m_expbackGo, "mark_pos_list", false).GetComponent<UnityEngine.UI.List>();


		m_coinPosList = mygui_ext.FindChild(m_expbackGo, "coin_pos_list", false).GetComponent<UnityEngine.UI.List>();


		m_nextCoinGo = FindChild("next_coin", false);

		m_coinGo = FindChild("coinGo",false);

		m_timeleftGo = FindChild("timeleft",false);

		Rect rect =  m_expbackGo.GetComponent<RectTransform>().rect;
		m_full_len = rect.width;

		m_flycoinGo = mygui_ext.FindChild(m_coinGo,"coin_icon",false);
	}


	public override void OnCollectDepends(ResPack pack)
	{
		// Lists the effect that updateExpEffectPos plays as "p2p_1" in the panel's resource pack.
		pack.AddItems("ui/effects/p2p_1");
	}

	protected override void OnShow()
    {
		GangdragonModel model = PluginMM.gangdragon.model;
		// Must be undone in OnHide, otherwise the model keeps calling a hidden panel.
		model.OnHarmUpdate += OnHarmResp;
		updateview(model.harm, model.get_gold);
	}

	protected override void OnHide()
	{
		PluginMM.gangdragon.model.OnHarmUpdate -= OnHarmResp;
		// Clearing the reference makes updateExpEffectPos create a fresh effect the next time the
		// bar fills.
		expEffectGo = null;
	}
	#endregion

	#region event handle

	private void OnHarmResp(float last_harm)
	{
		// Only one bar animation runs at a time; a running one is retargeted instead, since its
		// loop rereads curharm and cur_totalharm every frame.
		if (!base.IsTaskRuning("move_exp"))
		{
			base.StartTask("move_exp",_moveback(last_harm));
		}
		else
		{
			curharm = PluginMM.gangdragon.model.harm;
			cur_totalharm = this.GetTotalHarm(curharm);
		}
	}

	IEnumerator _moveback(float last_harm)
	{
		GangdragonModel model = PluginMM.gangdragon.model;
		curharm = model.harm;
		int getgold = model.get_gold;
		cur_totalharm = GetTotalHarm(curharm);
		// The range lerp starts from the bar end last drawn by updateview, so the window grows
		// from what is on screen.
		float last_totalharm = m_totalHarm;

		// Registered as the task's leave callback; it reads the field curharm when it runs, so a
		// retarget is honoured, while getgold keeps its starting value.
		System.Action call = delegate {
			updateview(curharm, getgold);
		};
		Task.SetLeave(call);

		float timeNow = TweenUtils.GetTimeNow(true);
		float prevharm = last_harm;

		while(true)
		{
			float rate = TweenUtils.GetRate(timeNow, true);
			float totalharm = Mathf.Lerp(last_totalharm, cur_totalharm, rate);
			float myharm = Mathf.Lerp(last_harm, curharm, rate);

			// Below 50,000 the fill is myharm/100,000 (20,000 gives 0.2); from 50,000 on, current
			// harm sits at the midpoint, as in GetExp.
			if(myharm<50000)
			{
				m_exp.Value = myharm / 100000f;
			}
			else
			{
				m_exp.Value = 0.5f;
			}
			updateExpEffectPos();

			for(int i = 0; i < m_coinList.Count; i++)
			{
				GangDragonIteminfo iteminfo = m_coinList[i];
				// A coin is passed when its threshold lies strictly between last frame's harm and
				// this frame's; the loop waits for its pulse tween, then rebuilds coins.
				if(iteminfo.harm > prevharm && iteminfo.harm < myharm)
				{
					PluginMM.mainui.prop_change_panel.PlayFlyEffect(iteminfo.go.transform, m_flycoinGo.transform, null);
					yield return Task.Call(TweenUtils.PlaySin(iteminfo.go.transform, 1.3f, 0.2f));
					updateCoin(myharm, totalharm);
				}
			}

			updateCoin(myharm, totalharm);
			prevharm = myharm;

			// Breaks only after the final frame at rate 1 has been drawn.
			if(rate >= 1f)
				break;
			yield return null;
		}
	}

	

	void updateCoin(float myharm, float totalharm)
	{
		// Same window start as GetStartHarm: 0 up to 2,000,000, else harm minus 2,000,000
		// (3,000,000 gives 1,000,000).
		if(myharm<=2000000)
		{
			updateCoinList(myharm,0,totalharm);
			updateMarkList(myharm,0,totalharm);
		}
		else
		{
			updateCoinList(myharm,myharm-2000000,totalharm);
			updateMarkList(myharm,myharm-2000000,totalharm);
		}
		
	}

	/// <summary>
	/// Countdown text: interval_time before any harm is dealt, seconds left until game_endtime
	/// while running, 0 once that time has passed.
	/// </summary>
	string updatetimerstring(UnityEngine.UI.Text text,object data)
    {
        long currTimeMio = TimeUtils.GetServerTimeMs();
        // Server time is in milliseconds; game_endtime is compared in seconds.
        long currentSec = currTimeMio / 1000;

		GangdragonModel model = PluginMM.gangdragon.model;

        string timestr;
		bool isrunning = model.harm > 0;
		if(!isrunning)
		{
			timestr = Lang.GetString("gangdragon_start_time", model.interval_time);
		}
		else if(model.game_endtime >= currentSec)
		{
			long left = model.game_endtime - currentSec;
			timestr = Lang.GetString("gangdragon_start_time", left);
		}
		else
		{
			timestr = Lang.GetString("gangdragon_start_time", 0);
		}
        return timestr;
    }

	#endregion

	GameObject m_timeleftGo;

	GameObject m_flycoinGo;

	GameObject m_nextCoinGo;

	float m_totalHarm;

	private ClipSlider m_exp;

	private GameObject m_expbackGo;
	private List m_markposList;

	private SimpleEffect expEffectGo;

	private List m_coinPosList;

	private GameObject m_coinGo;

	float cur_totalharm;

	float curharm;

	/// <summary>
	/// Milestones in units of 10,000 harm, so marks fall at 10,000 to 500,000.
	/// </summary>
	float[] markharm = {1,2,3,5,8,12,18,30,50};
	float maxharm = 50000;
	float mark_space = 250000;
    
	#region update
	void updateview(float harm, int gold)
	{
		// Nothing is drawn while hidden; OnShow calls this again with current model values.
		if (!Visible)
			return;

		GangdragonModel model = PluginMM.gangdragon.model;
		GameObject trophyGo = FindChild("myRankbg");

		if (model.rank > 0)
		{
			//排名奖励
			trophyGo.SetActive(true);
			GameObject frame = mygui_ext.FindChild(trophyGo, "frame");
			// The text key appends the rank, e.g. rank 2 reads "gangdragon_rank_reward2",
			// formatted with addsec.
			mygui_ext.SetTextByArgs(frame, Lang.GetString("gangdragon_rank_reward" + model.rank), model.addsec);
		}
		else
		{
			trophyGo.SetActive(false);
		}

		mygui_ext.SetDynText(m_timeleftGo.GetComponent<UnityEngine.UI.Text>(), updatetimerstring, null, 1.0f);
		mygui_ext.SetText(mygui_ext.FindChild(m_expbackGo, "curExp", false), ((long)harm).ToString());
		mygui_ext.SetText(mygui_ext.FindChild(m_coinGo, "iteam_count", false), gold.ToString());

		m_totalHarm = GetTotalHarm(harm);

		float startpos = GetStartHarm(harm);

		m_exp.Value = GetExp(harm,startpos,m_totalHarm);
		updateExpEffectPos();

		// Shown by default; updateCoinList hides it when no table entry lies beyond the bar end.
		m_nextCoinGo.SetActive(true);
		updateCoinList(harm, startpos, m_totalHarm);
		updateMarkList(harm, startpos, m_totalHarm);
	}


	/// <summary>
	/// Bar end: 30,000 gives 100,000, 600,000 gives 1,200,000, 3,000,000 gives 5,000,000.
	/// </summary>
	float GetTotalHarm(float nowharm)
	{
		float totalharm;
		if(50000>=nowharm)
		{
			totalharm = 100000;
		}
		else if(nowharm < 2000000)
		{
			totalharm = nowharm*2;
		}
		else
		{
			totalharm = nowharm + 2000000;
		}
		return totalharm;
	}


	float GetStartHarm(float nowharm)
	{
		float startharm;
		if(nowharm < 2000000)
		{
			startharm = 0;
		}
		else
		{
			startharm = nowharm - 2000000;
		}
		return startharm;
	}

	/// <summary>
	/// With start 0 the fill is linear (600,000 of 1,200,000 gives 0.5); with a positive start,
	/// current harm is 2,000,000 from each end, so 0.5.
	/// </summary>
	float GetExp(float nowharm, float starpos, float stoppos)
	{
		float exp;
		if(starpos <= 0)
		{
			exp = (nowharm-starpos)/(stoppos-starpos);
		}
		else 
		{
			exp = 0.5f;
		}
		return exp;
	}

 

	void updateCoinItem(GameObject item, float harm, float totalharm, bool changepos, float startpos)
	{
		RectTransform rect = (item.transform as RectTransform);
		if(changepos)
		{
			rect.anchoredPosition = GetPosByHarm(rect,harm,totalharm,startpos);
		}
		mygui_ext.SetText(mygui_ext.FindChild(item, "iteam_count", false), GangUtil.GetNumString(harm));
	}

	void updatemarkItem(GameObject item,float harm, float totalharm, float startpos)
	{
		RectTransform rect = (item.transform as RectTransform);
		rect.anchoredPosition = GetPosByHarm(rect,harm,totalharm,startpos);
		mygui_ext.SetText(mygui_ext.FindChild(item, "iteam_count", false), GangUtil.GetNumString(harm));
	}

	Vector2 GetPosByHarm(RectTransform rect, float harm, float totalharm, float startpos)
	{
		// Width 400, harm 900,000, start 0, end 1,200,000 gives x = 300; y is kept.
		float pos_x = (m_full_len)*((harm-startpos)/(totalharm-startpos));
		return new Vector2(pos_x,rect.anchoredPosition.y);
	}

	void updateCoinList(float nowharm, float startharm, float totalharm)
	{
		// Data and pooled items are cleared together so m_coinList matches the visible coins one
		// to one.
		m_coinList.Clear();
		m_coinPosList.RemoveAllItems(false);

		bool needdown = false;
		int i = 0;
		// Entries are taken in table order and those at or below current harm are skipped; the
		// first beyond the bar end only sets next_coin's text, unpositioned, and stops the walk.
		while(i < DB.GangDragonHarmList.Count)
		{
			entity.GangDragonHarm info = DB.GangDragonHarmList[i];
			if(info.harm>nowharm)
			{
				if(info.harm>totalharm)
				{
					needdown = true;
					updateCoinItem(m_nextCoinGo,info.harm,totalharm,false,startharm);
					break;
				}

				GameObject iteam = m_coinPosList.AddItem();
				GangDragonIteminfo iteminfo = new GangDragonIteminfo();
				iteminfo.go = iteam;
				iteminfo.harm = info.harm;
				
				m_coinList.Add(iteminfo);

				updateCoinItem(iteam,info.harm,totalharm,true,startharm);
			}
			i++;
		}

		m_nextCoinGo.SetActive(needdown);
	}

	void updateMarkList(float nowharm, float startharm, float totalharm)
	{
		m_markposList.RemoveAllItems(false);

		int harm_id = 0;
		
		while(harm_id < markharm.Length)
		{
			float mark = markharm[harm_id]*10000;
			// Marks go only strictly between current harm and the bar end.
			if(mark>nowharm && mark<totalharm)
			{
				GameObject markgo = m_markposList.AddItem();
				updatemarkItem(markgo ,mark,totalharm,startharm);
			}

			harm_id++;
		}

		if(nowharm>2000000)
		{
			float next_harm = 2000000 + mark_space;
			while(next_harm <= totalharm && next_harm <= maxharm)
			{
				if(next_harm>nowharm)
				{
					GameObject markgo = m_markposList.AddItem();
					updatemarkItem(markgo,next_harm,totalharm,startharm);
				}
				next_harm+=mark_space;
			}
		}
	}
	#endregion

	

	

	protected override void OnCountDownEnd(string id)
	{
		if (id == "time_left")
		{
			
		}
	}



	protected override void OnClick(string id)
	{
		if(id == "coinGo")
		{
			
		}

		if(id == "levelreward_btn")
		{
			PluginMM.gangdragon.ShowLevelReward();
		}

		if(id == "leave_btn")
		{
			// With no harm dealt the player leaves at once; otherwise a confirm dialog's yes sends
			// finish to the model.
			if(PluginMM.gangdragon.model.harm == 0)
			{
				PluginMM.scene.CurrentBehavior.OnClickLeave();
			}
			else
			{	
				
				string content = Lang.GetString("message_gangdragon_top_leave");
				string title = Lang.GetString("message_power_notenough_title");
				
				CommonMessagePanel.ShowYesNo(title,content,() =>
				{
					PluginMM.gangdragon.model.SendFininsh();
				});
			}
		}
		

		
	}

	//是否播放粉碎动画
	void updateExpEffectPos()
	{

		// The effect tracks the filled length, e.g. value 0.5 on width 400 puts it at x = 200.
		float len = m_full_len * m_exp.Value;

        if (m_exp.Value == 0f)
		{
			if(expEffectGo!=null)
			{
				expEffectGo.StopNow();
			}
			return;
		}
		else
		{
			if(expEffectGo == null)
			{
				// Created once, looping (-1), and reused while the reference is held.
				expEffectGo = PlayEffect("p2p_1", m_expbackGo, new Vector2(0,0), -1);
			}
		}
		if (expEffectGo != null)
		{
			expEffectGo.transform.localPosition = new Vector2(len, 0); 
		}
	}
}

