/*
 * Drives the equipment refinement tab. The left list shows the non-empty equipment bar slots, and
 * the right panel shows the selected slot's refinement level, its current and next effect values,
 * what the next level consumes, and progress toward the next cumulative refinement reward. The
 * selection lives in the toggle group under "zhbei_bar_items". GetSelOrderBy reads it and caches
 * the slot id and equip base that UpdateEquipJinglianUI and its helpers rely on, so it has to run
 * before those fields are used. Model updates and sub-tab selection funnel into UpdateUI, which
 * rebuilds the list and then the detail panel, and does nothing while the tab is hidden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using entity;

/// <summary>
/// 装备精炼逻辑
/// </summary>
class EquipBarJinglianLogic : UiLogicSelTab {

	EquipStrongControl _equip_strong_ctrl;
	EquipBarControl _equip_bar_ctrl;
	GameObject _obj_zhbei_bar_items;//装备列表UI
	/// <summary>
	/// Zero means no slot is selected. Only GetSelOrderBy writes this field.
	/// </summary>
	int _cur_sel_order_by;//当前选择的槽id
	/// <summary>
	/// Null whenever _cur_sel_order_by is zero. Set together with it from the selected toggle's
	/// data.
	/// </summary>
	EquipBase _cur_sel_equip_base;//当前选择的装备

	public override void ResetLogicOrder()
	{
		_is_always_show_child_view = true;
		base.ResetLogicOrder();
	}

	public int CurSelOrderBy {
		get { return _cur_sel_order_by; }
	}

	protected override void OnInit()
	{
		_obj_zhbei_bar_items = FindChild("zhbei_bar_items");
		// Removed again in OnTerm, so a terminated tab stops receiving per-slot level updates.
		_equip_bar_ctrl.model.OnEquipBarItemStrongUpdate += OnEquipBarItemStrongUpdate;
	}

	protected override void OnTerm()
	{
		_equip_bar_ctrl.model.OnEquipBarItemStrongUpdate -= OnEquipBarItemStrongUpdate;
	}

	protected override void OnShow () {
		// The list is filled before the parent's pending sub-tab is applied, so the slot item it
		// selects already exists.
		UpdateUI ();
		EquipStrongMainPanel logic = GetParentLogic() as EquipStrongMainPanel;
		if (!string.IsNullOrEmpty (logic.sel_sub_tab_name)) {
			SelSubTab (logic);
		}
	}

	protected override void OnHide () {

	}

	protected override void OnClick (string id) {

		if ("btn_jianglian" == id) {//精炼
			DoEquipBarJinglian ();
		}else if ("btn_get_equip_bar" == id) {
			// Uses the slot cached by the last GetSelOrderBy. The dictionary indexers throw if
			// that slot has no entry.
			ChItemBar item_bar = _equip_bar_ctrl.model.chItemBarDic [_cur_sel_order_by];
			EquipBase equip_base = DB.EquipBaseMap [item_bar.equip_id];
			ChItemStrong item_strong = _equip_bar_ctrl.model.chItemStrongDic [_cur_sel_order_by];
			// Asks for the item needed to reach the next level (jl_lev + 1) and opens the
			// acquisition view for it.
			int equip_id = EquipUtils.GetJinglianNeedEquipId (equip_base.equip_sort_id, equip_base.prof, item_strong.jl_lev + 1);
			PluginMM.packageControl.ShowItemGet (equip_id);
		} else if ("btn_reach_effect" == id) {
			_equip_strong_ctrl.ShowJinglianReachEffectPanel ();
		}
		
	}

	protected override void OnChange (string id) {
		switch (id)
		{
			case "rb":
			{
				// Re-reads the toggle selection, so the slot copied to the parent panel below is
				// the newly chosen one.
				UpdateEquipJinglianUI();
				EquipStrongMainPanel parent_logic = (EquipStrongMainPanel)GetParentLogic();
				parent_logic.sel_chitem_bar_order_by = _cur_sel_order_by;
				// SetZhBeiItemData names items "bar_item_<order_by>", so this id matches the one
				// it added.
				string flag_id = "item_jinglian_new_flag_" + _cur_event_data.item.gameObject.name;
				bool has_flag = mygui2.UILogic.HasFlag(flag_id);
				if (has_flag)
				{
					// The red dot is cleared on the first selection after it appears. The strong
					// control is also told, using the slot stored on the item.
					mygui2.UILogic.RemoveFlag(flag_id);
					ChItemBar item_bar = mygui_ext.GetData(_cur_event_data.item) as ChItemBar;
					_equip_strong_ctrl.CancelJinglianRedFlag(item_bar.order_by);
				}
			}
				break;
		}
	}

	public void OnEquipBarItemUpdate (ChItemBar item_data)
	{
		UpdateUI();
	}
	public void OnGetEquipBarInfo()
	{
		UpdateUI();
	}

	//获得槽精炼等级信息
	public void OnGetEquipBarStrongInfo()
	{
		// Returns early while the tab is hidden.
		if (Visible)
		{
			UpdateUI();
		}
	}

	//槽物品精练等级更新
	public void OnEquipBarItemStrongUpdate(ChItemStrong item_strong)
	{
		// While hidden, the badge is left untouched. UpdateUI rebuilds it on the next show.
		if (!Visible) {
			return;
		}
		int jl_lev = item_strong.jl_lev;
		// This path depends on the item names assigned in SetZhBeiItemData. Level 0 hides the
		// badge and empties its text.
		GameObject go_jl_lev = FindChild("zhbei_bar_items/bar_item_" + item_strong.order_by + "/jl_lev");
		go_jl_lev.SetActive(jl_lev > 0);
		mygui_ext.SetText(mygui_ext.FindChild(go_jl_lev, "txt"), jl_lev > 0 ? jl_lev.ToString() : "");
		UpdateEquipJinglianUI();
	}

	//物品栏更新
	public void OnPackageItemUpdate()
	{
		UpdateUI();
	}

	//装备精炼
	public void OnEquipBarJinglian(int baoji_multi)
	{
	}

	public override void OnSelSubTab(string sel_sub_id)
	{
		if (!Visible) {
			return;
		}
		if (string.IsNullOrEmpty (sel_sub_id)) {
			return;
		}

		// The sub-tab id is a slot order_by in decimal. A non-numeric string makes Convert.ToInt32
		// throw FormatException, and values of zero or below are ignored.
		int order_by = Convert.ToInt32(sel_sub_id);
		if (order_by > 0) {
			GameObject parent_go_items = FindChild("zhbei_bar_items");

			UnityEngine.UI.List list_items = parent_go_items.GetComponent<UnityEngine.UI.List>();
			ChItemBar item_bar = _equip_bar_ctrl.model.chItemBarDic[order_by];
			// A ch_equip_id of 0 means the slot holds no equipment, and the current selection is
			// kept.
			bool is_equip = item_bar.ch_equip_id != 0;
			if (is_equip) {
				// The item is selected before the refresh so that GetSelOrderBy, called inside
				// UpdateEquipJinglianUI, sees the new toggle.
				list_items.SelectItemByData (item_bar, true, true);
				UpdateEquipJinglianUI();
				EquipStrongMainPanel logic = GetParentLogic() as EquipStrongMainPanel;
				logic.sel_chitem_bar_order_by = GetSelOrderBy ();
			}
		}
	}

	void UpdateUI()
	{
		if (!Visible) {
			return;
		} else {
			// The list is rebuilt first because the detail panel takes its selection from the
			// list's toggles.
			UpdateZhBeiListUI ();
			UpdateEquipJinglianUI();
		}
	}
	void UpdateZhBeiListUI()
	{
		GameObject go_left_list_zhbei = FindChild("zhbei_bar_items");
		UnityEngine.UI.List list_par = go_left_list_zhbei.GetComponent<UnityEngine.UI.List>();
		List<ChItemBar> item_bar_list = _equip_bar_ctrl.model.GetNoEmptyBarItems(false);
		list_par.UpdateItems<ChItemBar>(item_bar_list, SetZhBeiItemData, 0);
	}

	void SetZhBeiItemData(GameObject obj_zhbei_bar_item,ChItemBar item_data)
	{
		mygui_ext.SetData(obj_zhbei_bar_item, item_data);
		// Other methods rely on this name: the red-dot flag ids and the level-badge path in
		// OnEquipBarItemStrongUpdate.
		obj_zhbei_bar_item.name = "bar_item_" + item_data.order_by;

		Dictionary<int,ChItemStrong> item_strong_dict = _equip_bar_ctrl.model.chItemStrongDic;
		GameObject obj_equip_box = mygui_ext.FindChild(obj_zhbei_bar_item,"item_bg");
		// Every listed slot must have an entry in the strong dictionary, or the indexer throws
		// KeyNotFoundException.
		ChItemStrong item_strong = item_strong_dict[item_data.order_by];

		//装备图标
		equip_ext.SetItemBarEquipBoxUI(obj_equip_box, item_data.equip_id, item_strong.level, -1);

		//精练名称
		string zhbei_effect_name = EquipUtils.GetZhBeiEffectName (item_data.equip_id);

		//装备在部位的名称
		string str_order_by_name = EquipUtils.GetEquipBarOrderByName(item_data.order_by);
		mygui_ext.SetText (mygui_ext.FindChild (obj_zhbei_bar_item, "item_name"), str_order_by_name);
		mygui_ext.SetText (mygui_ext.FindChild (obj_zhbei_bar_item, "bar_name"), "精炼到" + zhbei_effect_name);

		EquipBase base1 = DB.EquipBaseMap[item_data.equip_id];
		
		//精练红点提示
		bool has_jl_red_flag = _equip_strong_ctrl.IsEnJinglianRedFlag (item_data);
		// The flag is added or removed on every rebuild, so it follows the current result of
		// IsEnJinglianRedFlag.
		string flag_id = "item_jinglian_new_flag_" + obj_zhbei_bar_item.name;
		if (has_jl_red_flag)
		{
			mygui2.UILogic.AddFlag(flag_id, mygui2.FlagType.New, null, false, -14, -19);
		}
		else
		{
			mygui2.UILogic.RemoveFlag(flag_id);
		}
	}

	void UpdateEquipJinglianUI()
	{
		if (!Visible) {
			return;
		}
		// Called only to refresh the cached slot and equip base. Its return value is ignored.
		GetSelOrderBy ();
		if (_cur_sel_order_by <= 0) {
			FindChild ("go_right_content").SetActive (false);
			mygui_ext.SetTextAndActive (FindChild ("go_right_add"), Lang.GetString ("jinglian_no_equip"));
			return;
		}
		//处理血色品质精练展示
		bool is_xue_se = _cur_sel_equip_base.quality >= 7;
		if (!is_xue_se) {
			FindChild ("go_right_content").SetActive (false);
			mygui_ext.SetTextAndActive (FindChild ("go_right_add"), Lang.GetString ("jinglian_quality_limit"));
			return;
		}
		GameObject go_right_content = FindChild("go_right_content");
		go_right_content.SetActive(true);
		FindChild("go_right_add").SetActive (false);
		equip_ext.SetEquipTitle (mygui_ext.FindChild (go_right_content, "equip_title1"),_cur_sel_equip_base);
		//处理装备精炼
		ChItemStrong item_strong = _equip_bar_ctrl.model.chItemStrongDic [_cur_sel_order_by];
		equip_ext.SetItemBarEquipBoxUI (mygui_ext.FindChild (go_right_content ,"item_icon"), _cur_sel_equip_base.id, item_strong.level, -1);
		UpdateJinglianInfoUI (go_right_content, item_strong);
		//精练达成效果
		EquipExtEffectBase jinglian_ext_effect = EquipUtils.GetJinglianAddiEffects (PluginMM.equipBarControl.model.ChItemStrongInfo.reach_jl_lev);
		GameObject go_btn_reach_effect = mygui_ext.FindChild (go_right_content, "btn_reach_effect");
		mygui_ext.SetText (go_btn_reach_effect, "精炼到" + jinglian_ext_effect.cond_value + "级激活");
		UpReachEffectProcessUI (go_btn_reach_effect);
	}

	void UpReachEffectProcessUI(GameObject go_btn_reach_effect)
	{
		PlayEffect("3_ui_lizi_42",go_btn_reach_effect, Vector2.zero, 5f, -5);
		ChItemStrongsInfo reach_strong_info = PluginMM.equipBarControl.model.ChItemStrongInfo;
		GameObject go_left_label = mygui_ext.FindChild (go_btn_reach_effect, "bg_text");

		//下一个精练达成效果
		EquipExtEffectBase jinglian_ext_effect = EquipUtils.GetNextJinglianAddiEffects (reach_strong_info.reach_jl_lev);
		bool has_next_effect;
		if (jinglian_ext_effect != null) {
			has_next_effect = jinglian_ext_effect.id != 0;
		} else {
			has_next_effect = false;
		}
		if (has_next_effect) {
			mygui_ext.SetActiveIfNeed (go_left_label, true);
			GameObject go_bar = mygui_ext.FindChild(go_left_label, "bar");
			GameObject go_right_label = mygui_ext.FindChild (go_left_label, "bg_text2");
			int lv = reach_strong_info.next_jl_lev_cnt;
			// Progress is always out of 10. For example, a count of 7 gives 7*100/10 = 70, so the
			// slider shows 0.7 and the label "7/10". The integer division truncates to a whole
			// percent.
			int lv_pro = lv*100/10;
			go_bar.GetComponent<ClipSlider>().Value = lv_pro/100f;
			mygui_ext.SetText(go_right_label,lv+"/"+10);
		} else {
			mygui_ext.SetActiveIfNeed (go_left_label, false);
		}
	}

	void UpdateJinglianInfoUI(GameObject go_right_content,ChItemStrong item_strong)
	{
		GameObject go_max_info = mygui_ext.FindChild (go_right_content, "go_max_info");
		GameObject go_effect_info = mygui_ext.FindChild (go_right_content, "go_effect_info");
		GameObject go_consume_info = mygui_ext.FindChild (go_right_content, "go_consume_info");
		int item_strong_lev = item_strong.jl_lev;//当前精炼等级
		ChItemBar item_bar = _equip_bar_ctrl.model.chItemBarDic [_cur_sel_order_by];
		string add_prop = EquipUtils.GetZhBeiEffectName (item_bar.equip_id);
		EquipBase equip_base = DB.EquipBaseMap[item_bar.equip_id];
		int max_lev = EquipUtils.GetJinglianMaxLev (equip_base.quality);
		// Reaching or passing the maximum for this quality counts as maxed, which hides the
		// next-level arrow, info and consumption.
		bool is_max_lev = max_lev <= item_strong_lev;//已经精炼到最大等级

		//精练等级显示
		GameObject go_lev_stars = mygui_ext.FindChild (go_right_content, "jinglian_stars");
		string apply_effec_val = "";
		int _cur_lev = 1;
		// Builds one character per level up to the larger of max and current: "|" for levels
		// reached and "," for the rest. For example, max 5 and level 3 give "|||,,". A level above
		// max gives only "|".
		while (_cur_lev <= (max_lev > item_strong_lev ? max_lev : item_strong_lev)) {
			if (_cur_lev <= item_strong_lev) {
				apply_effec_val += "|";
			}else{
				apply_effec_val += ",";
			}
			_cur_lev++;
		}
		mygui_ext.SetText (go_lev_stars, apply_effec_val);
		mygui_ext.FindChild (go_right_content, "next_arrow").SetActive (!is_max_lev);
		mygui_ext.FindChild (go_right_content, "next_info").SetActive (!is_max_lev);

		List<int> cur_effec_val_list = EquipUtils.GetZhBeiEffectValue(item_bar.equip_id, item_strong_lev);//当前效果数值
		List<int> cur_strong_val_list = EquipUtils.GetZhBeiStrongEffectValue(item_bar.equip_id, item_strong.level, item_strong_lev);
		// Filled twice: the base effect at the current level, then the effect scaled by the slot's
		// strengthening level. Both come with the property name.
		string effec_val_str = Lang.GetString("jinglian_info", item_strong_lev, add_prop, FormatEffectValues(cur_effec_val_list), add_prop, FormatEffectValues(cur_strong_val_list));
		mygui_ext.SetText (mygui_ext.FindChild (go_effect_info, "cur_info"), effec_val_str);
		if (!is_max_lev) {
			List<int> next_effec_val_list = EquipUtils.GetZhBeiEffectValue(item_bar.equip_id,item_strong_lev + 1);//下一精练等级效果
			List<int> next_strong_val_list = EquipUtils.GetZhBeiStrongEffectValue(item_bar.equip_id, item_strong.level, item_strong_lev + 1);
			string next_effec_val_str = Lang.GetString("jinglian_next_info", item_strong_lev + 1, FormatEffectValues(next_effec_val_list), FormatEffectValues(next_strong_val_list));
			mygui_ext.SetText (mygui_ext.FindChild (go_effect_info, "next_info"), next_effec_val_str);
		}

		go_max_info.SetActive (is_max_lev);
		go_consume_info.SetActive (!is_max_lev);
		if (is_max_lev) {
			mygui_ext.SetText (mygui_ext.FindChild (go_max_info, "max_lev_tip"), Lang.GetString ("jinglian_max_lev_tip"));
			// Caps below 15 show the max-level tip, and caps of 15 or more show the limit notice
			// instead.
			mygui_ext.FindChild (go_max_info, "max_lev_tip").SetActive (max_lev < 15);
			mygui_ext.FindChild (go_max_info, "jianglian_limit").SetActive (max_lev >= 15);
			return;
		}

		//需要消耗的装备
		EquipJinglianBase _equip_jl_base = null;
		// The out parameter supplies the refine entry, whose optional alternate items are counted
		// below.
		int equip_id = EquipUtils.GetJinglianNeedEquipId(equip_base.equip_sort_id,equip_base.prof,item_strong_lev + 1,out _equip_jl_base);
		// The table is indexed by the current level and gives the count consumed to go from that
		// level to the next.
		int jl_need_num = EquipConfig.jianglian_lev2consume_num[item_strong_lev];
		int has_num = PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false);
		// Owned alternates add to the same count, so any mix of the main and listed items can meet
		// jl_need_num.
		if (_equip_jl_base.need_other_equip_ids != null && _equip_jl_base.need_other_equip_ids.Length > 0) {
			foreach (int other_equip_id in _equip_jl_base.need_other_equip_ids) {
				has_num += PluginMM.packageControl.model.GetEquipNumberByID(other_equip_id, false);
			}
		}
		equip_ext.SetEquipBoxUI (mygui_ext.FindChild (go_consume_info, "consume_icon"), equip_id, has_num, 0, 0, true, false, true, -1);
		EquipBase consume_equip_base = DB.EquipBaseMap [equip_id];
		mygui_ext.SetText (mygui_ext.FindChild (go_consume_info, "consume_title"), Lang.GetString ("jl_need_eqip_num", consume_equip_base.title, jl_need_num));

		//没有消耗装备时显示碎片进度
		GameObject go_chip_process = mygui_ext.FindChild (go_consume_info, "bg_text");
		// The chip progress is shown only when no consumable equipment is owned at all.
		go_chip_process.SetActive (has_num <= 0);
		if (has_num <= 0) {
			UpdateChipProcess (go_chip_process, consume_equip_base);
		}
		// Exactly one of the two buttons is visible: refine when enough items are owned, acquire
		// otherwise.
		mygui_ext.FindChild (go_consume_info, "btn_jianglian").SetActive (has_num >= jl_need_num);
		mygui_ext.FindChild (go_consume_info, "btn_get_equip_bar").SetActive (has_num < jl_need_num);
	}

	void UpdateChipProcess(GameObject go_exp_progress_bar,EquipBase better_equip)
	{
		GameObject go_progress_bar = mygui_ext.FindChild (go_exp_progress_bar, "progress_bar");
		GameObject go_full_bar = mygui_ext.FindChild (go_exp_progress_bar, "full_bar");
		int need_id = 0;
		int need_chips = 0;
		// Keeps the last entry it reads. The code expects need_chips to hold exactly one chip id.
		foreach(System.Collections.DictionaryEntry i in better_equip.need_chips)
		{
			//因为需要碎片的id是字符串需要做一次转换
			need_id = Convert.ToInt32(i.Key);
			need_chips = Convert.ToInt32(i.Value);
		}
		//因为装备碎片只有一个id所以直接取键值，
		ChItemPackage chip_item = PluginMM.packageControl.model.GetItemByEquipid(need_id);
		int has_chips = chip_item == null ? 0 : chip_item.stack_num;
		// For example, 3 of 8 chips gives 300/8 = 37, so the bar shows 0.37. The full bar stays 0
		// until at least 8 chips are owned.
		int lv_pro = has_chips*100/need_chips;
		go_progress_bar.GetComponent<ClipSlider>().Value = lv_pro/100f;
		go_full_bar.GetComponent<ClipSlider>().Value = has_chips < need_chips ? 0 : 1;
		mygui_ext.SetText (mygui_ext.FindChild (go_exp_progress_bar, "num"), has_chips + "/" + need_chips);
	}

	void DoEquipBarJinglian()
	{
		// Reads the toggle group at send time rather than using the cached slot.
		_equip_strong_ctrl.model.SendJinglian(GetSelOrderBy() , null);
	}

	string FormatEffectValues(List<int> effect_values)
	{
		// A null list is logged and shown as an empty string.
		if(effect_values == null)
		{
			Log.LogError("add_prop_prompt_1");
			return "";
		}
		string _value_str = "";
		//对效果值进行显示
		if (effect_values.Count == 1) {
			_value_str = effect_values [0].ToString ();
		} else if(effect_values.Count == 2) {
			// Two values are shown as low~high whatever their order, so [20, 10] becomes "10~20".
			// Any count other than 1 or 2 is logged and yields "".
			int _min_v = effect_values [0] < effect_values [1] ? effect_values [0] : effect_values [1];
			int _max_v = effect_values [0] > effect_values [1] ? effect_values [0] : effect_values [1];
			_value_str = _min_v + "~" + _max_v;
		} else {
			Log.LogError("add_prop_prompt_2",effect_values.Count);
		}
		return _value_str;
	}

	int GetSelOrderBy()
	{
		UnityEngine.UI.ToggleGroup group = _obj_zhbei_bar_items.GetComponent<UnityEngine.UI.ToggleGroup> ();
		// Only the first selected toggle counts. Its attached data must be a ChItemBar whose
		// equip_id exists in DB.EquipBaseMap.
		Toggle first_sel_tog = group.GetFirstSelected();
		if (first_sel_tog == null) {
			_cur_sel_order_by = 0;
			_cur_sel_equip_base = null;
		} else {
			ChItemBar item_bar = mygui_ext.GetData(first_sel_tog) as ChItemBar;
			_cur_sel_order_by = item_bar.order_by;
			_cur_sel_equip_base = DB.EquipBaseMap [item_bar.equip_id];
		}
        
		return _cur_sel_order_by;
	}
}
