/*
 * Builds the appearance-choice lists shown in this panel and reads the main role's current
 * appearance. GetMainroleDragonStarID pulls one field from the main role's appearance data.
 * UpdateZongji and UpdateWeapon each take the current pick from CurrentAppear and set up some
 * panel elements. They then gather EquipBase entries from an equipped bar item, the owned lists in
 * role_appear's model and DB.EquipZBBaseList, and drop entries whose key is already present. Each
 * pushes the list into _item_list with its own init callback, then calls its select handler with
 * the chosen id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using mygui2;
using entity;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public partial class RoleAppearPanel : UILogic
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private Int32 GetMainroleDragonStarID() {
		// The result stays 0 when the role data or its appear field is null, or when appear is not
		// a RoleAppearData.
		Int32 dragon_star = 0;
		ObjData mydata = PluginMM.mainRole.GetMainRoleData();
		if (mydata == null || mydata.appear == null) {
			return dragon_star;
		}
		RoleAppearData appear = mydata.appear as RoleAppearData;
		if (appear != null) {
			dragon_star = appear.dragon_star_id;
		}
		return dragon_star;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateZongji() {
		SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519884), false);
		FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520052), false, true).SetActive(false);
		SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519910), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520072)));
		SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519972), false);
		Int32 select = PluginMM.mainRole.model.CurrentAppear.zongji;
		List<EquipBase> list = new List<EquipBase>();
		EquipBase equipbase = null;
		// A select of 0 or less leaves equipbase null, so the sibling filter in both loops below
		// is skipped.
		if (select > 0) {
			equipbase = DB.EquipBaseMap[select];
		}
		// wpids holds the function_value1 of every added entry, so the first entry per value wins,
		// in this order: the equipped bar item, then ZongjiList, then the table.
		List<Int32> wpids = new List<Int32>();
		ChItemBar bar = PluginMM.equipBarControl.model.GetItemBar(16, 0UL);
		if (bar != null && bar.equip_id > 0) {
			EquipBase current = DB.EquipBaseMap[bar.equip_id];
			list.Add(current);
			wpids.Add(current.function_value1);
		}
		if (PluginMM.role_appear.model.ZongjiList != null) {
			foreach (Int32 weapon_id in PluginMM.role_appear.model.ZongjiList) {
				EquipBase wp = DB.EquipBaseMap[weapon_id];
				// Entries that share the selected entry's function_value1 are dropped unless they
				// are the selected id. For example, with select 5 whose value is 7, an entry 6
				// with value 7 is skipped.
				if (equipbase != null && weapon_id != select && wp.function_value1 == equipbase.function_value1) {
					continue;
				}
				if (wpids.Contains(wp.function_value1)) {
					continue;
				}
				list.Add(wp);
				wpids.Add(wp.function_value1);
			}
		}
		foreach (EquipZBBase wp in DB.EquipZBBaseList) {
			if (wp.equip_sort_id != 1017) {
				continue;
			}
			if (equipbase != null && wp.id != select && wp.function_value1 == equipbase.function_value1) {
				continue;
			}
			if (wpids.Contains(wp.function_value1)) {
				continue;
			}
			list.Add(wp);
			wpids.Add(wp.function_value1);
		}
		_item_list.UpdateItems<EquipBase>(list, OnInitZongjiItem, 0);
		// With nothing selected, the first listed item is chosen; if the list is empty, select
		// keeps its value.
		if (select <= 0 && list.Count > 0) {
			select = list[0].id;
		}
		OnSelectZongji(select);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateWeapon() {
		SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519884), false);
		SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519910), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520072)));
		SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519972), false);
		Int32 select = PluginMM.mainRole.model.CurrentAppear.weaponid;
		List<EquipBase> list = new List<EquipBase>();
		// With no selected weapon, an empty list is passed to UpdateItems.
		if (select > 0) {
			EquipBase equipbase = DB.EquipBaseMap[select];
			Int32 wpid = PluginMM.equipBarControl.model.GetItemBar(1, 0UL).equip_id;
			// The quality of the item in bar slot 1 caps which table entries are offered.
			Int32 quality = DB.EquipBaseMap[wpid].quality;
			Int32 prof = PluginMM.role.model.role.prof;
			List<String> resIds = new List<String>();
			foreach (EquipZBBase wp in DB.EquipZBBaseList) {
				if (wp.prof != prof || wp.equip_sort_id != 1001 || wp.quality > quality) {
					continue;
				}
				// Same rule as in UpdateZongji, keyed on res_id: other entries sharing the
				// selected entry's res_id are skipped.
				if (wp.id != select && wp.res_id == equipbase.res_id) {
					continue;
				}
				if (wp.id == 10010001) {
					continue;
				}
				if (resIds.Contains(wp.res_id)) {
					continue;
				}
				list.Add(wp);
				resIds.Add(wp.res_id);
			}
			// The selected entry is appended if the filters above dropped it, for example for
			// quality.
			if (!list.Contains(equipbase)) {
				list.Add(equipbase);
				resIds.Add(equipbase.res_id);
			}
			// The bar slot 15 item and then HuanwuList entries are added only when their res_id is
			// new.
			Int32 wpidhuanwu = PluginMM.equipBarControl.model.GetItemBar(15, 0UL).equip_id;
			if (wpidhuanwu > 0) {
				EquipBase wpequipbasehuanwu = DB.EquipBaseMap[wpidhuanwu];
				if (!list.Contains(wpequipbasehuanwu) && !resIds.Contains(wpequipbasehuanwu.res_id)) {
					list.Add(wpequipbasehuanwu);
					resIds.Add(wpequipbasehuanwu.res_id);
				}
			}
			List<Int32> huanwuList = PluginMM.role_appear.model.HuanwuList;
			if (huanwuList != null) {
				foreach (Int32 huanwu_id in huanwuList) {
					EquipBase huanwu = DB.EquipBaseMap[huanwu_id];
					if (resIds.Contains(huanwu.res_id)) {
						continue;
					}
					list.Add(huanwu);
					resIds.Add(huanwu.res_id);
				}
			}
		}
		_item_list.UpdateItems<EquipBase>(list, OnInitWeaponItem, 0);
		OnSelectWeapon(select);
	}
}
