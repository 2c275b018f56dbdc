/*
 * Drives a UI panel for strengthening a leveled item across four star slots, in two views: levels
 * below 5, and levels 5 and up (the Weilai view). It renders the selected level's model in an
 * appear room and shows each star's attribute gains and costs. OnShow subscribes to model events
 * and OnHide unsubscribes them; OnShow also seeds four null effect slots, which UpdateUI and
 * _UpStar index, so both rely on OnShow having run. UpdateUI rebuilds the level list and reselects
 * _last_select_index, then OnToggleSelected fills the slots and buttons. Strengthen requests go to
 * the model, whose events (check-auto, up-star, fail, upgrade) feed back here and drive the
 * one-click auto loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using mygui2;
using resource;
using UnityEngine;
using UnityEngine.UI;


public partial class YueQiStrongLogic : UILogic
{
	protected override void OnInit()
	{
		m_backani = CustomRoom.CreateRoom<GuiSceneRoom>(BackAniName);
		_dragon_room = CustomRoom.CreateRoom<GuiAppearRoom>(DragonGridName);
		_dragon_room.ViewType = AppearViewType.All;
		string resName = PrefabBundle.GetResName(BackSceneResName);
		_items.Clear();
		// Collects the four star-slot grid objects; _items[star-1] addresses a slot, and
		// _items_effect must stay parallel to it.
		for (int i = 1; i <= 4; ++i)
		{
			_items.Add(FindChild(string.Format("YueQiStrongPanel/TopPanel/Grids/YueqiGrid{0}", i), false, true));
		}
		m_backani.LoadScene(resName);
		m_backani.SetImage(FindChild<RawImage>("YueQiStrongPanel/TopPanel/Back_ccmhcs", false, true));
		_dragon_room.SetImage(FindChild<RawImage>(DragonGridName, false, true));
		_btn_yijian = FindChild("YueQiStrongPanel/Button_yijinqiang", false, true);
		_btn_qianghua = FindChild("YueQiStrongPanel/Button_qianghua", false, true);
	}

	protected override void OnTerm()
	{
		// Each room is checked and destroyed on its own, so a missing background room does not
		// stop the dragon room from being destroyed.
		bool flag = !m_backani;
		if (!flag)
		{
			m_backani.Destroy();
			m_backani = null;
		}
		flag = !_dragon_room;
		if (flag)
		{
			return;
		}
		_dragon_room.Destroy();
		_dragon_room = null;
	}

	protected override void OnShow()
	{
		// Handlers subscribed here are removed in OnHide using the same method groups, so the two
		// lists must stay in step.
		PluginMM.yue_qi.model.EventCheckAuto += HandleEventCheckAuto;
		PluginMM.yue_qi.model.EventUpStarFail += HandleEventUpStarFail;
		PluginMM.yue_qi.model.EventUpdate += UpdateUI;
		PluginMM.yue_qi.model.EventUpStar += HandleEventUpStar;
		PluginMM.yue_qi.model.EventUpGrade += HandleEventUpGrade;

		// Resets auto mode and the buttons, then replaces any leftover effects with four null
		// slots that UpdateUI indexes by star.
		this.StopAutoStrong();
		this.ClearEffect();
		for (int i = 1; i <= 4; i++)
		{
			this._items_effect.Add(null);
		}
		// Derives the first selection from the current level: levels 1 to 4 map to index level-1
		// in the normal view, while level 5 and up switch to the Weilai view at index level-5. For
		// example, level 7 gives 6-4 = 2.
		_last_select_index = -1;
		PackYueqi.M2C_YUEQI_GET_CH_INFO yueqiInfo = PluginMM.yue_qi.model.YueqiInfo;
		bool flag = yueqiInfo == null || yueqiInfo.level <= 0;
		if (!flag)
		{
			_last_select_index = yueqiInfo.level - 1;
			bool flag2 = yueqiInfo.level < 5;
			if (!flag2)
			{
				_show_weilai = true;
				_last_select_index -= 4;
			}
		}
		UpdateUI();
	}

	private void HandleEventCheckAuto()
	{
		// Each time the model raises this event while auto mode is on, another strengthen click is
		// simulated. This repeats until the fourth star's exp is full, and then auto mode stops.
		if (!this._is_auto)
		{
			return;
		}
		PackYueqi.M2C_YUEQI_GET_CH_INFO yueqiInfo = PluginMM.yue_qi.model.YueqiInfo;
		YueqiDetail detail = PluginMM.yue_qi.model.GetYueqiDetail(yueqiInfo.level, yueqiInfo.star);
		bool flag = yueqiInfo.star != 4 || yueqiInfo.exp < detail.need_exp;
		if (flag)
		{
			this.OnClick("YueQiStrongPanel/Button_qianghua");
		}
		else
		{
			this.StopAutoStrong();
		}
	}

	private void HandleEventUpStarFail()
	{
		// A failed up-star ends auto mode and restores both buttons.
		this.StopAutoStrong();
	}

	private void HandleEventUpStar()
	{
		// Auto mode stops at every star gain; the effect coroutine runs under AppearChangeKey and
		// refreshes the UI when it finishes.
		this.StopAutoStrong();
		base.StartTask(AppearChangeKey, this._UpStar());
	}

	protected override void OnHide()
	{
		PluginMM.yue_qi.model.EventCheckAuto -= HandleEventCheckAuto;
		PluginMM.yue_qi.model.EventUpStarFail -= HandleEventUpStarFail;
		PluginMM.yue_qi.model.EventUpdate -= this.UpdateUI;
		PluginMM.yue_qi.model.EventUpStar -= this.HandleEventUpStar;
		PluginMM.yue_qi.model.EventUpGrade -= this.HandleEventUpGrade;
		// Effects are stopped and the list is emptied; only OnShow refills it.
		this.ClearEffect();
	}

	private IEnumerator _UpStar()
	{
		// The model already holds the new star, so star-1 is the slot just filled. For example,
		// star 3 selects slot 2 (list index 1). At max star the fourth slot is used.
		int selected_now = PluginMM.yue_qi.model.YueqiInfo.star - 1;
		bool is_max_star = PluginMM.yue_qi.model.IsMaxStar();
		if (is_max_star)
		{
			selected_now = 4;
		}
		// Any looping effect on the slot is stopped before the one-shot burst, with duration 1,
		// plays on the same grid.
		if (this._items_effect[selected_now - 1] != null)
		{
			this._items_effect[selected_now - 1].StopNow();
		}
		this.PlayEffect(34073340.ToString(), this._items[selected_now - 1], Vector2.zero, 1f, -5);
		GameObject panel = this.FindChild(StrongPanelName, false, true);
		// The exp bar shows the finished star as full (need_exp of need_exp, slider 1) before the
		// wait.
		YueqiDetail detail = PluginMM.yue_qi.model.GetYueqiDetail(PluginMM.yue_qi.model.YueqiInfo.level, selected_now);
		mygui_ext.SetText(panel, ExpTextName, string.Format(ExpFormat, detail.need_exp, detail.need_exp));
		mygui_ext.FindChild<ClipSlider>(panel, ExpSliderName, false, true).Value = 1f;
		// The value is handed to the task system as the wait; UpdateUI then shows the real current
		// exp.
		yield return 1000;
		this.UpdateUI();
	}

	private void StopAutoStrong()
	{
		this._is_auto = false;
		this.EnableYijian(true);
		this.EnableQinghua(true);
	}

	private void EnableYijian(bool b)
	{
		// Only the label changes: b false shows the running text and b true the idle text. The
		// button stays clickable, so a second press can stop auto mode.
		bool is_yijian = !b;
		if (is_yijian)
		{
			mygui_ext.SetText(this._btn_yijian, "Text", Lang.GetString(YijianRunningLangKey));
		}
		else
		{
			mygui_ext.SetText(this._btn_yijian, "Text", Lang.GetString(YijianIdleLangKey));
		}
	}

	private void EnableQinghua(bool b)
	{
		// Grays and disables the strengthen button together, so it cannot be clicked while auto
		// mode drives it through OnClick.
		this._btn_qianghua.SetGrayAll(!b, true, false);
		this._btn_qianghua.GetComponent<Button>().interactable = b;
	}

	private void ClearEffect()
	{
		foreach (SimpleEffect simpleEffect in this._items_effect)
		{
			bool flag = simpleEffect == null;
			if (!flag)
			{
				simpleEffect.StopNow();
			}
		}
		this._items_effect.Clear();
	}

	public void UpdateUI()
	{
		PackYueqi.M2C_YUEQI_GET_CH_INFO yueqiInfo = PluginMM.yue_qi.model.YueqiInfo;
		// A missing info object or level 0 leaves nothing to show; the method logs and leaves the
		// panel as it was.
		bool flag = yueqiInfo != null && yueqiInfo.level != 0;
		if (!flag)
		{
			Log.LogError(NoYueqiInfoLog, new object[0]);
			return;
		}
		// The view toggle appears only from level 5; its title and sprite swap with _show_weilai.
		base.SetActive(WeilaiButtonName, yueqiInfo.level >= 5);
		bool flag2 = yueqiInfo.level < 5;
		if (!flag2)
		{
			if (!this._show_weilai)
			{
				base.SetText(WeilaiTitleName, Lang.GetString(WeilaiShowLangKey));
				mygui_ext.SetSprite(base.FindChild(WeilaiButtonName, false, true), WeilaiShowSprite);
			}
			else
			{
				base.SetText(WeilaiTitleName, Lang.GetString(WeilaiHideLangKey));
				mygui_ext.SetSprite(base.FindChild(WeilaiButtonName, false, true), WeilaiHideSprite);
			}
		}
		List<YueqiBase> items = new List<YueqiBase>();
		foreach (YueqiBase item in DB.YueqiBaseList)
		{
			// The normal view lists levels below 5 and the Weilai view lists levels 5 and up; both
			// drop levels above the current one. For example, at level 6 the Weilai view lists
			// levels 5 and 6.
			bool hide;
			if (!this._show_weilai)
			{
				hide = item.level >= 5 || item.level > yueqiInfo.level;
			}
			else
			{
				hide = item.level < 5 || item.level > yueqiInfo.level;
			}
			if (!hide)
			{
				items.Add(item);
			}
		}
		List toggleList = FindChild<List>("YueQiStrongPanel/Panel_YueqiGridS/YueqiList", false, true);
		toggleList.UpdateItems<YueqiBase>(items, new Action<GameObject, YueqiBase>(this.OnInitToggle), 0);
		// -1 means nothing is selected yet, so the first entry is used. The index is then pushed
		// to the toggle group, and the detail refresh is run directly.
		if (this._last_select_index == -1)
		{
			this._last_select_index = 0;
		}
		ToggleGroup toggleGroup = FindChild<ToggleGroup>("YueQiStrongPanel/Panel_YueqiGridS/YueqiList", false, true);
		toggleGroup.SelectItemByIndex(this._last_select_index);
		this.OnToggleSelected();
	}

	private void OnToggleSelected()
	{
		PackYueqi.M2C_YUEQI_GET_CH_INFO yueqiInfo = PluginMM.yue_qi.model.YueqiInfo;
		// Turns the view-local index into a YueqiBaseMap key: index+1, plus 4 in the Weilai view.
		// For example, index 2 in the Weilai view gives key 7.
		int index = this._last_select_index + 1;
		if (this._show_weilai)
		{
			index += 4;
		}
		YueqiBase yueqi = DB.YueqiBaseMap[index];
		EquipBase equip = DB.EquipBaseMap[yueqi.yueqi_equip_id];
		ItemAppearData appear_data = new ItemAppearData();
		appear_data.SetBaseId(equip.id);
		// The particle id is derived from the resource id; for example, res_id 120 gives 12001.
		appear_data.partical_id = appear_data.res_id * 100 + 1;
		// The camera and model are reset only when the resource differs from what the room shows,
		// so reselecting the same entry does not reload it.
		bool flag = appear_data.res_id == this._dragon_room.GetAppearResID();
		if (!flag)
		{
			if (this._show_weilai)
			{
				// Camera offset and rotation presets are chosen by list position; positions
				// outside 0 to 3 keep the previous camera.
				switch (this._last_select_index)
				{
				case 0:
					this._dragon_room.SetCameraAdjust(0.94f, 3.48f, -1.11f);
					this._dragon_room.SetTargetRotate(18.6f, 187.3f, 249.3f);
					break;
				case 1:
					this._dragon_room.SetCameraAdjust(-0.14f, -8.91f, 0.5f);
					this._dragon_room.SetTargetRotate(23.7f, 260.46f, 284.76f);
					break;
				case 2:
					this._dragon_room.SetCameraAdjust(1.3f, -0.1f, -1.67f);
					this._dragon_room.SetTargetRotate(350f, 180f, 0f);
					break;
				case 3:
					this._dragon_room.SetCameraAdjust(2.63f, -27.8f, 0f);
					this._dragon_room.SetTargetRotate(270f, 141f, 0f);
					break;
				}
			}
			else
			{
				switch (this._last_select_index)
				{
				case 0:
					this._dragon_room.SetCameraAdjust(0.3f, 1.37f, -1.11f);
					this._dragon_room.SetTargetRotate(18.6f, 187.3f, 249.3f);
					break;
				case 1:
					this._dragon_room.SetCameraAdjust(2f, -4.7f, -5.67f);
					this._dragon_room.SetTargetRotate(57.8f, 300.9f, 307.2f);
					break;
				case 2:
					this._dragon_room.SetCameraAdjust(1.3f, -18.1f, -1.67f);
					this._dragon_room.SetTargetRotate(270f, 105.6f, 0f);
					break;
				case 3:
					this._dragon_room.SetCameraAdjust(3f, -24.18f, -0.66f);
					this._dragon_room.SetTargetRotate(270f, 0f, 0f);
					break;
				}
			}
			this._dragon_room.SetAppearData(appear_data);
		}
		// Outside auto mode, the one-click label is reset to its idle text.
		if (!this._is_auto)
		{
			this.EnableYijian(true);
		}
		// A level above the current one is locked: the strengthen controls are hidden and the
		// open-Weilai button is shown.
		if (yueqi.level > yueqiInfo.level)
		{
			Log.LogError(LockedYueqiLog, new object[0]);
			base.SetActive(StrongButtonsName, false);
			base.SetActive(OpenWeilaiButtonName, true);
			return;
		}
		// On a completed level each star shows its full gain, the effect value times need_exp, so
		// value 2 with need_exp 50 gives 100. Every slot also gets a lit effect.
		if (yueqi.level < yueqiInfo.level)
		{
			for (int i = 1; i <= 4; i++)
			{
				YueqiDetail star_detail = PluginMM.yue_qi.model.GetYueqiDetail(yueqi.level, i);
				Hashtable hash = new Hashtable();
				foreach (DictionaryEntry kv in star_detail.effect_values)
				{
					hash[kv.Key] = ConvertUtils.ToFloat(kv.Value.ToString()) * star_detail.need_exp;
				}
				List<string> lines = EquipUtils.FormatEffectStr(hash, "|", false, false, true);
				mygui_ext.SetText(this._items[i - 1], ItemEffectTextName, string.Join("|", lines.ToArray()));
				// Slots 1 and 3 use one lit effect id and slots 2 and 4 use the other.
				int effect_id = (i == 1 || i == 3) ? 34073350 : 34073351;
				SimpleEffect effect = this._items_effect[i - 1];
				// An effect is replaced only when its resource differs, so repeated refreshes keep
				// running effects instead of restarting them. The float.MaxValue duration keeps
				// each one until StopNow.
				if (effect == null || effect.res_id != effect_id.ToString())
				{
					if (effect != null)
					{
						effect.StopNow();
					}
					this._items_effect[i - 1] = base.PlayEffect(effect_id.ToString(), this._items[i - 1], Vector2.zero, float.MaxValue, -5);
				}
			}
			base.SetActive(StrongPanelName, false);
			// The plugin decides whether the open-Weilai action is offered in place of the
			// strengthen buttons.
			if (PluginMM.yue_qi.WaitOpenWeilai())
			{
				base.SetActive(StrongButtonsName, false);
				base.SetActive(OpenWeilaiButtonName, true);
			}
			else
			{
				base.SetActive(StrongButtonsName, true);
				base.SetActive(OpenWeilaiButtonName, false);
			}
			return;
		}
		// On the current level, stars below the current star count full need_exp, the current star
		// counts the current exp and later stars count 0. For example, at star 2 with exp 30, slot
		// 1 uses need_exp, slot 2 uses 30, and slots 3 and 4 show zero gain.
		for (int i = 1; i <= 4; i++)
		{
			YueqiDetail star_detail = PluginMM.yue_qi.model.GetYueqiDetail(yueqi.level, i);
			Hashtable hash = new Hashtable();
			foreach (DictionaryEntry kv in star_detail.effect_values)
			{
				int count = 0;
				if (i < yueqiInfo.star)
				{
					count = star_detail.need_exp;
				}
				else if (i == yueqiInfo.star)
				{
					count = yueqiInfo.exp;
				}
				hash[kv.Key] = ConvertUtils.ToFloat(kv.Value.ToString()) * count;
			}
			List<string> lines = EquipUtils.FormatEffectStr(hash, "|", false, false, true);
			mygui_ext.SetText(this._items[i - 1], ItemEffectTextName, string.Join("|", lines.ToArray()));
			int effect_id = 34073341;
			// Slots below the current star are lit; at max star all four are lit, and otherwise
			// the current and later slots use the unlit effect.
			bool is_lit = i < yueqiInfo.star || PluginMM.yue_qi.model.IsMaxStar();
			if (is_lit)
			{
				effect_id = (i == 1 || i == 3) ? 34073350 : 34073351;
			}
			SimpleEffect effect = this._items_effect[i - 1];
			if (effect == null || effect.res_id != effect_id.ToString())
			{
				if (effect != null)
				{
					effect.StopNow();
				}
				this._items_effect[i - 1] = base.PlayEffect(effect_id.ToString(), this._items[i - 1], Vector2.zero, float.MaxValue, -5);
			}
		}
		base.SetActive(StrongPanelName, true);
		base.SetActive(StrongButtonsName, false);
		base.SetActive(OpenWeilaiButtonName, false);
		GameObject panel = base.FindChild(StrongPanelName, false, true);
		YueqiDetail detail = PluginMM.yue_qi.model.GetYueqiDetail(yueqiInfo.level, yueqiInfo.star);
		// The cost area shows the required count of this star's material against the count owned.
		mygui_ext.SetRawImage(mygui_ext.FindChild(panel, CostIconName, false, true), DB.EquipBaseMap[detail.equip_id].pic_id.ToString());
		mygui_ext.SetText(panel, CostTextName, Lang.GetString(CostCountLangKey, new object[]
		{
			detail.equip_num,
			PluginMM.packageControl.model.GetEquipNumberByID(detail.equip_id, false)
		}));
		mygui_ext.SetText(panel, ExpTextName, string.Format(ExpFormat, yueqiInfo.exp, detail.need_exp));
		// The slider shows the exp ratio; for example, 30 of 50 gives 0.6.
		mygui_ext.FindChild<ClipSlider>(panel, ExpSliderName, false, true).Value = (float)yueqiInfo.exp / (float)detail.need_exp;
		// Strengthening is possible unless the fourth star's exp is full; HandleEventCheckAuto and
		// OnClick repeat the same test.
		bool can_strong = yueqiInfo.star != 4 || yueqiInfo.exp < detail.need_exp;
		if (can_strong)
		{
			mygui_ext.SetText(panel, UpgradeTextName, Lang.GetString(StrongLangKey));
			return;
		}
		mygui_ext.SetText(panel, UpgradeTextName, Lang.GetString(UpgradeLangKey));
		// Levels 4 and 8 skip the next-level cost and fall through to the Weilai decision; other
		// levels show the cost of the next level's jj material.
		bool has_next = yueqiInfo.level != 4 && yueqiInfo.level != 8;
		if (has_next)
		{
			YueqiBase next = DB.YueqiBaseMap[PluginMM.yue_qi.model.YueqiInfo.level + 1];
			int have_num = PluginMM.packageControl.model.GetEquipNumberByID(next.jj_equip_id, false);
			mygui_ext.SetRawImage(mygui_ext.FindChild(panel, CostIconName, false, true), DB.EquipBaseMap[next.jj_equip_id].pic_id.ToString());
			mygui_ext.SetText(panel, CostTextName, Lang.GetString(CostCountLangKey, new object[]
			{
				next.jj_equip_num,
				have_num
			}));
			return;
		}
		base.SetActive(StrongPanelName, false);
		if (PluginMM.yue_qi.WaitOpenWeilai())
		{
			base.SetActive(StrongButtonsName, false);
			base.SetActive(OpenWeilaiButtonName, true);
		}
		else
		{
			base.SetActive(StrongButtonsName, true);
			base.SetActive(OpenWeilaiButtonName, false);
		}
	}

	private void OnInitToggle(GameObject item, YueqiBase yueqi)
	{
		// The icon sprite name is the prefix followed by the entry id, and the title comes from
		// the linked equip record.
		mygui_ext.SetSprite(mygui_ext.FindChild(item, ToggleIconName, false, true), ToggleIconPrefix + yueqi.id.ToString());
		string title = DB.EquipBaseMap[yueqi.yueqi_equip_id].title;
		mygui_ext.SetText(item, ToggleTitleName, title);
	}

	protected override void OnChange(string id)
	{
		// Only the level list's change is handled; the new selection index is stored and the
		// details refreshed.
		if (id != "YueQiStrongPanel/Panel_YueqiGridS/YueqiList")
		{
			return;
		}
		this._last_select_index = base.FindChild<ToggleGroup>("YueQiStrongPanel/Panel_YueqiGridS/YueqiList", false, true).GetSelectedItemIndex();
		this.OnToggleSelected();
	}

	private void OpenWeilaiConfirm()
	{
		// Opening needs at least one of this item; with none, the item's source is shown instead
		// of upgrading.
		int itemNum = PluginMM.packageControl.model.GetEquipNumberByID(21011448, false);
		bool c2 = itemNum <= 0;
		if (c2)
		{
			PluginMM.packageControl.ShowItemGet(21011448);
			return;
		}
		PluginMM.yue_qi.model.UpGrade();
	}

	protected override void OnClick(string id)
	{
		// Switching views stops auto mode and resets the selection to the first entry of the new
		// view.
		if (id == WeilaiButtonName)
		{
			if (this._is_auto)
			{
				this.StopAutoStrong();
			}
			this._show_weilai = !this._show_weilai;
			this._last_select_index = -1;
			this.UpdateUI();
		}
		else if (id == OpenWeilaiButtonName)
		{
			CommonMessagePanel.ShowYesNo("", Lang.GetString(OpenWeilaiLangKey), new Action(this.OpenWeilaiConfirm), null, "", 0);
		}
		else if (id == "YueQiStrongPanel/Button_qianghua")
		{
			PackYueqi.M2C_YUEQI_GET_CH_INFO yueqiInfo = PluginMM.yue_qi.model.YueqiInfo;
			YueqiDetail current_detail = PluginMM.yue_qi.model.GetYueqiDetail(yueqiInfo.level, yueqiInfo.star);
			bool can_strong = yueqiInfo.star != 4 || yueqiInfo.exp < current_detail.need_exp;
			if (can_strong)
			{
				int have_num = PluginMM.packageControl.model.GetEquipNumberByID(current_detail.equip_id, false);
				// Missing material is bought with gold at unit price times shortfall; for example,
				// price 10 with 5 needed and 2 owned gives 30.
				if (have_num < current_detail.equip_num)
				{
					int price = PluginMM.equipControl.model.GetEquipPrice(current_detail.equip_id);
					price *= current_detail.equip_num - PluginMM.packageControl.model.GetEquipNumberByID(current_detail.equip_id, false);
					// With too little gold, a dialog is shown whose yes leads to the item's
					// source, and auto mode ends.
					if (PluginMM.role.model.role.gold < price)
					{
						CommonMessagePanel.ShowYesNo("", Lang.GetString(NoGoldLangKey), delegate
						{
							PluginMM.packageControl.ShowItemGet(current_detail.equip_id);
						}, null, "", 0);
						this.StopAutoStrong();
					}
					else
					{
						// Otherwise the player confirms the gold cost: yes strengthens and no ends
						// auto mode.
						CommonMessagePanel.ShowYesNo("", Lang.GetString(StrongCostLangKey, new object[]
						{
							TipsUtils.GetConsumeTips(price, true)
						}), delegate
						{
							PluginMM.yue_qi.model.Strong();
						}, new Action(this.StopAutoStrong), StrongConfirmText, 0);
					}
				}
				else
				{
					PluginMM.yue_qi.model.Strong();
				}
			}
			else if (!this._is_auto)
			{
				// With the fourth star full and auto mode off, the button upgrades to the next
				// level if enough jj material is owned, or else shows where to get it. In auto
				// mode it stops instead, so auto never upgrades levels.
				YueqiBase next = DB.YueqiBaseMap[PluginMM.yue_qi.model.YueqiInfo.level + 1];
				int have_num = PluginMM.packageControl.model.GetEquipNumberByID(next.jj_equip_id, false);
				if (have_num < next.jj_equip_num)
				{
					PluginMM.packageControl.ShowItemGet(next.jj_equip_id);
				}
				else
				{
					PluginMM.yue_qi.model.UpGrade();
				}
			}
			else
			{
				this.StopAutoStrong();
			}
		}
		else if (id == "YueQiStrongPanel/Button_yijinqiang")
		{
			// The same button starts and stops auto mode.
			if (this._is_auto)
			{
				this.StopAutoStrong();
				return;
			}
			PackYueqi.M2C_YUEQI_GET_CH_INFO yueqiInfo = PluginMM.yue_qi.model.YueqiInfo;
			YueqiDetail detail = PluginMM.yue_qi.model.GetYueqiDetail(yueqiInfo.level, yueqiInfo.star);
			bool can_strong = yueqiInfo.star != 4 || yueqiInfo.exp < detail.need_exp;
			if (!can_strong)
			{
				BaseMM.notice.ShowTip(Lang.GetString(MaxStarTipLangKey), false, false);
				return;
			}
			// The buttons are locked and the flag is set before the first simulated click, so
			// HandleEventCheckAuto continues the loop.
			this.EnableYijian(false);
			this.EnableQinghua(false);
			this._is_auto = true;
			this.OnClick("YueQiStrongPanel/Button_qianghua");
		}
		else if (id == TotalAttribButtonName)
		{
			this.ShowTotalAttribAdd();
		}
		else if (id == CostTipButtonName)
		{
			// The tip shows the star material while strengthening is possible, and otherwise the
			// next level's jj material.
			PackYueqi.M2C_YUEQI_GET_CH_INFO yueqiInfo = PluginMM.yue_qi.model.YueqiInfo;
			YueqiDetail detail = PluginMM.yue_qi.model.GetYueqiDetail(yueqiInfo.level, yueqiInfo.star);
			bool can_strong = yueqiInfo.star != 4 || yueqiInfo.exp < detail.need_exp;
			if (can_strong)
			{
				PluginMM.packageControl.ShowItemTip(detail.equip_id);
			}
			else
			{
				YueqiBase next = DB.YueqiBaseMap[PluginMM.yue_qi.model.YueqiInfo.level + 1];
				PluginMM.packageControl.ShowItemTip(next.jj_equip_id);
			}
		}
	}

	private void HandleEventUpGrade()
	{
		// The first appear data comes from the entry keyed level-1 and the second from the entry
		// keyed level; _AppearChangeEffect receives them in that order.
		PackYueqi.M2C_YUEQI_GET_CH_INFO yueqiInfo = PluginMM.yue_qi.model.YueqiInfo;
		ItemAppearData now_appear_data = new ItemAppearData();
		now_appear_data.SetBaseId(DB.YueqiBaseMap[yueqiInfo.level - 1].yueqi_equip_id);
		ItemAppearData old_appear_data = new ItemAppearData();
		old_appear_data.SetBaseId(DB.YueqiBaseMap[yueqiInfo.level].yueqi_equip_id);
		base.StartTask(this.DragonChangeEffectKey, this._AppearChangeEffect(now_appear_data, old_appear_data));
	}

	private IEnumerator _AppearChangeEffect(ObjAppearData old_appear_data, ObjAppearData now_appear_data)
	{
		// DragonChangeOK is set as the task's leave action, then the task waits on the change
		// effect.
		Task.SetLeave(new Action(this.DragonChangeOK));
		yield return Task.Call(DragonLogic.AppearChangeEffect(old_appear_data, now_appear_data, AppearChangeEffectName));
	}

	private void DragonChangeOK()
	{
		// Maps the new level back to a view index: levels 1 to 4 give level-1, level 5 opens the
		// Weilai view at its first entry, and higher levels give level-5. For example, level 6
		// gives 1.
		int level = PluginMM.yue_qi.model.YueqiInfo.level;
		this._last_select_index = level - 1;
		if (level == 5)
		{
			this._last_select_index = -1;
			this._show_weilai = true;
		}
		else if (level > 5)
		{
			this._last_select_index -= 4;
		}
		this.UpdateUI();
	}

	public void ShowTotalAttribAdd()
	{
		// Sums every effect over all completed levels at full need_exp and over the current
		// level's stars below the current star. The current star is added scaled by the current
		// exp.
		PackYueqi.M2C_YUEQI_GET_CH_INFO yueqiInfo = PluginMM.yue_qi.model.YueqiInfo;
		Dictionary<string, float> dict = new Dictionary<string, float>();
		foreach (YueqiBase item in DB.YueqiBaseList)
		{
			bool flag = item.level < yueqiInfo.level;
			if (flag)
			{
				for (int i = 1; i <= 4; i++)
				{
					YueqiDetail detail = PluginMM.yue_qi.model.GetYueqiDetail(item.level, i);
					foreach (DictionaryEntry kv in detail.effect_values)
					{
						string key = kv.Key.ToString();
						float add = ConvertUtils.ToFloat(kv.Value.ToString()) * detail.need_exp;
						if (!dict.ContainsKey(key))
						{
							dict[key] = 0f;
						}
						dict[key] += add;
					}
				}
			}
			else
			{
				bool flag3 = item.level != yueqiInfo.level;
				if (!flag3)
				{
					for (int i = 1; i <= 4; i++)
					{
						YueqiDetail detail = PluginMM.yue_qi.model.GetYueqiDetail(item.level, i);
						bool flag4 = detail.star < yueqiInfo.star;
						if (flag4)
						{
							foreach (DictionaryEntry kv in detail.effect_values)
							{
								string key = kv.Key.ToString();
								float add = ConvertUtils.ToFloat(kv.Value.ToString()) * detail.need_exp;
								if (!dict.ContainsKey(key))
								{
									dict[key] = 0f;
								}
								dict[key] += add;
							}
						}
						else
						{
							bool flag5 = detail.star == yueqiInfo.star;
							if (flag5)
							{
								foreach (DictionaryEntry kv in detail.effect_values)
								{
									string key = kv.Key.ToString();
									float add = ConvertUtils.ToFloat(kv.Value.ToString()) * yueqiInfo.exp;
									if (!dict.ContainsKey(key))
									{
										dict[key] = 0f;
									}
									dict[key] += add;
								}
							}
						}
					}
				}
			}
		}
		Hashtable hash = new Hashtable();
		foreach (KeyValuePair<string, float> kv2 in dict)
		{
			// Only positive totals are listed; the formatted entries are joined with commas into
			// the help panel text.
			bool flag7 = kv2.Value > 0f;
			if (flag7)
			{
				hash[kv2.Key] = kv2.Value;
			}
		}
		List<string> lines = EquipUtils.FormatEffectStr(hash, "|", false, false, true);
		string output = string.Join(",", lines.ToArray());
		CommonHelpPanel.ShowHelp(Lang.GetString(TotalAttribTitleLangKey), output, TextAnchor.UpperLeft);
	}
    private GuiSceneRoom m_backani;
    private GuiAppearRoom _dragon_room;
    /// <summary>
    /// Position within the current view's visible list, 0 to 3, or -1 before a selection is made.
    /// </summary>
    private int _last_select_index;
    /// <summary>
    /// The four star-slot grids, indexed by star-1.
    /// </summary>
    private List<GameObject> _items = new List<GameObject>();
    /// <summary>
    /// The effect on each star slot, parallel to _items, where null means none; the list holds four
    /// entries only between OnShow and OnHide.
    /// </summary>
    private List<SimpleEffect> _items_effect = new List<SimpleEffect>();
    private GameObject _btn_yijian;
    private GameObject _btn_qianghua;
    /// <summary>
    /// True while one-click strengthening keeps repeating strengthen clicks.
    /// </summary>
    private bool _is_auto;
    /// <summary>
    /// True while the view lists levels 5 and up.
    /// </summary>
    private bool _show_weilai;
}
