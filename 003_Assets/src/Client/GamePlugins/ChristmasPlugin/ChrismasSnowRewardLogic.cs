/*
 * Fills a scroll list with snowman reward tiers taken from the Christmas or the wine model.
 * opetype picks the source model, and type picks the ranking, fixed or random list. updateview is
 * subscribed to both models' update events and also runs on show, but it only redraws while
 * visible.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using mygui2;

public class ChrismasSnowRewardLogic:UILogic
{
	/// <summary>
	/// Values for type. onetype shows award_random, sessiontype shows award_fixed and ranktype
	/// shows award_rank.
	/// </summary>
	public const int onetype = 1;		//单笔
	public const int sessiontype = 2;	//期报
	public const int ranktype= 3;		//排行

	public int type;
	/// <summary>
	/// 1 reads the Christmas model, and 3, 4 or 5 read the wine model. Any other value leaves all
	/// lists null and does not clear the rows.
	/// </summary>
	public int opetype;
	
	protected override void OnInit()
	{
		m_itemlist = FindChild("scrollview").GetComponent<List>();
		PluginMM.christmas.model.OnSnowRewardUpdate += updateview;
		PluginMM.opewine.model.OnWineRewardUpdate += updateview;
 
	}

	protected override void OnTerm()
	{
		PluginMM.christmas.model.OnSnowRewardUpdate -= updateview;
		PluginMM.opewine.model.OnWineRewardUpdate -= updateview;
	}
	
	protected override void OnShow()
	{
		updateview();
	}
	
	
	void updateview()
	{
		List<PackChristmas.SnowmanRankAwardInfo> rankawardlist;
		List<PackChristmas.SnowmanAwardInfo> commondawardlist;
		List<PackChristmas.SnowmanAwardInfo> randawardlist;
		
		PackChristmas.B2C_CHRISTMAS_SNOWMAN_AWARD_INFO christmassnowawardinfo;
		PackWine.B2C_MAKE_WINE_AWARD_INFO winesnowawardinfo;
		
		if(!Visible)
		{
			return;
		}
		
		rankawardlist = null;
		commondawardlist = null;
		randawardlist = null;
		
		if(opetype == 1)
		{
			christmassnowawardinfo = PluginMM.christmas.model.snow_rewardinfo;
			// Rows are cleared before the null check, so old rows do not stay when no reward info
			// has arrived.
			m_itemlist.RemoveAllItems();
			if(null == christmassnowawardinfo)
			{
				return;
			}
			rankawardlist = christmassnowawardinfo.award_rank;
			commondawardlist = christmassnowawardinfo.award_fixed;
			randawardlist = christmassnowawardinfo.award_random;
		}
		else if(opetype == 3 || opetype == 4 || opetype == 5)
		{
			winesnowawardinfo = PluginMM.opewine.model.snow_rewardinfo;
			m_itemlist.RemoveAllItems();
			if(null == winesnowawardinfo)
			{
				return;
			}
			rankawardlist = winesnowawardinfo.award_rank;
			commondawardlist = winesnowawardinfo.award_fixed;
			randawardlist = winesnowawardinfo.award_random;
		}
		
		// 排行类
		if(type == ranktype)
		{
			m_itemlist.UpdateItems<PackChristmas.SnowmanRankAwardInfo>(rankawardlist,updateRankItem);
		}
		else if(type == sessiontype)
		{
			m_itemlist.UpdateItems<PackChristmas.SnowmanAwardInfo>(commondawardlist,updateCommonItem);
		}
		else if(type == onetype)
		{
			m_itemlist.UpdateItems<PackChristmas.SnowmanAwardInfo>(randawardlist,updateCommonItem);
		}
	}
	
	void updateRankItem(GameObject itemgo,PackChristmas.SnowmanRankAwardInfo info)
	{
		// A rank_end of 0 means a single rank. Otherwise the text shows a range, for example
		// rank_begin 4 and rank_end 10.
		if(0 == info.rank_end)
		{
			mygui_ext.SetText(mygui_ext.FindChild(itemgo,"musttext"),Lang.GetString("CHRISTMAS_SNOWMAN_REWARD_RANK_SINGLE",info.rank_begin));
		}
		else
		{
			mygui_ext.SetText(mygui_ext.FindChild(itemgo,"musttext"),Lang.GetString("CHRISTMAS_SNOWMAN_REWARD_RANK",info.rank_begin,info.rank_end));
		}
		
		// Each row has its own nested list, which is filled with equipment boxes.
		mygui_ext.FindChild(itemgo,"musttext/grid_view").GetComponent<List>().UpdateItems<PackChristmas.DayAwardInfo>(info.equips,updateitemBox);

	}
	
	void updateCommonItem(GameObject itemgo, PackChristmas.SnowmanAwardInfo info)
	{
		// The step label is a language key built from step_id, so step_id 2 looks up
		// "SNOWMAN_AWARD_STEP2".
		mygui_ext.SetText(mygui_ext.FindChild(itemgo,"musttext"),Lang.GetString("CHRISTMAS_SNOWMAN_REWARD_COMMON",Lang.GetString("SNOWMAN_AWARD_STEP"+info.step_id)));
		mygui_ext.FindChild(itemgo,"musttext/grid_view").GetComponent<List>().UpdateItems<PackChristmas.DayAwardInfo>(info.equips,updateitemBox);
	}

	void updateitemBox(GameObject itemgo,PackChristmas.DayAwardInfo info)
	{
		equip_ext.SetEquipBoxUI(itemgo,info.equip_id,info.equip_num);
	}
	
	/// <summary>
	/// This panel has no clickable controls of its own, so clicks are ignored.
	/// </summary>
	protected override void OnClick(string id)
	{
	}

	List m_itemlist;


}
