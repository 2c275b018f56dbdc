/*
 * Shows the miaosha reward summary for a tollgate run. It reads the first raid reward from the
 * tollgate model and turns its silver and exp into pseudo equipment entries alongside any item
 * rewards, then fills a list widget with them. UpdateUI also sets the scene title and the role and
 * recommended stats, and starts two tasks: a pulsing icon and an exp bar animation. The exp
 * animation treats the role's current exp as already including the reward, so it works back to the
 * starting value. Hiding the panel sends a mystery-open request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

// 秒杀奖励结算面板
class TollgateMiaoshaRewardPanel : MyPanel2
{
	/// <summary>
	/// Pseudo equip ids that let exp and silver appear as list entries; GetAddExp matches
	/// EQUIP_ID_EXP to count exp.
	/// </summary>
	private const int EQUIP_ID_EXP = 89000001; // 经验
	private const int EQUIP_ID_SILVER = 89000002; // 银两
	/// <summary>
	/// Items with both this sort id and this function type count as exp items, and their
	/// function_value1 is the exp per unit.
	/// </summary>
	private const int EQUIP_SORT_ID_EXP_ITEM = 2101;
	private const int FUNCTION_TYPE_ADD_EXP = 16;

	private TollgateControl _tollgate_ctrl = PluginMM.tollgate;
	
	// ---------- LIFT CYCLE ----------

	protected override void OnInit()
	{
	}

	protected override void OnShow()
	{	
		UpdateUI();
	}
	
	protected override void OnHide()
	{
		// Runs on every hide, including the hide started by btn_ok.
		PluginMM.shop.model.SendMysteryOpen(110);
	}
	
	protected override void OnClick(string id)
	{
		switch(id)
		{
		case "btn_ok":
			PlayHide();
			break;
		}
	}
	
	// ---------- PRIVATE MEMBERS ----------
	
	private void UpdateUI()
	{
		if (!Visible)
			return;

		// Tollgate raid info must already be set, since its scene id is the lookup key for the
		// title and recommended stats.
		SceneBase scene_base = DB.SceneBaseMap[_tollgate_ctrl.model.tollgate_raid_info.scene_id];
		entity.Character role = PluginMM.role.model.role;
		string difficulty = string.Empty;
		if (scene_base.difficulty > 0)
			difficulty = Lang.GetString(Lang.TollgateUI_Difficulty + scene_base.difficulty.ToString());
		mygui_ext.SetText(FindChild("tf_tollgate_name", false, true), scene_base.title + " " + difficulty);
		
		{ // show tollgate extra info
			GameObject go_role_header = FindChild("sp_jl_sy", false, true);
			mygui_ext.SetText(mygui_ext.FindChild(go_role_header, "tf_fight_capacity_skill", false, true), Lang.GetString(Lang.TollgateUI_RoleInfo, role.fight_capacity, role.level));
			mygui_ext.SetText(mygui_ext.FindChild(go_role_header, "tf_level_skill", false, true), Lang.GetString(Lang.TollgateUI_RecommendInfo, scene_base.tj_fight_capacity, scene_base.tj_level));
		}
		
		List<EquipItem> equip_items;
		{ // show equips
			GameObject go_equip_items = FindChild("sp_jl_sy2", false, true);
			List tmp = go_equip_items.GetComponent<List>();
			List<TollgateRaidReward> rewards = _tollgate_ctrl.model.tollgate_raid_info.rewards;
			// Only the first reward entry is shown, so rewards needs at least one element.
			TollgateRaidReward reward = rewards[0];
			equip_items = new List<EquipItem>();
			if (reward.rewards_equips != null)
				equip_items = EquipUtils.EquipIdNumArr2EquipItems(reward.rewards_equips, null);
			
			if (reward.reward_silver > 0)
			{
				EquipItem silver = new EquipItem();
				silver.equip_id = EQUIP_ID_SILVER; // 银两
				// Pseudo entries get the negated id as ch_equip_id, e.g. -89000002 for silver.
				silver.ch_equip_id = -1 * silver.equip_id;
				silver.stack_num = reward.reward_silver;
				equip_items.Add(silver);
			}
			if (reward.reward_exp > 0)
			{
				EquipItem exp = new EquipItem();
				exp.equip_id = EQUIP_ID_EXP; // 经验
				exp.ch_equip_id = -1 * exp.equip_id;
				exp.stack_num = reward.reward_exp;
				equip_items.Add(exp);
			}
			
			tmp.UpdateItems<EquipItem>(equip_items, SetEquipItemData, 0);
			
			GameObject go_exp_info = FindChild("exp_info", false, true);
			// The exp total covers the exp entry and exp items, so the bar reflects both.
			int add_exp = GetAddExp(equip_items);
			
			// Passing role.exp - add_exp starts the bar at the pre-reward value, e.g. role.exp 500
			// with add_exp 300 starts from 200.
			StartTask("play_exp_bar_effect", PlayExpBarGrowEffect(go_exp_info, add_exp, role.level, role.exp - add_exp, role.upgrade_exp));
			StartTask("play_miaosha_icon", PlayMiaoshaIcon());
		}
	}
	
	private void SetEquipItemData(GameObject obj_equip_item, EquipItem equip_item_data)
	{
		equip_ext.SetEquipItemUI(obj_equip_item, equip_item_data.equip_id, equip_item_data.stack_num, true);
		EquipBase equip_base = DB.EquipBaseMap[equip_item_data.equip_id];
		// Titles of six or more characters are cut with CutStringFormat and a length of 5.
		if (equip_base.title.Length >= 6)
			mygui_ext.SetText(obj_equip_item, "name", StringUtils2.CutStringFormat(equip_base.title, 5));
	}

	private IEnumerator PlayMiaoshaIcon()
	{
		GameObject obj = FindChild("miaosha_face", false, true);
		obj.SetActive(true);
		yield return null;
		yield return null; // 等待miaosha_face显示一帧后开始变化动画
		int i = 1;
		Vector3 initial_scale = new Vector3(.5f, .5f, .5f);
		// The loop runs twice, for i = 1 and 2. Each pass grows the icon to 1.8, then shrinks it
		// to 0.5, before the final settle at 1.
		while (i++ <= 2)
		{
			initial_scale.Set(1.8f, 1.8f, 1.8f);
			yield return Task.Call(TweenUtils.Scale(obj.transform, initial_scale, .4f, easing.Circ.easeIn));
			initial_scale.Set(.5f, .5f, .5f);
			yield return Task.Call(TweenUtils.Scale(obj.transform, initial_scale, .2f, easing.Circ.easeIn));
		}
		initial_scale.Set(1f, 1f, 1f);
		yield return Task.Call(TweenUtils.Scale(obj.transform, initial_scale, .3f, easing.Circ.easeIn));
		yield return null;
		yield break;
	}
	
	private IEnumerator PlayExpBarGrowEffect(GameObject go_exp_progress_bar, int add_exp, int level, int exp, int upgrade_exp)
	{
		Character role = PluginMM.role.model.role;
		GameObject go_level = mygui_ext.FindChild(go_exp_progress_bar, "tf_level", false, true);
		GameObject go_exp_bar = mygui_ext.FindChild(go_exp_progress_bar, "exp_bar", false, true);
		ClipSlider incr_progress_bar = mygui_ext.FindChild<ClipSlider>(go_exp_bar, "jingyutiaobg", false, true); // 经验条
		GameObject go_value = mygui_ext.FindChild(go_exp_bar, "value", false, true); 
		Vector3 english_scale = new Vector3();
		const int max_wait_count = 300;

		yield return 300;
		
		mygui_ext.SetText(go_level, Lang.TollgateUI_Level + level);
		mygui_ext.SetText(go_value, string.Concat(BuilderConfig.lang_id == Lang.LangId_Cn ? Lang.TollgateUI_ExpLabel_Cn : Lang.TollgateUI_ExpLabel, exp, Lang.TollgateUI_EnterTollgate_Exp, upgrade_exp));
		float percent_begin = (float) exp / (float) upgrade_exp;
		float percent_end = (float) (exp + add_exp) / (float) upgrade_exp;
		// Clamped so the bar stops at full on a level-up, e.g. (900 + 300) / 1000 = 1.2 becomes 1.
		if (percent_end > 1f)
			percent_end = 1f;
		incr_progress_bar.Value = percent_begin;
		yield return Task.Call(TweenUtils.ExpGrowEffect(percent_begin, percent_end, incr_progress_bar, GetPlayExpEffectDuration(percent_begin, percent_end), false));
		
		mygui_ext.SetText(go_value, string.Concat(BuilderConfig.lang_id == Lang.LangId_Cn ? Lang.TollgateUI_ExpLabel_Cn : Lang.TollgateUI_ExpLabel, exp + add_exp, Lang.TollgateUI_EnterTollgate_Exp, upgrade_exp));
		// Without reaching upgrade_exp there is no level-up, so the animation ends here.
		if (exp + add_exp < upgrade_exp)
			yield break;
		
		// 升级：等待角色等级刷新
		int wait_count = 0;
		// Polls at most 300 times while the role still has the old level. If the level never
		// changes, the code goes on and shows the unchanged level.
		while (wait_count++ < max_wait_count && role.level == level)
			yield return 100;
		yield return 200;
		
		mygui_ext.SetText(go_level, Lang.TollgateUI_Level + role.level);
		english_scale.Set(1.2f, 1.2f, 1.2f);
		yield return Task.Call(TweenUtils.Scale(go_level.transform, english_scale, .15f, easing.Circ.easeIn, false));
		english_scale.Set(1f, 1f, 1f);
		yield return Task.Call(TweenUtils.Scale(go_level.transform, english_scale, .15f, easing.Circ.easeIn, false));
		
		// The second pass fills from 0 to the role's current exp over its new upgrade_exp, so only
		// one level-up is animated.
		int exp_int = role.exp;
		percent_begin = 0;
		percent_end = (float) exp_int / (float) role.upgrade_exp;
		incr_progress_bar.Value = percent_begin;
		mygui_ext.SetText(go_value, string.Concat(BuilderConfig.lang_id == Lang.LangId_Cn ? Lang.TollgateUI_ExpLabel_Cn : Lang.TollgateUI_ExpLabel, exp_int, Lang.TollgateUI_EnterTollgate_Exp, role.upgrade_exp));
		yield return Task.Call(TweenUtils.ExpGrowEffect(percent_begin, percent_end, incr_progress_bar, GetPlayExpEffectDuration(percent_begin, percent_end), false));
	}
	
	// 计算奖励物品中的经验值
	private int GetAddExp(List<EquipItem> equip_items) 
	{
		// A null list adds no exp.
		if (equip_items == null) {
			return 0;
		}
		SafeDictionary<int, EquipBase> equip_bases = DB.EquipBaseMap;
		int add_exp = 0;
		foreach (EquipItem item in equip_items) {
			if (item.equip_id == EQUIP_ID_EXP) {
				add_exp += item.stack_num;
			}
			else
			{
				// Every non-exp entry, including the silver pseudo id, is looked up in
				// EquipBaseMap.
				EquipBase equip_base = equip_bases[item.equip_id];
				if (equip_base.equip_sort_id == EQUIP_SORT_ID_EXP_ITEM
				    && equip_base.function_type == FUNCTION_TYPE_ADD_EXP)
				{
					// E.g. function_value1 100 with stack_num 3 adds 300.
					add_exp += equip_base.function_value1 * item.stack_num;
				}
			}
		}
		return add_exp;
	}
	
	// 计算升级经验应该需要的时间
	private float GetPlayExpEffectDuration(float begin, float stop)
	{
		float percent = stop - begin;
		float time = 0;
		// The duration follows the filled fraction, e.g. 0.2 to 0.7 is 0.5, which gives 0.5
		// seconds. Any fraction below 0.3 gets 0.4 seconds.
		if (percent >= .8)
			time = .7f;
		else if (percent >= .6)
			time = .6f;
		else if (percent >= .3)
			time = .5f;
		else if (percent >= .15)
			time = .4f;
		else
			time = .4f;
		return time;
	}
	
}
