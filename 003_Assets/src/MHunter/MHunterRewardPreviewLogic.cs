/*
 * Fills a two-level reward preview list for the activity whose id the parent
 * MHunterRewardPreviewPanel holds. Each activity item becomes one titled row, and its equips fill
 * an inner list through SetRewardItemData and SetEquipItemData. reward_sort picks the source:
 * ATTACK_REWARD flattens the item's random reward groups, and KILL_REWARD uses the item's fixed
 * kill rewards.
 */
using System.Collections.Generic;
using mygui2;
using entity;
using PackOpeActivity;
using UnityEngine;
using UnityEngine.UI;

public class MHunterRewardPreviewLogic : UILogic
{
	public enum ERewardSort
	{
		ATTACK_REWARD = 0,      // 不计击杀活动，所有装备奖励
		KILL_REWARD = 1,        // 达到击杀奖励条件时，所有装备奖励
	}
	
	private MHunterControl _mhunter_ctrl = null;
	
	/// <summary>
	/// This is read only in UpdateUI, which runs on show, so it must be set before the logic is
	/// shown to take effect.
	/// </summary>
	public ERewardSort reward_sort = ERewardSort.ATTACK_REWARD;
	
	protected override void OnInit()
	{
	}
	
	protected override void OnShow()
	{
		UpdateUI();
	}
	
	protected override void OnClick(string id)
	{
	}

	private void UpdateUI()
	{
		if (!Visible)
		{
			return;
		}
		
		// The as cast expects the parent logic to be a MHunterRewardPreviewPanel; any other parent
		// yields null here.
		int ope_act_id = (GetParentLogic() as MHunterRewardPreviewPanel).ope_act_id;
		List<entity.OpeActivityItem> activity_items = PluginMM.ope_act_comm.model.GetOpeActivityItems(ope_act_id, false, false, true, 0, false);

		List<RewardItemData> rarity_items = new List<RewardItemData>();
		foreach(var act_item in activity_items)
		{
			if (reward_sort == ERewardSort.ATTACK_REWARD)
			{
				// Items with no entry in rand_reward_equips_dic are left out of the attack view
				// rather than shown as empty rows.
				if (act_item != null && PluginMM.ope_act_comm.model.rand_reward_equips_dic.ContainsKey(act_item.id))
				{
					RewardItemData data = new RewardItemData();
					List<EquipItem> equip_items = new List<EquipItem>();
					
					var all_rand_equips = PluginMM.ope_act_comm.model.rand_reward_equips_dic[act_item.id];
					// Equips of all groups are appended in order without merging, so an equip
					// listed in two groups shows as two separate boxes.
					foreach(var group in all_rand_equips)
					{
						foreach(var rand_equip in group.rand_equips)
						{
							var new_item = new EquipItem();
							new_item.equip_id = rand_equip.equip_id;
							new_item.stack_num = rand_equip.num;
							
							equip_items.Add(new_item);
						}
					}
					
					data.title = Lang.GetString("【{0}】击杀奖励  阶段 {1}", act_item.title, "" + act_item.ext_value1);
					data.equip_items = equip_items;
					
					rarity_items.Add(data);
				}
			}
			else
			{
				// In kill mode the item's c__reward_equips list is bound by reference rather than
				// copied into a new list.
				if (act_item != null && act_item.c__reward_equips != null)
				{
					RewardItemData data = new RewardItemData();
					
					data.title = Lang.GetString("【{0}】击杀奖励  阶段 {1}", act_item.title, "" + act_item.ext_value1);
					data.equip_items = act_item.c__reward_equips;
					
					rarity_items.Add(data);
				}
			}
		}
		
		List list = FindChild<List>("list");		
		list.UpdateItems<RewardItemData>(rarity_items, SetRewardItemData);
		
		mygui_ext.SetText(mygui_ext.FindChild(GetParentLogic().gameObject, ""), 
			Lang.GetString(reward_sort == ERewardSort.ATTACK_REWARD ? "点击没有发生击杀仍然可获得的装备" : "点击当日活动击杀最后一击可获得的装备")
		);
		
		mygui_ext.SetText(FindChild("txt_tip"), Lang.GetString(reward_sort == ERewardSort.ATTACK_REWARD ? "当天出现奖励" : "击杀奖励"));
	}
	
	class RewardItemData
	{
		public string title;
		public List<EquipItem> equip_items;
	}
	
	private void SetRewardItemData(GameObject go_item, RewardItemData reward_item_data)
	{
		mygui_ext.SetText(mygui_ext.FindChild(go_item, "txt_name"), reward_item_data.title);
		
		List list = mygui_ext.FindChild<List>(go_item, "list");
		list.UpdateItems<EquipItem>(reward_item_data.equip_items, SetEquipItemData);
	}
	
	private void SetEquipItemData(GameObject go_item, EquipItem item_data)
	{
		equip_ext.SetEquipBoxUI(go_item, item_data.equip_id, item_data.stack_num, 0, 2);
	}
}
