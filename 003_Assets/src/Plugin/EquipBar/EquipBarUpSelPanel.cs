/*
 * Shows a Unity panel listing equipment that can be spent for experience and lets the player pick
 * up to five of them. Before showing it, the caller fills caneatitemlist, itemDataList and
 * callback. OnShow builds one row per entry in caneatitemlist and re-checks the rows found in
 * itemDataList. It then sums their add_exp into m_totalexp and writes the count and total to the
 * labels. Each toggle change copies the view's selection back into itemDataList and refreshes the
 * totals, and the OK button passes itemDataList to callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


using UnityEngine;
using UnityEngine.UI;

using entity;
using mygui2;

public class EquipBarUpSelPanel : MyPanel2
{
	public List<ItemBarUpdateEquipItemData> itemDataList;
	public List<ItemBarUpdateEquipItemData> caneatitemlist;
	public int selecttype;
	public Action<List<ItemBarUpdateEquipItemData>> callback;

	ToggleGroup _tgroup_equip_list;
	GameObject _obj_equip_list;
	GameObject m_equipnumGo;
	GameObject m_expNumGo;
	int m_totalexp;



	protected override void OnInit()
	{

		mygui_ext.SetText(FindChild(@"Title_Text", false, true), Lang.GetString("装备精炼"));

		m_equipnumGo = FindChild(@"MAT_Num01", false, true);
		m_expNumGo = FindChild(@"EXP_Num", false, true);
		_obj_equip_list = FindChild(@"toggle_list_ooo_1line_01/viewport/content", false, true);
		_tgroup_equip_list = _obj_equip_list.GetComponent<ToggleGroup>();
	}

	protected override void OnShow()
	{
		updateview();
	}

	void updateview()
	{

		List _equip_list_view;
		int i;
		int j;
		ItemBarUpdateEquipItemData iteminfo;
		// Refresh is skipped while hidden; OnShow calls this again when the panel appears.
		if (!Visible)
		{
			return;
		}

		_equip_list_view = _obj_equip_list.GetComponent<List>();
		// Rebuilds the rows, filling each one through SetEquipItemData.
		_equip_list_view.UpdateItems<ItemBarUpdateEquipItemData>(caneatitemlist, SetEquipItemData, 0);
		if (itemDataList != null && itemDataList.Count > 0)
		{
			for (i = 0; i < itemDataList.Count; i++)
			{
				iteminfo = itemDataList[i];
				// Matches by Equals and checks only the first matching row, so items picked
				// earlier show as checked again.
				for (j = 0; j < caneatitemlist.Count; j++)
				{
					if (caneatitemlist[j].Equals(iteminfo))
					{
						_equip_list_view.SelectItemByData(caneatitemlist[j], true, false);
						break;
					}
				}
			}
		}
		updateExp();
		updateTip();
	}

	void SetEquipItemData(GameObject equip_item, ItemBarUpdateEquipItemData item_data)
	{
		mygui_ext.SetData(equip_item, item_data);

		int equip_id = item_data.equip_id;
		EquipBase item = null;
		string itemtitle = "";
		string introstring = "";

		item = DB.EquipBaseMap[equip_id];
		// When the lookup yields null, the row shows the fallback title and an empty intro, and
		// quality colouring is skipped.
		if (item == null)
		{
			itemtitle = Lang.GetString(@"unknown_equip");
			Log.LogError("没有找到装备-{0}", equip_id);
		}
		else
		{
			itemtitle = item.title;
			introstring = item.intro;
		}

		entity.ChEquip equipdetail = PluginMM.equipControl.model.GetEquipInfo(item_data.ch_equip_id, item_data.equip_id, 0ul);

		GameObject iconnode = equip_item.FindChild(@"title_icon0/Custom", false, true);

		equip_ext.SetEquipBoxNoTips(iconnode, equip_id, 0, 0, 2, true);

		mygui_ext.SetText(equip_item.FindChild(@"text_name", false, true), itemtitle);
		if (item != null)
		{
			equip_ext.SetEquipTitleByQuality(equip_item.FindChild<Text>(@"text_name", false, true), item.quality);
		}

		mygui_ext.SetText(equip_item.FindChild(@"text_intro", false, true), introstring);

		mygui_ext.SetText(equip_item.FindChild(@"text_plus_exp", false, true), item_data.add_exp.ToString());
	}

	protected override void OnClick(string id)
	{
		switch (id)
		{
			case "btn_ok":
				{
					DoEatEquips();
				}
				break;
		}
		return;
	}

	protected override void OnPreChange(string id)
	{
		bool isOn;
		if (id == null) { return; }
		switch (id)
		{
			case @"item_eq":
				{
					// An already-on toggle is always let through; otherwise the change is
					// cancelled once five items are picked, which caps the selection at five.
					isOn = (_cur_event_data.item as Toggle).isOn;
					if (isOn)
					{
						return;
					}
					isOn = (itemDataList.Count < 5);
					if (isOn == false)
					{
						_cur_event_data.canceled = true;
					}
				}
				break;
		}
	}
	protected override void OnChange(string id)
	{
		List _equip_list_view;
		List<object> dataList;
		if (id == null) { return; }
		if (id == @"item_eq")
		{
			_equip_list_view = _obj_equip_list.GetComponent<List>();
			dataList = _equip_list_view.GetSelectedDataList();
			// Reloads itemDataList from the view's checked rows so the labels and callback follow
			// what is selected.
			ListUtils.ToMyList<ItemBarUpdateEquipItemData>(dataList, itemDataList);
			updateExp();
			updateTip();
			return;
		}
	}

	void updateExp()
	{
		// Reset first so an empty selection shows 0; for example, picks worth 30 and 50 give 80.
		m_totalexp = 0;
		if (itemDataList == null || itemDataList.Count <= 0)
		{
			return;
		}
		for (int i = 0; i < itemDataList.Count; i++)
		{
			ItemBarUpdateEquipItemData iteminfo = itemDataList[i];
			m_totalexp += iteminfo.add_exp;
		}
	}

	void updateTip()
	{

		if (itemDataList == null || itemDataList.Count <= 0)
		{
			mygui_ext.SetText(m_equipnumGo, @"0");
		}
		else
		{
			mygui_ext.SetText(m_equipnumGo, itemDataList.Count.ToString());
		}

		mygui_ext.SetText(m_expNumGo, m_totalexp.ToString());
	}

	void DoEatEquips()
	{
		// Returns the current selection to the caller, then hides the panel.
		callback(itemDataList);
		PlayHide();
	}
}
