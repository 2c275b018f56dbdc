/*
 * Shows the result of a tollgate raid: one row per raid round listing its rewards as items, plus
 * an animated experience bar for the role. On show, UpdateUI fills a List component from the
 * tollgate model's raid rewards. SetEquipBarData builds each row and SetEquipItemData builds each
 * item. When there are two or more rows, the reward bar is also scrolled. GetAddExp totals the
 * experience gained, and PlayExpBarGrowEffect animates the bar up from the role's experience
 * before the raid. If the bar fills, it waits for the role's level to change and then animates the
 * remainder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

internal class TollgateRaidRewardPanel : MyPanel2
{
	/// <summary>
	/// The tollgate control is read once when the panel is constructed; UpdateUI reads raid_info
	/// from its model.
	/// </summary>
	private TollgateControl _tollgate_ctrl = PluginMM.tollgate;

	protected override void OnInit()
	{
	}

	protected override void OnShow()
	{
		UpdateUI();
	}

	protected override void OnHide()
	{
		// This request is sent every time the panel hides, whichever way it was closed.
		PluginMM.shop.model.SendMysteryOpen(131);
	}

	protected override void OnClick(string id)
	{
		switch (id)
		{
		case "continue_tollgate":
			PlayHide();
			break;
		}
	}

	private IEnumerator MoveRaidUI()
	{
		// Waiting one frame gives the rows created by UpdateItems time to be laid out before their
		// rect heights are read.
		yield return null;
		GameObject box_show = FindChild("box_show");
		GameObject reward_box = box_show.FindChild("equip_items_show_bar");
		RectTransform reward_box_rt = reward_box.GetComponent<RectTransform>();
		// The target anchored y is the content height minus the visible box height, for example
		// 600 - 400 = 200. The bar is tweened there over one second.
		float offset_y = reward_box_rt.rect.height - box_show.GetComponent<RectTransform>().rect.height;
		Vector2 after_anchored_pos = new Vector2(reward_box_rt.anchoredPosition.x, offset_y);
		yield return Task.Call(TweenUtils.MovePos(reward_box_rt, after_anchored_pos, 1f));
	}

	private void UpdateUI()
	{
		if (Visible)
		{
			GameObject box_show = FindChild("box_show");
			GameObject equip_bar = box_show.FindChild("equip_items_show_bar");
			List cmp_list = equip_bar.GetComponent<List>();
			List<TollgateRaidReward> rewards = _tollgate_ctrl.model.tollgate_raid_info.rewards;
			cmp_list.UpdateItems(rewards, SetEquipBarData);
			// Zero or one row does not trigger the scroll task.
			bool only_reward_equip = rewards.Count <= 1;
			if (!only_reward_equip)
			{
				StartTask("box_show", MoveRaidUI());
			}
			Character role = PluginMM.role.model.role;
			GameObject go_exp_progress_bar = FindChild("role_list_item/progress_bar");
			int add_exp = GetAddExp(_tollgate_ctrl.model.tollgate_raid_info.rewards);
			// The animation starts at role.exp minus the summed gain, so role.exp is treated as
			// the value after the raid. For example, exp 500 with 120 gained animates from 380.
			StartTask("exp", PlayExpBarGrowEffect(go_exp_progress_bar, add_exp, role.level, role.exp - add_exp, role.upgrade_exp));
		}
	}

	private void SetEquipBarData(GameObject obj_equip_bar, TollgateRaidReward raid_reward)
	{
		GameObject obj = obj_equip_bar.FindChild("name_bg/raid_num");
		mygui_ext.SetText(obj, Lang.GetString("COMBAT_WIN_TIMES", raid_reward.raid_num));
		List list = obj_equip_bar.FindChild<List>("reward_items");
		List<EquipItem> items = new List<EquipItem>();
		EquipItem tmp_equip;
		// When the round has no equips, items stays empty and only the silver and exp entries
		// below can be added.
		if (raid_reward.rewards_equips != null)
		{
			List<EquipItem> equip_items_data = EquipUtils.EquipIdNumArr2EquipItems(raid_reward.rewards_equips);
			items = equip_items_data;
		}
		if (raid_reward.reward_silver > 0)
		{
			// Silver and experience are shown as synthetic items with fixed ids, 89000002 and
			// 89000001. Their ch_equip_id is the negated id.
			tmp_equip = new EquipItem();
			tmp_equip.equip_id = 89000002;
			tmp_equip.ch_equip_id = -1 * tmp_equip.equip_id;
			tmp_equip.stack_num = raid_reward.reward_silver;
			items.Add(tmp_equip);
		}
		if (raid_reward.reward_exp > 0)
		{
			tmp_equip = new EquipItem();
			tmp_equip.equip_id = 89000001;
			tmp_equip.ch_equip_id = -1 * tmp_equip.equip_id;
			tmp_equip.stack_num = raid_reward.reward_exp;
			items.Add(tmp_equip);
		}
		list.UpdateItems(items, SetEquipItemData);
	}

	private void SetEquipItemData(GameObject obj_equip_item, EquipItem equip_item_data)
	{
		equip_ext.SetEquipItemUI(obj_equip_item, equip_item_data.equip_id, equip_item_data.stack_num, true);
		EquipBase equip_base = DB.EquipBaseMap[equip_item_data.equip_id];
		// Titles of six or more characters are replaced with a version cut at 5. Shorter titles
		// keep the label set by SetEquipItemUI.
		if (equip_base.title.Length >= 6)
		{
			mygui_ext.SetText(obj_equip_item, "label", StringUtils2.CutStringFormat(equip_base.title, 5));
		}
	}

	private IEnumerator PlayExpBarGrowEffect(GameObject go_exp_progress_bar, int add_exp, int level, int exp, int upgrade_exp)
	{
		Character role = PluginMM.role.model.role;
		GameObject obj_current_level = go_exp_progress_bar.FindChild("current_level");
		GameObject obj_progress = go_exp_progress_bar.FindChild("progress");
		ClipSlider cs = obj_progress.FindChild<ClipSlider>("progress_bar");
		GameObject show_text = obj_progress.FindChild("show_text");
		yield return 300;
		mygui_ext.SetText(obj_current_level, "Lv." + level);
		object[] obj = new object[4]
		{
			(BuilderConfig.lang_id == "2") ? "Battle XP " : string.Empty,
			exp,
			" / ",
			upgrade_exp
		};
		mygui_ext.SetText(show_text, string.Concat(obj));
		float play_exp_percent = (float)exp / (float)upgrade_exp;
		float gain_exp_percent = (float)(exp + add_exp) / (float)upgrade_exp;
		// The first phase stops at a full bar. Any experience beyond the bar is shown in the
		// second phase after the level-up.
		if (gain_exp_percent > 1f)
		{
			gain_exp_percent = 1f;
		}
		cs.Value = play_exp_percent;
		yield return Task.Call(TweenUtils.ExpGrowEffect(play_exp_percent, gain_exp_percent, cs, GetPlayExpEffectDuration(play_exp_percent, gain_exp_percent)));
		object[] obj2 = new object[4]
		{
			(BuilderConfig.lang_id == "2") ? "Battle XP " : string.Empty,
			exp + add_exp,
			" / ",
			upgrade_exp
		};
		mygui_ext.SetText(show_text, string.Concat(obj2));
		// If the total stays below upgrade_exp, no level-up happened and the coroutine ends here.
		if (exp + add_exp < upgrade_exp)
		{
			yield break;
		}
		int wait_count = 0;
		// Polls up to 300 times, waiting 100 each time, until role.level differs from the starting
		// level. It continues anyway once the polls run out.
		while (wait_count++ < 300 && role.level == level)
		{
			yield return 100;
		}
		yield return 200;
		mygui_ext.SetText(obj_current_level, "Lv." + role.level);
		Vector3 scale = new Vector3(1.2f, 1.2f, 1.2f);
		yield return Task.Call(TweenUtils.Scale(obj_current_level.transform, scale, 0.15f, easing.Circ.easeIn));
		scale = new Vector3(1f, 1f, 1f);
		yield return Task.Call(TweenUtils.Scale(obj_current_level.transform, scale, 0.15f, easing.Circ.easeIn));
		// The second phase restarts the bar from empty and fills it to the role's current exp over
		// its new upgrade_exp.
		int remain_exp = role.exp;
		play_exp_percent = 0f;
		gain_exp_percent = (float)remain_exp / (float)role.upgrade_exp;
		cs.Value = play_exp_percent;
		object[] obj3 = new object[4]
		{
			(BuilderConfig.lang_id == "2") ? "Battle XP " : string.Empty,
			remain_exp,
			" / ",
			role.upgrade_exp
		};
		mygui_ext.SetText(show_text, string.Concat(obj3));
		yield return Task.Call(TweenUtils.ExpGrowEffect(play_exp_percent, gain_exp_percent, cs, GetPlayExpEffectDuration(play_exp_percent, gain_exp_percent)));
	}

	/// <summary>
	/// Per round, adds experience carried by reward items plus the round's reward_exp.
	/// </summary>
	private int GetAddExp(List<TollgateRaidReward> raid_rewards)
	{
		int result = 0;
		foreach (TollgateRaidReward item in raid_rewards)
		{
			if (item.rewards_equips != null)
			{
				List<EquipItem> equip_items = EquipUtils.EquipIdNumArr2EquipItems(item.rewards_equips);
				result += GetAddExp(equip_items);
			}
			if (item.reward_exp > 0)
			{
				result += item.reward_exp;
			}
		}
		return result;
	}

	private int GetAddExp(List<EquipItem> equip_items)
	{
		SafeDictionary<int, EquipBase> equip_base_map = DB.EquipBaseMap;
		int result = 0;
		if (equip_items == null)
		{
			return 0;
		}
		foreach (EquipItem item in equip_items)
		{
			// The experience item counts by its stack size. Other items count only when sort id
			// 2101 and function type 16 match; they add function_value1 per unit, so a value of 50
			// with a stack of 3 adds 150.
			if (item.equip_id == 89000001)
			{
				result += item.stack_num;
				continue;
			}
			EquipBase equip_base = equip_base_map[item.equip_id];
			if (equip_base.equip_sort_id == 2101 && equip_base.function_type == 16)
			{
				result += equip_base.function_value1 * item.stack_num;
			}
		}
		return result;
	}

	/// <summary>
	/// Maps the filled fraction to seconds: below 0.3 gives 0.4 (negative lengths included), below
	/// 0.6 gives 0.5, below 0.8 gives 0.6, otherwise 0.7. For example, 0.2 to 0.9 has length 0.7
	/// and gives 0.6.
	/// </summary>
	private float GetPlayExpEffectDuration(float begin, float stop)
	{
		float length = stop - begin;
		float duration2;
		if (length < 0.15)
		{
			duration2 = 0.4f;
		}
		else if (length < 0.3)
		{
			duration2 = 0.4f;
		}
		else if (length < 0.6)
		{
			duration2 = 0.5f;
		}
		else if (length < 0.8)
		{
			duration2 = 0.6f;
		}
		else
		{
			duration2 = 0.7f;
		}
		return duration2;
	}
}
