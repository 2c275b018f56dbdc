/*
 * Shows the result panel after an event scene is cleared. Show stores the scene id, clear time,
 * reward list and click callback, then displays the panel, and OnShow runs UpdateUI. UpdateUI
 * sorts the rewards, fills in the title, time and reward list, and for scenes of sort id 3 starts
 * a coroutine that animates the player's experience bar, including one level-up. The reward list
 * is sorted in place, so the caller's list is reordered too.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using easing;
using mygui2;
using entity;

/// <summary>
/// 事件副本通关结果界面
/// </summary>
class EventScenePassOKPanel : MyPanel2{
    private EventSceneControl _ctrl;

	public int passed_scene_id;
	public List<EquipItem> passed_reward_equips;
	public int passed_use_time;

	// 装备基础信息
	SafeDictionary<int, EquipBase> EquipBaseMap = DB.EquipBaseMap;

	/// <summary>
	/// Raised from OnClick on every click; Show fills it by casting click_back_fn to Action.
	/// </summary>
	public event Action OnClickOk;

	protected override void OnInit(){
	}

	protected override void OnShow(){
		UpdateUI();
	}

	protected override void OnHide(){
	}

	public override bool OnPressBack(){
		return true;
	}

	/// <summary>
	/// Any other control hides the panel before the callback runs, while btn_click_screen only runs
	/// the callback.
	/// </summary>
	protected override void OnClick(string id){
		if(id != "btn_click_screen"){
			PlayHide();
		}
		this.OnClickOk();
	}

	/// <summary>
	/// 打开界面
	/// </summary>
	/// <param name="scene_id">副本Id.</param>
	/// <param name="passed_use_time">通关用时</param>
	/// <param name="reward_equips">获得物品列表.</param>
	/// <param name="click_back_fn">按任意处的回调函数</param>
	public static EventScenePassOKPanel Show(int scene_id, int passed_use_time, List<EquipItem> reward_equips, object click_back_fn){
		var p = new EventScenePassOKPanel();
		p.passed_scene_id = scene_id;
        p.passed_use_time = passed_use_time;
        p.passed_reward_equips = reward_equips;
		// Casting throws InvalidCastException if click_back_fn is not an Action, and a null
		// argument stays null.
		p.OnClickOk = (Action)click_back_fn;

		// Fields are assigned before Show so they are in place whenever OnShow runs UpdateUI.
		p.Show();
		return p;
	}

	/// <summary>
	/// 装备排序：按品质
	/// </summary>
	private int _reward_cmp(EquipItem a, EquipItem b)
	{
		EquipBase AEquip = EquipBaseMap[a.equip_id];
		EquipBase BEquip = EquipBaseMap[b.equip_id];

		// 按品质降序排序
		if (AEquip.quality >= BEquip.quality)
		{
			// Higher quality sorts first: quality 5 against 3 returns -1, equal qualities return
			// 0.
			if (AEquip.quality <= BEquip.quality)
			{
				return 0;
			}
			return -1;
		}
		return 1;
	}

	private int _reward_cmp_emeng(EquipItem a, EquipItem b)
	{
		EquipBase AEquip = EquipBaseMap[a.equip_id];
		EquipBase BEquip = EquipBaseMap[b.equip_id];

		bool a_is_fir = EquipUtils.IsEMengSublineFirstEquip(a.equip_id);
		bool b_is_fir = EquipUtils.IsEMengSublineFirstEquip(b.equip_id);
		// First equips of the EMeng subline go ahead of all other items whatever their quality,
		// and quality descending applies only within each group.
		if (a_is_fir && !b_is_fir) return -1;
		if (!a_is_fir && b_is_fir) return 1;

		// 按品质降序排序
		if (AEquip.quality >= BEquip.quality)
		{
			if (AEquip.quality <= BEquip.quality)
			{
				return 0;
			}
			return -1;
		}
		return 1;
	}
    
    private void UpdateUI()
    {
		// UpdateUI does nothing unless the panel is visible.
		if (!Visible)
			return;

		var scene_base = DB.SceneBaseMap[passed_scene_id];

		// 装备排序
		if(scene_base.scene_sort_id == 27)
			passed_reward_equips.Sort(_reward_cmp_emeng);
		else
			passed_reward_equips.Sort(_reward_cmp);

		// 设置title
		string sce_diff = "";
        // A positive difficulty becomes a localization key, for example 2 gives
        // "@instance_difficulty_2".
        if (scene_base.difficulty > 0)
			sce_diff = Lang.GetString("@instance_difficulty_" + scene_base.difficulty.ToString());
        
		mygui_ext.SetText(FindChild("txt_state", false, true), scene_base.title + " " + HtmlUtils.SetColor(sce_diff, UnityEngine.UI.TextStyleId.COLOR_GOLD));

        // 设置挑战用时
        string text = TimeUtils.Format_Time_By_Seconds(passed_use_time, false);
        mygui_ext.SetText(FindChild("txt_use_time", false, true), text);

		// 更新item列表
        var rewardlist = FindChild<UnityEngine.UI.List>("main_nomal/cop/cop_reward_list", false, true);
		// SetEquipItemData fills each list entry from the matching reward.
		rewardlist.UpdateItems<EquipItem>(passed_reward_equips, SetEquipItemData, 0);

		// 获得经验进度条
		var obj_exp_progress_bar = base.FindChild("main_nomal/obj_exp_progress_bar", false, true);
		// The bar is shown only for scene sort id 3, and other scenes return before the animation
		// starts.
		obj_exp_progress_bar.SetActive(scene_base.scene_sort_id == 3);

		if (scene_base.scene_sort_id != 3)
			return;

		StartTask("PlayExpBarGrowEffect", PlayExpBarGrowEffect(obj_exp_progress_bar, GetAddExp(passed_reward_equips)));
	}

	private IEnumerator PlayExpBarGrowEffect(GameObject go_exp_progress_bar, int add_exp)
	{
		var player = PluginMM.role.model.role;	// 玩家角色信息
		var go_lv = mygui_ext.FindChild(go_exp_progress_bar, "txt_roleLevel", false, true);
		var go_bar = mygui_ext.FindChild(go_exp_progress_bar, "img_expBg/bar_upgradeNum", false, true);
		var clip_slider = mygui_ext.FindChild<UnityEngine.UI.ClipSlider>(go_bar, "bar_upgradeNum_bar", false, true);
		var go_txt_num = mygui_ext.FindChild(go_bar, "txt_num", false, true);

		mygui_ext.SetText(go_lv, "Lv." + player.level);
		// The label is Chinese only when lang_id is "zh_cn", otherwise "EXP: ".
		mygui_ext.SetText(go_txt_num, (BuilderConfig.lang_id == "zh_cn" ? "经验值：" : "EXP: ") + player.exp + "/" + player.upgrade_exp);

		// With exp 300, upgrade_exp 1000 and add_exp 900, begin is 0.3 and stop 1.2 is clamped to
		// 1.0.
		float begin = (float)player.exp / (float)player.upgrade_exp;
		float stop = (float)(player.exp + add_exp) / (float)player.upgrade_exp;
		if (stop > 1f)
			stop = 1f;

		clip_slider.Value = begin;
		yield return Task.Call(TweenUtils.ExpGrowEffect(begin, stop, clip_slider, GetPlayExpEffectDuration(begin, stop), false));

		mygui_ext.SetText(go_txt_num, (BuilderConfig.lang_id == "zh_cn" ? "经验值：" : "EXP: ") + (player.exp + add_exp) + "/" + player.upgrade_exp);

		// A total equal to upgrade_exp still takes the level-up path, with zero left over.
		if (player.exp + add_exp < player.upgrade_exp)
			yield break;

		yield return 50;

		// 升级了
		mygui_ext.SetText(go_lv, "Lv." + (player.level + 1));

		// The level text pulses to 1.2 scale and back, 0.15 seconds each way.
		var v3_target_scale = new Vector3(1.2f, 1.2f, 1.2f);
		yield return Task.Call(TweenUtils.Scale(go_lv.transform, v3_target_scale, 0.15f, Circ.easeIn, false));
		yield return Task.Call(TweenUtils.Scale(go_lv.transform, new Vector3(1, 1, 1), 0.15f, Circ.easeIn, false));

		int offset = (player.exp + add_exp) - player.upgrade_exp;	// 剩余经验(超出升级部分)
		begin = 0f;
		// Continuing the example, 1200 - 1000 leaves an offset of 200, so the bar refills from 0
		// to 0.2.
		stop = (float)offset / (float)player.upgrade_exp;

		clip_slider.Value = begin; // 重置为0
		mygui_ext.SetText(go_txt_num, (BuilderConfig.lang_id == "zh_cn" ? "经验值：" : "EXP: ") + offset + "/" + player.upgrade_exp);

		yield return Task.Call(TweenUtils.ExpGrowEffect(begin, stop, clip_slider, GetPlayExpEffectDuration(begin, stop), false));
    }

    /// <summary>
    ///设置装备UI
    /// </summary>
    private void SetEquipItemData(GameObject obj_equip_item, EquipItem equip_item_data)
    {
        var eb = EquipBaseMap[equip_item_data.equip_id];

        equip_ext.SetEquipItemUI(obj_equip_item, equip_item_data.equip_id, equip_item_data.stack_num, true);
    }

	/// <summary>
	/// Returns 0 for a null list. Item 89000001 adds its stack_num directly. Other items add
	/// function_value1 × stack_num only when equip_sort_id is 2101 and function_type is AddRoleExp,
	/// so 3 items of value 100 give 300.
	/// </summary>
	private int GetAddExp(List<EquipItem> equip_items)
	{
		if (equip_items == null)
            return 0;

		int num = 0;
		foreach (var it in equip_items)
		{
			if (it.equip_id == 89000001)
			{
				num += it.stack_num;
			}
            else
            {
				var equip_base = EquipBaseMap[it.equip_id];
				if (equip_base.equip_sort_id == 2101 && equip_base.function_type == (int)EquipItemAddtionalFuncType.AddRoleExp)
				{
					num += equip_base.function_value1 * it.stack_num;
				}
			}
		}

		return num;
	}

	private float GetPlayExpEffectDuration(float begin, float stop)
	{
		// Longer fills animate slower: a distance of 0.8 or more takes 0.7 s, 0.6 or more takes
		// 0.6 s, 0.3 or more takes 0.5 s, and anything shorter takes 0.4 s. From 0.3 to 1.0 the
		// distance is 0.7, which gives 0.6 s.
		var distance = stop - begin;
		float duration = 0.7f;
		if (distance >= 0.8f)
			duration = 0.7f;
		else if (distance >= 0.6f)
			duration = 0.6f;
		else if (distance >= 0.3f)
			duration = 0.5f;
		else if (distance >= 0.15f)
			duration = 0.4f;
		else
			duration = 0.4f;

		return duration;
	}
}
