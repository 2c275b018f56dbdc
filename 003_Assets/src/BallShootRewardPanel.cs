/*
 * Hosts the reward list for one leaderboard sort id, exposing cur_top_sort_id through
 * IfToplistSortId and handing it to the reward logic on each show.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using mygui2;

public class BallShootRewardPanel : MyPanel2, IfToplistSortId
{
	public int cur_top_sort_id;
	private ToplistCommonLogic _toplist_logic;
	private CommonRewardLogic _reward_logic;
	
	public int GetCurTopSortId() {
		return cur_top_sort_id;
	}
	
	///////////////////////////////////////////////////////////////
	///// 界面函数
	
	protected override void OnInit() {
	}
	
	protected override void OnShow() {
		_reward_logic.cur_top_sort_id = cur_top_sort_id;
	}
	
	protected override void OnInitComp(string id) {
		// When the reward_list component is initialised, its toggle group starts on the rank item.
		if(id == "reward_list")
		{
			(_cur_sender as ToggleGroup).SelectItemById("rank");
			return;
		}
	}
	
	protected override void OnClick(string id) {
	}
	
}
