/*
 * Shows a panel describing the dragon bonus effect the player has reached and the next one to aim
 * for, by level (sort id 1) or by star. ShowAttrib stores the sort id and shows the panel. OnShow
 * reads the player's dragon model, picks the current and next effect from
 * DB.DragonExtEffectBaseList, and fills the reach and next sections with localized text, including
 * how many owned dragons already meet the next threshold.
 */
using UnityEngine;
using mygui2;
using entity;

public partial class DragonExtPanel : MyPanel2
{
	int _sort_id;

	/// <summary>
	/// Sets the sort id before calling Show, because OnShow reads it to choose level mode (1) or
	/// star mode (any other value).
	/// </summary>
	public static DragonExtPanel ShowAttrib(int sort_id){
		var p = new DragonExtPanel ();
		p._sort_id = sort_id;
		p.Show ();
		return p;
	}

	#region AWAKE

	protected override void OnInit()
	{
	}

	#endregion

	#region POOL

	/// <summary>
	/// Returns false at the first dragon in DB.DragonBaseList with no owned entry from GetChDragon,
	/// and true for an empty list.
	/// </summary>
	bool IsDragonAllActive(){
		foreach(var item in DB.DragonBaseList){
			if (PluginMM.dragon.model.GetChDragon (item.id) == null) {
				return false;
			}
		}
		return true;
	}

	protected override void OnShow() {
		int reach_level = 0;

		DragonModel dragon = PluginMM.dragon.model;

		if (_sort_id == 1) {
			reach_level = dragon.ReachLevel;
		} else {
			reach_level = dragon.ReachStar;
			// With zero stars and some dragons not owned, -1 makes a star-0 effect the next goal
			// instead of the current one: entries at stars 0,1 give no current and next star 0.
			if (reach_level == 0 && !IsDragonAllActive ()) {
				reach_level = -1;
			}
		}

		DragonExtEffectBase cur_effect = null;
		DragonExtEffectBase next_effect = null;
		// In list order, cur_effect is the last entry passed before the first whose threshold
		// exceeds reach_level, which becomes next_effect; stars 0,1,2 with ReachStar 1 give
		// current 1, next 2.
		foreach (var item in DB.DragonExtEffectBaseList) {
			if (item.sort_id != _sort_id) {
				continue;
			}
			if (_sort_id == 1) {
				if (item.level > reach_level) {
					next_effect = item;
					break;
				}
			} else {
				if (item.star > reach_level) {
					next_effect = item;
					break;
				}
			}
			cur_effect = item;
		}

		SetActive (R.dragon_ext_attrib_reach_root, true);
		SetActive (R.dragon_ext_attrib_reach_star_text, true);

		if (cur_effect == null) {
			SetText (R.dragon_ext_attrib_reach_star_text, Lang.GetString ("dragon_ext_xml_bh2g"));
			SetActive (R.dragon_ext_attrib_reach_max_root, false);
			SetActive (R.dragon_ext_attrib_reach_max_text, false);
			SetActive (R.dragon_ext_attrib_reach_none_root, true);
		} else {
			string reach_str;
			if (_sort_id == 1) {
				reach_str = Lang.GetString ("dragon_ext_xml_9i44", reach_level);
			} else if (reach_level != 0 || next_effect == null) {
				reach_str = Lang.GetString ("dragon_ext_xml_ua6g1", reach_level);
			} else {
				reach_str = Lang.GetString ("dragon_ext_xml_4bhc");
			}
			SetText (R.dragon_ext_attrib_reach_star_text, reach_str);
			SetActive (R.dragon_ext_attrib_reach_max_root, true);
			SetActive (R.dragon_ext_attrib_reach_max_text, true);
			SetText (R.dragon_ext_attrib_reach_max_text, Lang.GetString ("dragon_ext_xml_k0s9", cur_effect.kill_force));
			SetActive (R.dragon_ext_attrib_reach_none_root, next_effect != null);
		}

		// With no next effect, the next section is hidden and counting is skipped.
		if (next_effect == null) {
			SetActive (R.dragon_ext_attrib_next_root, false);
			return;
		}

		// Counts owned dragons at or above the next threshold, shown against a total of 4.
		int c = 0;
		foreach (var item in DB.DragonBaseList) {
			var dragon_value = PluginMM.dragon.model.GetChDragon (item.id);
			if (dragon_value == null) {
				continue;
			}
			if (_sort_id == 1) {
				if (dragon_value.level >= next_effect.level) {
					c++;
				}
			} else {
				if (dragon_value.star >= next_effect.star) {
					c++;
				}
			}
		}

		string level_str;
		if (_sort_id == 1) {
			level_str = Lang.GetString ("dragon_ext_xml_olcd7", next_effect.level, c, 4);
		} else if (cur_effect == null) {
			level_str = Lang.GetString ("dragon_ext_xml_4bhc") + string.Format (Lang.GetString ("dragon_ext_xml_ra7j10"), c, 4);
		} else {
			level_str = Lang.GetString ("dragon_ext_xml_88a4", next_effect.star, c, 4);
		}

		SetActive (R.dragon_ext_attrib_next_root, true);
		SetText (R.dragon_ext_attrib_reach_level_text, level_str);
		SetText (R.dragon_ext_attrib_next_text, Lang.GetString ("dragon_ext_xml_k0s9", next_effect.kill_force));
	}

	#endregion

	protected override void OnHide() {}

	protected override void OnClick(string id){}
}
