/*
 * Builds a panel listing one shengqi's upgrade entries and its skills, optionally narrowed to a
 * single effect name. The caller sets cur_shengqi and exp_effect_name before the panel is shown.
 * OnInit caches the content root, and OnShow uses it to find both lists. Upgrade rows are filled
 * by UpdateShengjiItem. Skill rows are sorted with sort_nomralskill and then filled by
 * updateNomralSkilItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UList = UnityEngine.UI.List;

public class ShengqiSkill : MyPanel2 {
	/// <summary>
	/// OnShow reads both shengji_list and skill_list from this, so it must be set before the panel
	/// is shown.
	/// </summary>
	public Shengqi_data cur_shengqi;

	/// <summary>
	/// An empty string shows every entry; any other value keeps only the entries whose effect name
	/// equals it.
	/// </summary>
	public string exp_effect_name;

	private GameObject m_contentGo;

	protected override void OnInit() {
		m_contentGo = base.FindChild("content", false, true);
	}

	/// <summary>
	/// The can_up marker follows active_flag. The name text combines info.name with a title
	/// computed for the current role's gcid, and its format depends on the language id.
	/// </summary>
	public static void UpdateShengjiItem(GameObject itemGo, Shengqi_data shengqiinfo, shengqi_shengji_info info) {
		GameObject nameGo = itemGo.FindChild("nametxt", false, true);
		GameObject timeGo = itemGo.FindChild("timetxt", false, true);
		GameObject upGo = itemGo.FindChild("can_up", false, true);
		GameObject headGo = itemGo.FindChild("head", false, true);
		headGo.SetRawImage(HashtableUtils.GetString(info.info, "head"));
		upGo.SetActive(info.active_flag);
		string title = ShengqiUtils.GetShengjiTitle(shengqiinfo, info, PluginMM.role.model.role.gcid);
		if (BuilderConfig.lang_id == "tc") {
			nameGo.SetText(string.Format("公璀璨之星{0}（{1}）", info.name, title));
		} else {
			nameGo.SetText(string.Format("進化后的名字的{0}-{1}", info.name, title));
		}
		mygui_ext.SetText(timeGo, ShengqiUtils.GetShengjiActivestr(info));
	}

	protected override void OnShow() {
		UList shengjiList = m_contentGo.FindChild("shengji/item", false, true).GetComponent<UList>();
		for (int i = 0; i < cur_shengqi.shengji_list.Count; i++) {
			shengqi_shengji_info info = cur_shengqi.shengji_list[i];
			// Entries that cannot be activated are dropped before the effect filter is checked.
			// Each remaining match is appended with AddItem.
			if (!info.can_active_flag) {
				continue;
			}
			if (exp_effect_name == "" || exp_effect_name == info.effectname) {
				GameObject itemGo = shengjiList.AddItem();
				UpdateShengjiItem(itemGo, cur_shengqi, info);
			}
		}
		UList skillList = m_contentGo.FindChild("skilllist1", false, true).GetComponent<UList>();
		List<shengqi_skill_info> list = new List<shengqi_skill_info>();
		if (exp_effect_name != "") {
			for (int j = 0; j < cur_shengqi.skill_list.Count; j++) {
				if (cur_shengqi.skill_list[j].base_effect_name == exp_effect_name) {
					list.Add(cur_shengqi.skill_list[j]);
				}
			}
		} else {
			// With no filter, list is the same object as cur_shengqi.skill_list, so the Sort below
			// reorders that list itself.
			list = cur_shengqi.skill_list;
		}
		list.Sort(sort_nomralskill);
		skillList.UpdateItems(list, updateNomralSkilItem, 0);
	}

	/// <summary>
	/// Active skills come before inactive ones, then ascending detail_info.id, then ascending
	/// active_value. For example, two active skills with ids 5 and 3 give 5 - 3 = 2, so id 3 comes
	/// first.
	/// </summary>
	private int sort_nomralskill(shengqi_skill_info infoa, shengqi_skill_info infob) {
		int result = 0;
		if (infoa.active_flag && !infob.active_flag) {
			result = -1;
		} else if (!infoa.active_flag && infob.active_flag) {
			result = 1;
		} else if (!(infoa.detail_info.id == infob.detail_info.id)) {
			result = infoa.detail_info.id - infob.detail_info.id;
		} else {
			result = infoa.active_value - infob.active_value;
		}
		return result;
	}

	private void updateNomralSkilItem(GameObject item, shengqi_skill_info info) {
		Hashtable table = info.info;
		GameObject nameGo = item.FindChild("nametxt", false, true);
		GameObject timeGo = item.FindChild("timetxt", false, true);
		GameObject upGo = item.FindChild("can_up", false, true);
		GameObject headGo = item.FindChild("head", false, true);
		headGo.SetRawImage(HashtableUtils.GetString(info.info, "head"));
		string intro = HashtableUtils.GetString(table, "intro");
		string skillName = HashtableUtils.GetString(table, "nametxt");
		if (BuilderConfig.lang_id == "tc") {
			nameGo.SetText(string.Format("公璀璨之星{0}（{1}）", skillName, intro));
		} else {
			nameGo.SetText(string.Format("{0}-{1}", skillName, intro));
		}
		// The integer under the "name" key is passed as the level, alongside the effect name, into
		// whichever text format active_flag selects.
		int level = HashtableUtils.GetInt(table, "name");
		string shengQiEffectname = GoddessUtils.GetShengQiEffectname(info.base_effect_name);
		upGo.SetActive(info.active_flag);
		if (info.active_flag) {
			timeGo.SetText(Lang.GetString("强化.{0}", new object[] { shengQiEffectname, level }));
		} else {
			timeGo.SetText(Lang.GetString("我的点的点的点的点的点的点-%s", new object[] { shengQiEffectname, level }));
		}
	}

	protected override void OnClick(string id) {
	}
}
