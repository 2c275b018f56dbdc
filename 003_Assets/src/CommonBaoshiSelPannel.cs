/*
 * Builds a picker panel that lists a fixed set of eight item types, fills each row from the
 * equipment table, and reports the type behind a clicked row to a caller-supplied callback.
 * ShowPanel stores the names and the callback before calling Show, because OnShow reads initname
 * and selectname to change the highlight. SetJewelItemData stores each row's type on its object
 * and renames the row. OnClick looks the clicked id up as a child name and reads back the type
 * stored there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CommonBaoshiSelPannel : mygui2.MyPanel2
{
	public string title;
	public string initname;
	public string selectname;
	public Action<int, mygui2.MyPanel2> callbackFun;

	protected override void OnInit()
	{
	}

	protected override void OnShow()
	{
		// The order of the entries here is the order of the rows in the list, so 2404 comes first
		// even though 2401 is the lowest id.
		List<CommonBaoshiSelPannel.TypeItem> this_datas_list = new List<CommonBaoshiSelPannel.TypeItem>();
		CommonBaoshiSelPannel.TypeItem this_data = new CommonBaoshiSelPannel.TypeItem();
		this_data.itemtype = 2404;
		this_datas_list.Add(this_data);
		this_data = new CommonBaoshiSelPannel.TypeItem();
		this_data.itemtype = 2402;
		this_datas_list.Add(this_data);
		this_data = new CommonBaoshiSelPannel.TypeItem();
		this_data.itemtype = 2405;
		this_datas_list.Add(this_data);
		this_data = new CommonBaoshiSelPannel.TypeItem();
		this_data.itemtype = 2401;
		this_datas_list.Add(this_data);
		this_data = new CommonBaoshiSelPannel.TypeItem();
		this_data.itemtype = 2406;
		this_datas_list.Add(this_data);
		this_data = new CommonBaoshiSelPannel.TypeItem();
		this_data.itemtype = 2407;
		this_datas_list.Add(this_data);
		this_data = new CommonBaoshiSelPannel.TypeItem();
		this_data.itemtype = 2408;
		this_datas_list.Add(this_data);
		this_data = new CommonBaoshiSelPannel.TypeItem();
		this_data.itemtype = 2409;
		this_datas_list.Add(this_data);
		global::UnityEngine.GameObject obj_list = FindChild("JewelChooseList", false, true);
		List list_list = obj_list.GetComponent<List>();
		// SetJewelItemData is called for each row to fill it from the matching TypeItem.
		list_list.UpdateItems(this_datas_list, SetJewelItemData, 0);
		// The initname child is hidden. In the selectname child, "Sel" is shown and "Title" is
		// hidden, which is the reverse of the state each row gets in SetJewelItemData.
		global::mygui_ext.FindChild(FindChild(global::mygui2.CommonDef.PanelHasTitleBG, false, true), initname, false, true).SetActive(false);
		global::mygui_ext.FindChild(global::mygui_ext.FindChild(FindChild(global::mygui2.CommonDef.PanelHasTitleBG, false, true), selectname, false, true), "Sel", false, true).SetActive(true);
		global::mygui_ext.FindChild(global::mygui_ext.FindChild(FindChild(global::mygui2.CommonDef.PanelHasTitleBG, false, true), selectname, false, true), "Title", false, true).SetActive(false);
	}

	protected override void OnClick(string id)
	{
		// The cancel id returns before the lookup, so cancelling never reaches the callback.
		bool is_chanel = id == "BTN_chanel";
		if (is_chanel)
		{
			return;
		}
		// The id is used as a child name, which matches the names set in SetJewelItemData. The
		// data read back is the item type stored there and is parsed to an int, for example 2406.
		int type = System.Convert.ToInt32(((object)global::mygui_ext.GetData(global::mygui_ext.FindChild(FindChild(global::mygui2.CommonDef.PanelHasTitleBG, false, true), id, false, true))).ToString());
		callbackFun(type, this);
	}

	public static CommonBaoshiSelPannel ShowPanel(string title, string initname, string selectname, Action<int, mygui2.MyPanel2> SureCallback)
	{
		CommonBaoshiSelPannel panel = new CommonBaoshiSelPannel();
		panel.title = (title);
		panel.selectname = (selectname);
		panel.initname = (initname);
		panel.callbackFun = SureCallback;
		panel.Show();
		return panel;
	}

	public static void SetJewelItemData(GameObject obj_jewel_item, CommonBaoshiSelPannel.TypeItem item_data)
	{
		global::mygui_ext.SetData(obj_jewel_item, item_data.itemtype);
		// The round trip through a string gives back the same number, for example 2402 becomes
		// "2402" and then 2402.
		int equpid = ConvertUtils.ToInt(string.Format("{0}", item_data.itemtype));
		entity.EquipBase equip_base_data = DB.EquipBaseMap[equpid];
		string str_level = "";
		int this_equip_sort_id = equip_base_data.equip_sort_id;
		// The label text is chosen by the record's equip_sort_id, not by itemtype. Any other sort
		// id leaves the label as the empty string.
		switch (this_equip_sort_id)
		{
			case 2401:
				{
					str_level = global::Lang.GetString(570);
					break;
				}

			case 2402:
				{
					str_level = global::Lang.GetString(571);
					break;
				}

			case 2404:
				{
					str_level = global::Lang.GetString(572);
					break;
				}

			case 2405:
				{
					str_level = global::Lang.GetString(573);
					break;
				}

			case 2406:
				{
					str_level = global::Lang.GetString(574);
					break;
				}

			case 2407:
				{
					str_level = global::Lang.GetString(575);
					break;
				}

			case 2408:
				{
					str_level = global::Lang.GetString(576);
					break;
				}

			case 2409:
				{
					str_level = global::Lang.GetString(577);
					break;
				}

			default:
				{
					break;
				}
		}
		equip_ext.SetEquipIconAndActive(global::mygui_ext.FindChild(obj_jewel_item, "Title", false, true), equpid);
		global::mygui_ext.SetText(global::mygui_ext.FindChild(obj_jewel_item, "Label", false, true), str_level);
		// Each row is renamed from its type so OnClick can find it by id, for example 2405 becomes
		// "BTN_jewel1_4". Any other type keeps its existing name.
		switch (item_data.itemtype)
		{
			case 2401:
				{
					obj_jewel_item.name = "BTN_jewel1_1";
					break;
				}

			case 2402:
				{
					obj_jewel_item.name = "BTN_jewel1_2";
					break;
				}

			case 2404:
				{
					obj_jewel_item.name = "BTN_jewel1_3";
					break;
				}

			case 2405:
				{
					obj_jewel_item.name = "BTN_jewel1_4";
					break;
				}

			case 2406:
				{
					obj_jewel_item.name = "BTN_jewel2_1";
					break;
				}

			case 2407:
				{
					obj_jewel_item.name = "BTN_jewel2_2";
					break;
				}

			case 2408:
				{
					obj_jewel_item.name = "BTN_jewel2_3";
					break;
				}

			case 2409:
				{
					obj_jewel_item.name = "BTN_jewel2_4";
					break;
				}

			default:
				{
					break;
				}
		}
		global::mygui_ext.FindChild(obj_jewel_item, "Sel", false, true).SetActive(false);
		global::mygui_ext.FindChild(obj_jewel_item, "Title", false, true).SetActive(true);
	}

	/// <summary>
	/// Holds one list entry: the item type that both fills the row and is reported on click.
	/// </summary>
	public class TypeItem
	{
		public int itemtype;
	}
}
