/*
 * Lists rank-range rewards for one toplist, chosen by toplist_sortid, which must be set before the
 * panel shows. OnShow clears the grid and adds a row for each ToplistReward record with that sort
 * id. updateitem writes the rank text, stripes alternate rows, and fills the effect text only for
 * sort ids 13 and 152.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using mygui2;

using entity;

public class ZuoqiRewardListPanel: MyPanel2 {
	public int toplist_sortid = 0;

	private List m_rewardlist;
	protected override void OnInit() {
		m_rewardlist = FindChild ("scrollview/grid", false, true)
			.GetComponent<List>();
	}

	private void updateitem(GameObject item, ToplistReward info, int index) {
		// srank 4 with erank 10 is shown as "4-10", while srank 3 with erank 3 shows just 3.
		bool single = info.srank == info.erank;
		// index counts only matching rows, so stripes alternate on screen even when records of
		// other sort ids sit between them.
		item.FindChild ("bg2_image", false, true).SetActive (index % 2 == 0);
		if (single) {
			item.FindChild ("rank_label", false, true).SetText (Lang.GetString ("第{0}名", info.srank));
		} else {
			item.FindChild ("rank_label", false, true).SetText (Lang.GetString ("第{0}名", info.srank + "-" + info.erank));
		}
		// For any sort id other than 13 or 152, effect_label is left as the row template has it.
		if (toplist_sortid == 13) {
			item.FindChild ("effect_label", false, true).SetText (Lang.GetString ("加速{0}%", info.add_speed));
		} else if (toplist_sortid == 152) {
			// A range ending at 9999 or above replaces the rank text with the record's intro.
			if (info.erank >= 9999) {
				item.FindChild ("rank_label", false, true).SetText (info.intro);
			}
			item.FindChild ("effect_label", false, true).SetText (qishiUtils.GetEffectString<Hashtable> (info.effect_values, "\n"));
		}
	}

	protected override void OnShow() {
		int index = 0;
		ToplistReward info;
		GameObject item;
		m_rewardlist.RemoveAllItems (false);
		for (int i = 0; i < DB.ToplistRewardList.Count; i++) {
			info = DB.ToplistRewardList [i];
			if (info.sort_id != toplist_sortid) {
				continue;
			}
			item = m_rewardlist.AddItem ();
			updateitem (item, info, index);
			index++;
		}
	}

	protected override void OnClick(string id) {
	}
}
