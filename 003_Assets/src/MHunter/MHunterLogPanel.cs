/*
 * Builds the hunter reward log. It walks every hunter record in the model's dictionary, turns each
 * recorded kill and each attack reward into a log row, sorts the rows and binds them to the
 * list_log widget. A kill is first repacked as an attack reward info, so kills and attacks share
 * one row type and one constructor. The rows are rebuilt from scratch each time the panel is
 * shown.
 */
using System;
using System.Collections.Generic;
using mygui2;
using entity;
using PackOpeActivity;
using UnityEngine;
using UnityEngine.UI;
using PackMHunter;

partial class MHunterLogPanel : MyPanel2
{
	public int ope_act_id = 0;
	
	protected override void OnInit()
	{
	}
	
	protected override void OnShow()
	{
		UpdateUI();
	}
	
	protected override void OnHide()
	{
	}
	
	protected override void OnClick(string id)
	{
	}
	
	protected override void OnTerm()
	{
	}
	
	private void UpdateUI()
	{
		if (!Visible)
		{
			return;
		}
		
		Dictionary<int, PackMHunter.ChMHunter> dic_hunter = PluginMM.mhunter.model.ChMHuntersDic;
		List<RewardLogData> reward_log_data_list = new List<RewardLogData>();
		foreach(int act_item_id in dic_hunter.Keys)
		{
			var single_rarity_hunter = dic_hunter[act_item_id];
			
			// A kill is logged only when a kill time was recorded and a reward table exists. The
			// kill data is wrapped in a MHunterAttackRewardInfo so the same RewardLogData
			// constructor serves both kinds of row.
			if (single_rarity_hunter.killed_time > 0 && single_rarity_hunter.killed_reward_equips != null)
			{
				PackMHunter.MHunterAttackRewardInfo reward_info = new PackMHunter.MHunterAttackRewardInfo();
				reward_info.attack_time = single_rarity_hunter.killed_time;
				reward_info.rewards = single_rarity_hunter.killed_reward_equips;
				
				RewardLogData reward_log_data = new RewardLogData(act_item_id, reward_info, true);
				reward_log_data_list.Add(reward_log_data);
			}
			
			if (single_rarity_hunter.attack_reward_infos != null)
			{
				foreach(var single_info in single_rarity_hunter.attack_reward_infos)
				{
					reward_log_data_list.Add(new RewardLogData(act_item_id, single_info, false));	
				}
			}
		}
		
		// Kill rows go before attack rows, and kill rows compare equal to each other. Attack rows
		// run newest first: times 200 and 100 sort as 200, then 100. Equal times return 0 before
		// the >= test, so that test acts as a strict greater-than.
		reward_log_data_list.Sort(delegate(RewardLogData a, RewardLogData b)
		{
			if (a.is_killed && !b.is_killed)
			{
				return -1;	
			}
			else if (!a.is_killed && b.is_killed)
			{
				return 1;	
			}
			
			if (a.is_killed && b.is_killed)
			{
				return 0;	
			}
			else
			{
				if (a.attack_time == b.attack_time)
				{
					return 0;
				}
				return a.attack_time >= b.attack_time ? -1 : 1;	
			}
		});
		
		List list_log = FindChild<List>("list_log");
		list_log.UpdateItems<RewardLogData>(reward_log_data_list, SetLogItemData);
	}
	
	private void SetLogItemData(GameObject go_item, RewardLogData reward_log_data)
	{
		entity.OpeActivityItem act_item = PluginMM.ope_act_comm.model.GetOpeActItemById(reward_log_data.act_item_id);
		string rank_title = reward_log_data.is_killed ? "击杀成功" : "参与活动";
		
		GameObject go_log_title = mygui_ext.FindChild(go_item, "txt_log_title");
		string time_str = TimeUtils.Format_DateTime_ServerSec(reward_log_data.attack_time);
		// The rank title is the format string for Lang.GetString. It is filled with the colored
		// item title plus its ext_value1, then the joined equip titles.
		mygui_ext.SetText(go_log_title, time_str + " " + Lang.GetString(rank_title, HtmlUtils.SetColor(act_item.title + "  " + act_item.ext_value1, TextStyleId.TSID_POINT1),  reward_log_data.equip_titles));
	}
	
	private partial class RewardLogData
	{
		public int act_item_id = 0;
		public int attack_time = 0;
		public bool is_killed = false;
		public string equip_titles;

		public RewardLogData(int act_item_id, PackMHunter.MHunterAttackRewardInfo info, bool is_killed)
		{
			this.act_item_id = act_item_id;
			this.attack_time = info.attack_time;
			this.is_killed = is_killed;
			var titles = new List<string>();
			if (info.rewards != null)
			{
				// rewards is read as DictionaryEntry pairs of equip id and count. Each pair
				// becomes the equip title followed by "x" and the count; for example, id 1001 with
				// count 3 gives that equip's title followed by x3. No rewards gives an empty
				// joined string.
				foreach (System.Collections.DictionaryEntry e in info.rewards)
					titles.Add(DB.EquipBaseMap[Convert.ToInt32(e.Key)].title + "x" + e.Value);
			}
			equip_titles = string.Join(",", titles.ToArray());
		}
	}
}
