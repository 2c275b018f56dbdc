/*
 * Shows the items that can be dressed into one destination slot, given by dest_palceid and
 * dest_posid, which must be set before the panel is shown. GetCanequipList gathers candidates from
 * two sources: package type 6 entries whose equip base has sort id 1080, and items already sitting
 * in slots of groups 1 to 4 for the current role. OnShow binds that list to the UI list through
 * udpateitem and shows a hint when it is empty. Clicking a row's goto_comp button sends a dress
 * request from the row's source to the destination, then hides the panel.
 */
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.UI;
using UList = UnityEngine.UI.List;

/// <summary>
/// One candidate row; from_palceid 0 marks a package item identified by ch_equipid, while 1 to 4
/// names the slot group it is taken from, with from_posid as its position there.
/// </summary>
public class shengqi_selectdata {
	public entity.EquipBase base_info;

	public int ch_equipid;

	public int from_palceid;

	public int from_posid;
}

public class ShengqiSelect : MyPanel2 {
	public int dest_palceid;

	public int dest_posid;

	protected override void OnInit() {
	}

	private void udpateitem(GameObject itemGo, shengqi_selectdata info) {
		itemGo.FindChild("equipbox", false, true).SetEquipBoxUI(info.base_info.id, 1L, 0, 2, true, false, true, -1);
		GameObject nameGo = itemGo.FindChild("nametxt", false, true);
		nameGo.SetText(info.base_info.title);
		nameGo.GetComponent<Text>().color = PackageUtils.GetColorByQuality(info.base_info.quality);
		itemGo.FindChild("intro", false, true).SetText(info.base_info.intro);
		// A package item has no source group, so its source label is blanked.
		if (info.from_palceid == 0) {
			itemGo.FindChild("itemname", false, true).SetText("");
		} else {
			itemGo.FindChild("itemname", false, true).SetText(Lang.GetString("shengqi_from_place", new object[] { Lang.GetString("from_eq_" + info.from_palceid) }));
		}
		// The row data goes on both the button and the row so OnClick can read it back from
		// _cur_sender.
		itemGo.FindChild("goto_comp", false, true).SetData(info);
		itemGo.SetData(info);
	}

	protected override void OnShow() {
		List<shengqi_selectdata> canequipList = GetCanequipList(dest_palceid, dest_posid);
		base.FindChild("content2", false, true).GetComponent<UList>().UpdateItems(canequipList, udpateitem, 0);
		base.FindChild("noequip_can", false, true).SetActive(canequipList.Count == 0);
	}

	public static List<shengqi_selectdata> GetCanequipList(int dest_palceid, int dest_postid) {
		List<shengqi_selectdata> list = new List<shengqi_selectdata>();
		List<entity.ChItemPackage> packageItems = PluginMM.packageControl.model.packageTypeDic[6];
		for (int i = 0; i < packageItems.Count; i++) {
			entity.ChItemPackage chItemPackage = packageItems[i];
			entity.EquipBase equipBase = DB.EquipBaseMap[chItemPackage.equip_id];
			// Package candidates keep their instance id in ch_equipid and leave both from fields
			// at 0.
			if (equipBase.equip_sort_id == 1080) {
				shengqi_selectdata item = new shengqi_selectdata {
					base_info = equipBase,
					ch_equipid = chItemPackage.ch_equip_id
				};
				list.Add(item);
			}
		}
		// Groups 1 to 4 are looked up for the current role's gcid; a group with no info is
		// skipped.
		for (int j = 1; j <= 4; j++) {
			ChTempInfo roleTempInfo = PluginMM.goddess.model.GetRoleTempInfo(j, PluginMM.role.model.role.gcid);
			if (roleTempInfo == null) {
				continue;
			}
			for (int k = 0; k < roleTempInfo.shengqi_list.Count; k++) {
				Shengqi_data shengqi_data = roleTempInfo.shengqi_list[k];
				// Empty slots are skipped, as is the destination slot itself: with destination
				// (2,3), group 2 position 3 is left out but group 3 position 3 stays.
				if (shengqi_data.equip_base == null || (dest_palceid == shengqi_data.temp_sort_id && dest_postid == shengqi_data.pos_id)) {
					continue;
				}
				shengqi_selectdata slotItem = new shengqi_selectdata {
					base_info = shengqi_data.equip_base,
					ch_equipid = 0,
					from_palceid = j,
					from_posid = shengqi_data.pos_id
				};
				list.Add(slotItem);
			}
		}
		return list;
	}

	protected override void OnClick(string id) {
		if (id == "goto_comp") {
			shengqi_selectdata selectdata = _cur_sender.GetData() as shengqi_selectdata;
			// For package items the source sent is (0,0).
			PluginMM.shengqi.model.SendDress(dest_palceid, dest_posid, selectdata.base_info.id, selectdata.from_palceid, selectdata.from_posid);
			Hide();
		}
	}
}
