/*
 * Fills a list with the leaderboard rewards for one sort id. Each matching ToplistReward row
 * becomes an item that shows its rank range and a nested list of reward items. Set cur_top_sort_id
 * before OnShow, because the rows are filtered by it when the view is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using mygui2;
using entity;

public class CommonRewardLogic : UILogic
{
	public int cur_top_sort_id ;
	private List m_rewardlist;
	
	///////////////////////////////////////////////////////////////
	///// UI逻辑方法
	
	protected override void OnInit() {
		m_rewardlist = FindChild("reward_list", false, true).GetComponent<List>();
	}
	
	
	protected override void OnShow() {
		updateview();
	}
	
	
	private void updateview() {
		// Empties the list first, so showing the panel again rebuilds it rather than appending
		// duplicate rows.
		m_rewardlist.RemoveAllItems(false);
		for(int i = 0; i < DB.ToplistRewardList.Count; i++)
		{
			var info = DB.ToplistRewardList[i];
			if(info.sort_id != cur_top_sort_id)
				continue;
			var listitem = m_rewardlist.AddItem();
			updateitem(listitem, info);
		}
	}
	
	
	private void updateitem(GameObject item, ToplistReward info) {
		int equipid = 0;
		int num = 0;
		// A range such as srank 4 and erank 10 shows as "4-10"; a single rank such as 1 to 1 shows
		// just "1".
		if(info.srank != info.erank)
		{
			var rankview = mygui_ext.FindChild(item, "rank", false, true);
			mygui_ext.SetText(rankview, Lang.GetString("RES21", info.srank + "-" + info.erank));
		}
		else
		{
			var rankview = mygui_ext.FindChild(item, "rank", false, true);
			mygui_ext.SetText(rankview, Lang.GetString("RES21", info.srank));
		}
		var listview = mygui_ext.FindChild(item, "list", false, true).GetComponent<List>();
		for(int i = 0; i < info.reward_equips_list.Count; i++)
		{
			// Each reward entry is an ArrayList holding the item id first and the count second;
			// for example, [1001, 5] adds one box for item 1001 with count 5.
			var arrlist = (ArrayList)info.reward_equips_list[i];
			equipid = System.Convert.ToInt32(arrlist[0]);
			num = System.Convert.ToInt32(arrlist[1]);
			var equipitem = listview.AddItem();
			equip_ext.SetEquipBoxUI(equipitem, equipid, num, 0, 2, true, false, true);
		}
	}

	protected override void OnClick(string id) {
	}
	
}
