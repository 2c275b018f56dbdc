/*
 * Lets the player pick chips from a list to auto-exchange and shows, for each chip, how far the
 * held stack is toward an exchange and toward a goddess upgrade. OnShow runs UpdateUI, which fills
 * the list through SetItemData and UpdateProcess, sets the count input from the held amount of
 * item 21011104 and reselects the ids saved in the controller's model. The start button checks
 * that item and the selection, saves the selection back to the model, then passes the input's
 * count to the main activity panel's logic.
 */
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

class PetJitanAutoExhPanel: mygui2.MyPanel2
{
	/// <summary>
	/// Holds the chip list source and the model whose selected ids persist between showings of this
	/// panel.
	/// </summary>
	PetJitanControl _ctrl;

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
		switch (id)
		{
		case "startbtn":
			{
				bool has_btn = false;
				// Starting needs at least one of item 21011104; without it the panel shows a tip
				// and closes itself.
				has_btn = PluginMM.packageControl.model.GetEquipNumberByID(21011104) > 0;
				if (!has_btn)
				{
					BaseMM.notice.ShowTip(Lang.GetString("您持有的{v1}数量不足1个", DB.EquipBaseMap[21011104].title));
					Hide();
					return;
				}
				var list = FindChild<List>("items");
				var selected = list.GetSelectedDataList();
				if (selected.Count == 0)
				{
					BaseMM.notice.ShowTip(Lang.GetString("请先选择1个自动兑换化身源晶"));
					return;
				}
				// The selection is stored before DoAutoExh so the exchange logic and the next
				// UpdateUI both read it from the model.
				_ctrl.model.SetSelChipIds(selected);
				var nui = FindChild<NumberInput>("exh_numinput");
				var main_panel = PluginMM.activityMainCtrl.MainPanel as ActivityMainPanel;
				BaseMM.notice.ShowTip(Lang.GetString("请先选择兑换的化身个数"));
				main_panel.pet_jitan_logic.DoAutoExh(nui.Value);
				Hide();
			}
			break;
		}
	}

	void UpdateUI()
	{
		var list = FindChild<List>("items");
		var list_data = _ctrl.GetEnAutoExhEquips();
		list.UpdateItems(list_data, SetItemData);
		UpdateConsumeUI();
		// With no rows there is nothing to reselect.
		bool is_null = list_data.Count <= 0;
		if (is_null)
		{
			return;
		}
		is_null = _ctrl.model.sel_auto_exh_chip_ids.Count <= 0;
		if (!is_null)
		{
			foreach (var id in _ctrl.model.sel_auto_exh_chip_ids)
			{
				// This depends on SetItemData naming each row "equip_item" plus the equip id.
				list.GetComponent<ToggleGroup>().SelectItemById("equip_item" + id);
			}
		}
	}

	void UpdateConsumeUI()
	{
		var consume_go = FindChild("consume");
		int has_num = PluginMM.packageControl.model.GetEquipNumberByID(21011104);
		// The range follows the held count: holding 5 gives 1 to 5 with 5 preset, and holding 0
		// gives 0 to 0.
		consume_go.FindChild<NumberInput>("exh_numinput").MinValue = has_num > 0 ? 1 : 0;
		consume_go.FindChild<NumberInput>("exh_numinput").Value = has_num;
		consume_go.FindChild<NumberInput>("exh_numinput").MaxValue = has_num;
		consume_go.FindChild("num").SetText(Lang.GetString("余：{v1}个", has_num));
	}

	void SetItemData(GameObject go_item, EquipBase equip_base)
	{
		go_item.SetData(equip_base);
		go_item.name = "equip_item" + equip_base.id;
		go_item.FindChild("Text",false).SetText(equip_base.title);
		var go_equip = go_item.FindChild("item", false);
		equip_ext.SetEquipBoxUI(go_equip, equip_base.id, 1, 0, 2, true);
		equip_ext.SetEquipTitleByQuality(go_item.FindChild<Text>("Text"), equip_base.quality);
		var go_intro = go_item.FindChild("content");
		go_intro.FindChild("desc").SetTextAndActive(equip_base.intro);
		//进度
		UpdateProcess(equip_base, go_intro);
	}

	void UpdateProcess(EquipBase equip_base, GameObject go_intro)
	{
		var jindu = go_intro.FindChild("jindu");
		var god_jindu = go_intro.FindChild("god_jindu");
		var desc = go_intro.FindChild("desc");
		bool is_chip = EquipUtils.IsChip(equip_base);
		// Non-chip rows hide both bars and keep the description set by SetItemData.
		if (!is_chip)
		{
			jindu.SetActive(false);
			god_jindu.SetActive(false);
			return;
		}
		ChItemPackage item = null;
		int item_num = 0;
		item = PluginMM.packageControl.model.GetItemByEquipid(equip_base.id);
		item_num = item?.stack_num ?? 0;
		// The goddess bar applies only to goddess chips whose goddess the player owns.
		if (!EquipUtils.IsNvShenChip(equip_base) || !PluginMM.goddess.model.HaveGoddess(equip_base.goddess_base_id))
		{
			desc.SetActive(true);
			god_jindu.SetActive(false);
		}
		else
		{
			var god_info_list = PluginMM.goddess.model.GetGodInfoByBaseId(equip_base.goddess_base_id);
			int god_num = 0;
			foreach (var god_info in god_info_list)
			{
				// Entries with no ch_tempid or already at max level are skipped, and the smallest
				// need is kept; needs of 30 and 20 give 20.
				if (god_info.ch_tempid <= 0 || god_info.baseinfo.max_level <= god_info.level)
				{
					continue;
				}
				int need_num = GoddessUtils.GetUpdateNeedGodNum(god_info.baseinfo, god_info.level + 1);
				if (god_num == 0 || god_num > need_num)
				{
					god_num = need_num;
				}
			}
			if (god_num != 0)
			{
				god_jindu.SetActive(true);
				desc.SetActive(false);
				god_jindu.FindChild("title").SetText(Lang.GetString("化身升级进度"));
				var god_item = god_jindu.FindChild("item");
				var god_process = god_item.FindChild("Slider");
				var god_full = god_item.FindChild("full");
				var god_text = god_item.FindChild("Text");
				// The percent is truncated integer math: 7 held of 20 gives 35, so the slider
				// reads 0.35, and the full marker turns on only at 20 or more.
				int god_s = (item_num * 100) / god_num;
				god_process.GetComponent<ClipSlider>().Value = god_s / 100f;
				god_full.GetComponent<ClipSlider>().Value = item_num < god_num ? 0 : 1;
				god_text.SetText(item_num + "/" + god_num);
			}
			else
			{
				desc.SetActive(true);
				god_jindu.SetActive(false);
			}
		}
		// The exchange bar is shown for every chip, and GetChipNeedNum's result is the divisor.
		jindu.SetActive(true);
		int num = PackageUtils.GetChipNeedNum(equip_base.id);
		jindu.FindChild("title").SetText(Lang.GetString("化身兑换进度"));
		var jindu_go = jindu.FindChild("item");
		var process = jindu_go.FindChild("Slider");
		var full = jindu_go.FindChild("full");
		var jindu_text = jindu_go.FindChild("Text");
		// This works the same way as the goddess bar: 12 held of 40 gives 30, so the slider reads
		// 0.3.
		int s = (item_num * 100) / num;
		process.GetComponent<ClipSlider>().Value = s / 100f;
		full.GetComponent<ClipSlider>().Value = item_num < num ? 0 : 1;
		jindu_text.SetText(item_num + "/" + num);
	}
}
