/*
 * Shows the reward tiers whose reward_id matches the loaded dragon info, plus its activity level
 * as text. OnShow filters DB.DragonTrainRewardList and hands the matches to a List child, whose
 * per-row callback OnInitItem turns each tier's equips into EquipItem entries for a nested list
 * drawn by OnInitRewardDetail.
 */
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class XunLongHelpPanel : MyPanel2
{
	protected override void OnInit()
	{
		base.OnInit();
		_depth = 3000;
	}

	protected override void OnShow()
	{
		// With no dragon info loaded, nothing is refreshed, so the panel keeps whatever it last
		// displayed.
		if (PluginMM.xunlong.model.DragonInfo == null)
		{
			return;
		}

		var rewards = new List<DragonTrainReward>();
		foreach (var reward in DB.DragonTrainRewardList)
		{
			if (reward.reward_id == PluginMM.xunlong.model.DragonInfo.reward_id)
			{
				rewards.Add(reward);
			}
		}

		FindChild<List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20436)).UpdateItems(rewards, OnInitItem);
		SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222344), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(722560), PluginMM.xunlong.model.DragonInfo.dragon_train_activity_lv));
	}

	void OnInitItem(GameObject item, DragonTrainReward info)
	{
		mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(189220), info.des);
		var item_list = mygui_ext.FindChild<List>(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(60166), false, true);
		var result_list = new List<EquipItem>();
		// equips holds id and count alternately, so each step reads two entries; [101, 5, 202, 1]
		// yields two items: 101×5 and 202×1.
		for (int i = 0; i < info.equips.Count; i += 2)
		{
			var info_item = new EquipItem();
			info_item.equip_id = ConvertUtils.ToInt(info.equips[i].ToString());
			info_item.stack_num = ConvertUtils.ToInt(info.equips[i + 1].ToString());
			result_list.Add(info_item);
		}

		item_list.UpdateItems(result_list, OnInitRewardDetail);
	}

	void OnInitRewardDetail(GameObject item, EquipItem info)
	{
		equip_ext.SetEquipBoxUI(item, info.equip_id, info.stack_num, 0, 2, true);
	}

	protected override void OnHide()
	{
	}

	void UpdateUI()
	{
	}

	protected override void OnClick(string id)
	{
		// Null ids are ignored; only the one matching id closes the panel.
		if (id == null)
		{
			return;
		}

		if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(258894))
		{
			Hide();
		}
	}
}
