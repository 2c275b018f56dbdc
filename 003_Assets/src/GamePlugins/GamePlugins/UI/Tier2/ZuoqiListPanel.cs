/*
 * Builds the horse list from the horse table, filtered against the player's current horse. OnInit
 * caches the grid's List component. OnShow calls updateview, which picks the entries and has
 * updateitem fill each row with the nick, a background icon from res_id, and the speed percentage.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using mygui2;

using entity;

public class ZuoqiListPanel: MyPanel2 {
	private List m_itemlist;
	protected override void OnInit() {
		m_itemlist = FindChild ("scrollview/grid", false, true)
			.GetComponent<List>();
	}

	protected override void OnShow() {
		updateview ();
	}
	private void updateitem(GameObject item, HorseBase info) {
		item.FindChild ("name_label", false, true).SetText (info.nick);
		item.FindChild ("bg_icon", false, true).SetRawImage (string.Format ("icon/bg_zuoqi/{0}", info.res_id));
		item.FindChild ("speed_value", false, true).SetText (Lang.GetString ("{0}%速度", info.add_speed_perc));
	}

	private void updateview() {
		if (!Visible) {
			return;
		}
		List<HorseBase> list = new List<HorseBase>();

		var model = PluginMM.zuoqi.model;
		var curid = model.ChHorseInfoData.id;
		var curinfo = DB.HorseBaseMap [curid];
		float lastspeed = 0f;
		int c = 0;
		for (int i = 0; i < DB.HorseBaseList.Count; i++) {
			var info = DB.HorseBaseList[i];
			// Compares only with the last entry actually added, so a run of equal speeds shows
			// once: percents 5, 5, 10 give rows 5 and 10. Equal values that are not adjacent in
			// table order would still both appear.
			if (info.add_speed_perc == lastspeed) {
				continue;
			}
			// Entries at or below the current horse's speed are always kept, but only the first
			// three faster ones in table order pass. Rejected entries leave lastspeed unchanged.
			if (info.add_speed_perc > curinfo.add_speed_perc) {
				if (c >= 3) {
					continue;
				}
				c++;
			}
			list.Add (info);
			lastspeed = info.add_speed_perc;
		}
		m_itemlist.UpdateItems<HorseBase> (list, updateitem, 0);
	}

	protected override void OnClick(string id) {
	}
}
