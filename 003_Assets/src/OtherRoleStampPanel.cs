/*
 * Displays a read-only view of another character's dragons and their stamps, keyed by the
 * character id passed to ShowStamp. On show, UpdateUI rebuilds a map from each stamp id to the
 * level-up id the character holds. UpdateDragonList then fills the toggle list and picks a dragon,
 * UpdateSelectDragon lays out that dragon's stamp slots and picks a stamp, and UpdateSelectStamp
 * writes the chosen stamp's effect text. The two selection ids, the stamp map and the list of
 * unselectable stamps are shared across these steps. Toggle changes and slot clicks update a
 * selection id and rerun the chain from a later step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

public class OtherRoleStampPanel : MyPanel2
{
	/// <summary>
	/// The id must be stored before Show, because OnShow reaches UpdateUI, and that reads _gcid.
	/// </summary>
	static public OtherRoleStampPanel ShowStamp (ulong gcid)
	{
		OtherRoleStampPanel panel = new OtherRoleStampPanel();
		panel._gcid = gcid;
		panel.Show();
		return panel;
	}

	ulong _gcid;
	/// <summary>
	/// Holds 0 for "no selection yet"; the Update methods then replace it with the first valid
	/// entry.
	/// </summary>
	int _last_select_dragon_id;
	int _last_select_stamp_id;
	/// <summary>
	/// Maps a stamp id to the DragonStampLvup id held by the viewed character. A key being present
	/// is what marks a stamp as unlocked.
	/// </summary>
	Dictionary<int, int> _dragonStampDict = new Dictionary<int, int>();

	UnityEngine.UI.ToggleGroup _toggle;
	UnityEngine.UI.List _item_list;

	/// <summary>
	/// Ids of locked stamps of rank 2 or 3, rebuilt on each slot layout; OnClick ignores clicks on
	/// these.
	/// </summary>
	List<int> _cannot_show_stamp = new List<int>();

	protected override void OnInit()
	{
		_item_list = FindChild<UnityEngine.UI.List> ("group_item_list");
		_toggle = FindChild<UnityEngine.UI.ToggleGroup> ("group_item_list");
	}

	protected override void OnShow ()
	{
		// Resetting both ids makes the panel open on the first listed dragon and that dragon's
		// first stamp.
		_last_select_dragon_id = 0;
		_last_select_stamp_id = 0;
		SetActive ("panel_line/select_group/group_stamp_up", false);
		SetActive ("panel_line/select_group/none_stampup", false);
		UpdateUI ();
	}

	protected override void OnHide ()
	{
	}

	void UpdateUI()
	{
		// Each returned value is a level-up id, not a stamp id. It is resolved through
		// DragonStampLvupMap. If two level-up ids share a stamp, the later one in the array wins.
		int[] stamp_ids = PluginMM.other_role.model.GetStampIds (_gcid);

		_dragonStampDict.Clear ();

		if (stamp_ids != null) {
			for (int i = 0; i < stamp_ids.Length; i++) {
				int lvup_id = stamp_ids [i];
				entity.DragonStampLvup lvup = DB.DragonStampLvupMap [lvup_id];
				entity.DragonStamp stamp = DB.DragonStampMap [lvup.stamp_id];

				_dragonStampDict [lvup.stamp_id] = lvup.id;
			}
		}

		UpdateDragonList ();
	}

	void UpdateDragonList()
	{
		// Keeps only base dragons whose id matches one of the character's dragons, in the order of
		// DB.DragonBaseList.
		List<entity.ChDragon> dragons = PluginMM.other_role.model.GetDragons (_gcid);

		List<entity.DragonBase> list = new List<entity.DragonBase>();
		bool hasd = false;
		
		foreach (entity.DragonBase item in DB.DragonBaseList) {
			if (dragons != null) {
				foreach (entity.ChDragon d in dragons) {
					if (d.id == item.id) {
						list.Add (item);

						if (item.id == _last_select_dragon_id) {
							hasd = true;
						}
					}
				}
			}
		}

		// If the previous dragon is no longer listed, the first entry is taken. This step needs at
		// least one matching dragon, or list[0] throws.
		if (!hasd) {
			_last_select_dragon_id = list [0].id;
		}

		_item_list.UpdateItems<DragonBase>(list, OnInitDragon);
		UpdateSelectDragon();
	}

	void UpdateSelectDragon()
	{
		// Toggle items are named "dragon_{id}" by OnInitDragon, so this name selects the matching
		// list entry.
		_toggle.SelectItemById(string.Format("dragon_{0}",_last_select_dragon_id));
		_cannot_show_stamp.Clear ();

		// A stamp chosen for another dragon is dropped, so the loop below falls back to the first
		// stamp of this dragon.
		if (_last_select_stamp_id > 0) {
			entity.DragonStamp item_stamp = DB.DragonStampMap [_last_select_stamp_id];
				
			if (item_stamp.dragon_type != _last_select_dragon_id) {
				_last_select_stamp_id = 0;
			}
		}

		entity.DragonBase cur_dragon = DB.DragonBaseMap [_last_select_dragon_id];
		UnityEngine.UI.Button btn1 = FindChild<UnityEngine.UI.Button> ("btn_view_up_star_attr");

		foreach (entity.DragonStamp item in DB.DragonStampList) {
			if (item.dragon_type != _last_select_dragon_id) {
				continue;
			}

			GameObject group = null;
			GameObject stamp_item = null;
			GameObject rank_icon = null;

			// Rank 4 and above all share the single link_item4 slot. Lower ranks use the group for
			// their stamp_type (1, 2, or any other value → link_item3), and the star named after
			// their rank inside it. Ranks above 1 also get the dot img_dian_{rank-1}; for example,
			// rank 3 uses img_dian_2.
			if (item.stamp_rank >= 4) {
				stamp_item = FindChild ("link_item4");
			} else {
				if (item.stamp_type == 1) {
					group = FindChild ("link_item1");
				} else if (item.stamp_type == 2) {
					group = FindChild ("link_item2");
				} else {
					group = FindChild ("link_item3");
				}

				stamp_item = mygui_ext.FindChild (group, "img_small_star_up" + item.stamp_rank.ToString ());

				if (item.stamp_rank > 1) {
					int index = item.stamp_rank - 1;
					rank_icon = mygui_ext.FindChild (group, "bg_1/img_rank_bg_icon_1/img_dian_" + index.ToString ());
				}
			}

			// With no selection, the first matching stamp becomes the selection. Every later stamp
			// then fails the id comparison and is shown unselected.
			if (_last_select_stamp_id == 0 || _last_select_stamp_id == item.id) {
				_last_select_stamp_id = item.id;
				mygui_ext.SetActive (stamp_item, "img_select", true, true);
			} else {
				mygui_ext.SetActive (stamp_item, "img_select", false, true);
			}

			// Attaches the stamp to its slot so OnClick can read it back from the clicked sender.
			stamp_item.SetData (item);

			if (item.stamp_rank < 4) {
				mygui_ext.SetActive (stamp_item, "set_level_None", false, true);
			}

			// Three states: an unlocked stamp gets its colored sprite (pic_id 7 →
			// "newunlocked07"); a locked rank-1 stamp gets the same sprite in gray; any other
			// locked stamp gets a generic rank icon, and ranks 2–3 are also marked unselectable.
			if (_dragonStampDict.ContainsKey (item.id)) {
				mygui_ext.SetActive (stamp_item, "img_new_unlocked_tips", false, true);
				mygui_ext.SetSprite (stamp_item, string.Format ("images/dragongroup/newunlocked{0}", item.pic_id.ToString ("00")));
				ugui_ext.SetGray (stamp_item.GetComponent<UnityEngine.UI.Image> (), false);

				if (item.stamp_rank >= 4) {
					ugui_ext.SetGrayAll (FindChild ("bg_1/img_rank_bg_icon"), false, true, false);
					ugui_ext.SetGrayAll (FindChild ("bg_1/img_rank_bg_icon_1/img_num"), false, true, false);
					ugui_ext.SetGrayAll (FindChild ("bg_1/img_rank_bg_icon_2"), false, true, false);
				} else if (rank_icon != null) {
					ugui_ext.SetGrayAll (rank_icon, false, true, false);
				}
			} else if (item.stamp_rank == 1) {
				mygui_ext.SetSprite (stamp_item, string.Format ("images/dragongroup/newunlocked{0}", item.pic_id.ToString ("00")));
				ugui_ext.SetGray (stamp_item.GetComponent<UnityEngine.UI.Image> (), true);
				mygui_ext.SetActive (stamp_item, "img_new_unlocked_tips", false, true);
			} else {
				mygui_ext.SetActive (stamp_item, "img_new_unlocked_tips", false, true);
				ugui_ext.SetGray (stamp_item.GetComponent<UnityEngine.UI.Image> (), false);

				if (item.stamp_rank >= 4) {
					mygui_ext.SetSprite (stamp_item, string.Format ("images/dragongroup/jinjie_selecticon_{0}", 4));
				} else {
					_cannot_show_stamp.Add(item.id);

					if (item.stamp_rank == 2) {
						mygui_ext.SetSprite (stamp_item, string.Format ("images/dragongroup/jinjie_selecticon_{0}", 2));
					} else {
						mygui_ext.SetSprite (stamp_item, string.Format ("images/dragongroup/jinjie_selecticon_{0}", 3));
					}
				}

				if (item.stamp_rank >= 4) {
					ugui_ext.SetGrayAll (FindChild ("bg_1/img_rank_bg_icon"), true, true, false);
					ugui_ext.SetGrayAll (FindChild ("bg_1/img_rank_bg_icon_1/img_num"), true, true, false);
					ugui_ext.SetGrayAll (FindChild ("bg_1/img_rank_bg_icon_2"), true, true, false);
				} else if (rank_icon != null) {
					ugui_ext.SetGrayAll (rank_icon, true, true, false);
				}
			}
		}

		UpdateSelectStamp();
	}

	void UpdateSelectStamp()
	{
		// Hides the help button and the optional info groups first, so only the branch taken below
		// shows any of them.
		GameObject info = FindChild ("panel_line/select_group/group_stamp_info");
		entity.DragonStamp stamp = DB.DragonStampMap [_last_select_stamp_id];
		UnityEngine.UI.Button btn1 = FindChild<UnityEngine.UI.Button> ("btn_view_up_star_attr");
		List<string> list = new List<string>();
		string tips;

		btn1.gameObject.SetActive (false);
		mygui_ext.SetActive (info, "img_max_level", false, true);
		mygui_ext.SetActive (info, "group_next_level", false, true);
		mygui_ext.SetActive (info, "group_unlock_tips", false, true);

		if (_dragonStampDict.ContainsKey (_last_select_stamp_id)) {
			entity.DragonStampLvup lvup = DB.DragonStampLvupMap [_dragonStampDict [_last_select_stamp_id]];
			mygui_ext.SetText (info, "txt_title", string.Format ("{0} Lv.{1}", stamp.title, lvup.level));

			entity.DragonStampLvup next_lvup = null;

			// The next level is the entry with the same stamp_id and level + 1. When none exists,
			// the stamp is at its top level and the max-level badge is shown.
			foreach (entity.DragonStampLvup item in DB.DragonStampLvupList) {
				if (item.stamp_id == lvup.stamp_id && item.level == lvup.level + 1) {
					next_lvup = item;
					break;
				}
			}

			if (next_lvup != null) {
				mygui_ext.SetActive (info, "img_max_level", false, true);
				entity.BufferBase buffer = GetEffectBuffer (lvup);
				entity.BufferBase next_buffer = GetEffectBuffer (next_lvup);
				list.Add (GetEffectString (lvup.add_foreverattr, next_lvup.add_foreverattr, true));
				// The buffer's tips text carries a "{0}" slot, filled here with the intro in gray.
				tips = buffer.tips.Replace ("{0}", string.Format ("<color=#a0a0a0>{0}</color>", buffer.intro));
			} else {
				mygui_ext.SetActive (info, "img_max_level", true, true);
				mygui_ext.SetActive (info, "group_unlock_tips", false, true);
				entity.BufferBase buffer = GetEffectBuffer (lvup);
				list.Add (GetEffectString (lvup.add_foreverattr, null, false));
				tips = buffer.tips.Replace ("{0}", string.Format ("<color=#a0a0a0>{0}</color>", buffer.intro));
			}
		} else {
			mygui_ext.SetActive (info, "img_max_level", false, true);
			mygui_ext.SetText (info, "txt_title", stamp.title);

			// A locked stamp is described by its level-1 entry, and the tips slot is filled with
			// "0".
			entity.DragonStampLvup first_lvup = null;

			foreach (entity.DragonStampLvup item in DB.DragonStampLvupList) {
				if (item.stamp_id == _last_select_stamp_id && item.level == 1) {
					first_lvup = item;
					break;
				}
			}

			entity.BufferBase buffer = GetEffectBuffer (first_lvup);
			list.Add (GetEffectString (first_lvup.add_foreverattr, null, true));
			tips = buffer.tips.Replace ("{0}", string.Format ("0"));
		}

		// Every rank except exactly 4 gets an extra line break after the tips.
		if (stamp.stamp_rank != 4) {
			tips += "\n";
		}

		list.Add (tips);
		mygui_ext.SetText (info, "txt_effect", string.Join ("<br />", list.ToArray ()));
	}

	protected override void OnChange (string id)
	{
		if (id == "group_item_list") {
			UnityEngine.UI.Toggle toggle = _item_list.gameObject.GetComponent<UnityEngine.UI.ToggleGroup> ().GetSelectedItem ();
			// Reads the dragon id back from the "dragon_N" item name, then rebuilds everything.
			// The stamp choice is kept only if it belongs to the new dragon.
			_last_select_dragon_id = StringUtils2.SplitInt (toggle.gameObject.name, "dragon_");
			UpdateUI ();
		}
	}

	protected override void OnClick (string id)
	{
		if(id == "btn_view_up_star_attr"){
			string msg = Lang.GetString("tips_dragon_stamp_help", new object[] { "tips_dragon_stamp_help_1" });
			CommonHelpPanel.ShowHelp(msg, TextAnchor.UpperLeft);
			return;
		}

		// Stamp slots are the per-rank stars plus link_item4. They redraw from UpdateSelectDragon,
		// since the stamp map does not change on a click.
		if(id.StartsWith("img_small_star_up") || id == "link_item4"){
			entity.DragonStamp data = mygui_ext.GetData (_cur_sender) as entity.DragonStamp;
			if (data == null) {
				return;
			}

			if (_cannot_show_stamp.Contains(data.id)) {
				return;
			}

			_last_select_stamp_id = data.id;
			UpdateSelectDragon ();
		}
	}

	void OnInitDragon (GameObject item, entity.DragonBase dragon_base)
	{
		// This name is what UpdateSelectDragon selects by and what OnChange parses back.
		item.name = "dragon_" + dragon_base.id;
		item.SetData (dragon_base);

		List<ChDragon> dragons = PluginMM.other_role.model.GetDragons (_gcid);

		entity.ChDragon dragon = null;
		foreach(ChDragon d in dragons) {
			if (d.id == dragon_base.id) {
				dragon = d;
				break;
			}
		}

		// An owned dragon shows its level and the card art for its effect_type and star count.
		// Otherwise the base res_id art is shown, with no level.
		if (dragon != null) {
			mygui_ext.FindChild (item, "txt_Level_Num").SetText ("Lv." + dragon.level);
			entity.DragonUpStarBase star_base = DB.DragonUpStarDict [dragon_base.effect_type] [dragon.star];
			mygui_ext.FindChild(item, "img_icon_card").SetRawImage(string.Format("images/dragonicon/card_{0}", star_base.res_id));
		} else {
			mygui_ext.FindChild (item, "txt_Level_Num").SetText ("");
			mygui_ext.FindChild(item, "img_icon_card").SetRawImage(string.Format("images/dragonicon/card_{0}", dragon_base.res_id));
		}

		GameObject star_group = mygui_ext.FindChild (item, "group_star");

		// Stars are hidden when the dragon isn't owned or has no stars.
		if (dragon == null || dragon.star <= 0) {
			star_group.SetActive(false);
		} else {
			star_group.SetActive(true);
			mygui_ext.FindChild(star_group, "icon_star").SetText(dragon.star.ToString());
		}

		if (dragon != null) {
			UnityEngine.ugui_ext.SetGrayAll(item, false, true, false);
		} else {
			UnityEngine.ugui_ext.SetGrayAll(item, true, true, false);
		}

		mygui_ext.SetActive (item, "img_new_unlocked_tips", false, true);
	}

	/// <summary>
	/// Builds one entry per attribute in now, joined by "&lt;br /&gt;". A null table gives "", and
	/// any other table gives text ending in "&lt;br /&gt;". show_zero decides whether an attribute
	/// missing from next_level is shown as "0" or as its gray value.
	/// </summary>
	string GetEffectString(Hashtable now, Hashtable next_level,bool show_zero = true)
	{
		if(now == null)
		{
			return "";
		}

		List<string> list = new List<string>();
		DictionaryEntry pair;
		string key, value, name, effect_type, next_value, str;
		double value_double;
		
		foreach(DictionaryEntry iter in now)
		{
			pair = (DictionaryEntry)iter;
			key = pair.Key.ToString();
			value = pair.Value.ToString();

			if(EquipUtils.IsPercEffectType(key))
			{
				effect_type = EquipUtils.PercEffectTypeToEffectType(key);
				// Percentage types are scaled by 100 and rounded to three decimals; for example,
				// 0.12345 becomes 12.345%.
				value_double = Math.Round(Convert.ToDouble(value) * 100.0 * 1000.0) / 1000.0;
				str = value_double + "%";

				if(next_level == null || !next_level.ContainsKey(key))
				{
					if(show_zero)
					{
						str = string.Format("0");
					}
					else
					{
						str = string.Format("<color=#a0a0a0>{0}</color>", str);
					}
				}
				else
				{
					value_double = Math.Round(Convert.ToDouble(next_level[key].ToString()) * 100.0 * 1000.0) / 1000.0;
					next_value = value_double + "%";
					str = string.Format("+{0}", str);
					str = EquipUtils.GetColorString(str, "00ff00");
				}
			}
			else
			{
				// Keys starting with magic_helplimit are skipped entirely.
				if(key.IndexOf("magic_helplimit") == 0)
				{
					continue;
				}

				effect_type = key;
				str = value;

				if(next_level == null || !next_level.ContainsKey(key))
				{
					if(show_zero)
					{
						str = string.Format("0");
					}
					else
					{
						str = string.Format("<color=#a0a0a0>{0}</color>", str);
					}
				}
				else
				{
					// An attribute that next_level also has is shown green with a leading "+".
					str = string.Format("+{0}", str);
					str = EquipUtils.GetColorString(str, "00ff00");
				}
			}
			
			name = Lang.GetString("effect_" + effect_type);
			list.Add(string.Format("", name, str));
		}
		
		return string.Join("<br />", list.ToArray()) + "<br />";
	}

	/*
	 * 得到buffer,按职业返回stamp.buffer_ids中的buffer,出错时返回buffer id = 40000034
	 **/
	public entity.BufferBase GetEffectBuffer(entity.DragonStampLvup stamp){
		int prof;
		int id;

		try
		{
			// Uses the viewed character's profession, or the local role's profession when that
			// character isn't loaded.
			entity.Character character = PluginMM.other_role.model.GetCharacter (_gcid, false);

			if(character == null)
				prof = PluginMM.role.model.role.prof;
			else
				prof = character.prof;

			// prof counts from 1, so profession 2 reads buffer_ids[1].
			id = ConvertUtils.ToInt(stamp.buffer_ids[prof - 1].ToString());
			return DB.BufferBaseMap[id];
		}
		catch(Exception e){
			Log.LogError(e.Message);
			return DB.BufferBaseMap[40000034];	//没有buffer
		}
	}
}
