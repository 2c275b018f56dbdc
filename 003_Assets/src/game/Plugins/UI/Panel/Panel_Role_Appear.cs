/*
 * Fills the role appearance panel's mount list and shows a tujian entry's attributes. UpdateHorse
 * builds the list in a fixed order: base horses near the player's evolve layer, then skins
 * de-duplicated by resource id, then dragon star levels already reached. It then selects the
 * ridden horse with the equipped skin and dragon star. GetTujianBase finds an entry by sort id and
 * a per-profession value list, and SetTujian shows whichever block matches the entry's locked
 * state.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using mygui2;

public partial class RoleAppearPanel : UILogic
{
	private void SetTujian(entity.TujianBase tujian)
	{
		if(tujian == null)
		{
			_tujian.SetActive(false);
			return;
		}
		
		_tujian.SetActive(true);
		
		List<int> list = PluginMM.role_appear.model.TujianFinished;
		GameObject img = null;
		// A null finished list counts as locked, so the "cur" block is shown.
		bool locked = list == null || !list.Contains(tujian.id);
		if(locked)
		{
			_tujian.SetActive("next", false, true);
			_tujian.SetActive("cur", true, true);
			img = _tujian.FindChild("img", false, true);
		}
		else
		{
			_tujian.SetActive("next", true, true);
			_tujian.SetActive("cur", false, true);
			img = _tujian.FindChild("next_img", false, true);
		}
		
		string str = null;
		// If the formatter returns null, str stays null and the image text is set to null.
		List<string> effects = EquipUtils.FormatEffectStr<Hashtable>(tujian.ch_extra_attrib, " + ", false, false, true);
		if(effects != null)
		{
			str = string.Join("\n", effects.ToArray());
		}
		
		img.SetText(str);
	}
	
	private entity.TujianBase GetTujianBase(int sort_id, int value)
	{
		int job = PluginMM.role.model.role.prof;
		if(job == 0)
		{
			// Profession 0 falls back to 1, so the lookup always has a job key.
			job = 1;
		}

		foreach (var tujian in DB.TujianBaseList)
		{
			if (tujian.sort_id == sort_id)
			{
				// Keys are compared as strings. The first entry in list order whose job list
				// contains value wins. For example, job 2 with value 5 matches value2 {"2": [3,
				// 5]}.
				foreach(DictionaryEntry entry in tujian.value2)
				{
					if(entry.Key.ToString() == job.ToString())
					{
						ArrayList tmp = (ArrayList)entry.Value;
						foreach (var obj in tmp)
						{
							int obj_value = ConvertUtils.ToInt(obj.ToString());
							if (obj_value == value)
							{
							    return tujian;
							}
						}
					}
				}
			}
		}
		return null;
	}
	
	private void UpdateHorse()
	{
		SetActive("tip", false);
		SetText("title", Lang.GetString("ui_role_appear_choose_huoban"));
		SetActive("empty_tip", false);

		int my_evolve_lay = 0;
		entity.ChHorse horse = PluginMM.zuoqi.model.ChHorseInfoData;
		if (horse != null)
		{
			// A mount id of 0 returns before the list is updated, so the panel keeps its previous
			// items.
			if (horse.id == 0)
			{
				return;
			}
			// With no mount data, the layer stays 0 and layers 0 to 3 are listed. A current layer
			// of 4 lists layers up to 7.
			my_evolve_lay = DB.HorseBaseMap[horse.id].evolve_lay_id;
		}
		
		List<entity.HorseBase> huoban_horses = new List<entity.HorseBase>();
		foreach (entity.HorseBase data in DB.HorseBaseList)
		{
			if (TestAllAvatar || data.evolve_lay_id <= my_evolve_lay + 3)
			{
				huoban_horses.Add(data);
			}
		}
		huoban_horses.Sort(SortHorse);
		
		List<HorseData> hdatas = new List<HorseData>();
		foreach (entity.HorseBase data in huoban_horses)
		{
			HorseData hd = new HorseData ();
			hd.horse_id = data.id;
			hdatas.Add (hd);
		}

		// addedIds keeps one skin per res_id. Owned skins go in first, so an owned skin wins over
		// a catalog skin with the same model.
		List<int> addedIds = new List<int>();
		List<HorseData> equipSkins = new List<HorseData>();
		int skinid = GetMainroleHorseSkinId();
		var chInfo = PluginMM.zuoqi.model.ch_info;
		if (chInfo != null && chInfo.skins != null)
		{
			foreach (entity.ChHorseSkin skin in chInfo.skins)
			{
				// An expire of 0 means the skin never expires.
				if (skin.expire != 0 && skin.expire <= TimeUtils.GetGameTimeSec())
					continue;

				int res_id = ConvertUtils.ToInt(DB.EquipBaseMap[skin.id].res_id);
				if(addedIds.Contains(res_id)) continue;

				HorseData hd = new HorseData ();
				hd.horse_skin_id = skin.id;
				equipSkins.Add(hd);
				addedIds.Add(res_id);
			}
		}

		var horseSkinList = DB.EquipDJFuncTypeMapList [51];
		if (horseSkinList != null) {
			// The equipped skin is added even if it is not owned, but only when the type-51 list
			// exists.
			if (skinid > 0)
			{
				int res_id = ConvertUtils.ToInt(DB.EquipBaseMap[skinid].res_id);
				if (!addedIds.Contains(res_id))
				{
					HorseData hd = new HorseData ();
					hd.horse_skin_id = skinid;
					equipSkins.Add(hd);
					addedIds.Add(res_id);
				}
			}

			foreach (var skin in horseSkinList)
			{
				// Catalog skins are listed only if equipped, if TestAllAvatar is set, or if
				// function_value1 equals 1.
				if (skin.id != skinid && !TestAllAvatar && skin.function_value1 != 1)
					continue;

				int res_id = ConvertUtils.ToInt(DB.EquipBaseMap[skin.id].res_id);
				if(addedIds.Contains(res_id)) continue;

				HorseData hd = new HorseData ();
				hd.horse_skin_id = skin.id;
				equipSkins.Add(hd);
				addedIds.Add(res_id);
			}
		}
		// Skins are sorted by skin id and placed after the base horses. Dragon entries are then
		// appended in table order.
		equipSkins.Sort(SortHorseSkin);
		hdatas.AddRange(equipSkins);

		foreach (entity.DragonUpStarBase star in DB.DragonUpStarBaseList)
		{
			if (star.star < 1)
				continue;

			entity.ChDragon dragon = PluginMM.dragon.model.GetChDragon(star.dragon_id);
			// Only star levels at or below the owned dragon's star are offered.
			if (dragon == null || dragon.star < star.star)
				continue;

			HorseData hd = new HorseData ();
			hd.dragon_star_id = star.id;
			hdatas.Add(hd);
		}

		_item_list.UpdateItems<HorseData>(hdatas, OnInitHorseItem, 0);

		int id = PluginMM.zuoqi.model.RideHorseId;
		if(id == 0)
		{
			Log.LogError("RoleAppearPanel.UpdateHorse: invalid ride horse id {0}", id);
			// The fallback takes the first sorted horse, which has the lowest layer and then the
			// lowest id.
			id = huoban_horses[0].id;
		}
		OnSelectHorse(id, skinid, GetMainroleDragonStarID());
	}
	
	// 坐骑按进化阶排序，同阶按 id
	private int SortHorse(entity.HorseBase a, entity.HorseBase b)
	{
		if (a.evolve_lay_id != b.evolve_lay_id)
			return a.evolve_lay_id.CompareTo(b.evolve_lay_id);
		return a.id.CompareTo(b.id);
	}

	private int SortHorseSkin(HorseData a, HorseData b)
	{
		return a.horse_skin_id.CompareTo(b.horse_skin_id);
	}

	private void OnInitHorseItem(GameObject item, HorseData data)
	{
		item.name = string.Format("horse_{0}_{1}_{2}", data.horse_id, data.horse_skin_id, data.dragon_star_id);
		int pic = 0;
		// A skin icon takes precedence over a horse icon; dragon-only entries keep pic 0.
		if (data.horse_skin_id > 0)
			pic = DB.EquipBaseMap[data.horse_skin_id].pic_id;
		else if (data.horse_id > 0)
			pic = DB.HorseBaseMap[data.horse_id].res_id;
		mygui_ext.SetRawImage(mygui_ext.FindChild(item, "bg/icon"), pic.ToString());
		// && binds tighter than ||. An item is current if it is the plain ridden-horse entry, or
		// if it is the equipped skin.
		bool is_current = data.horse_id == PluginMM.zuoqi.model.RideHorseId && data.horse_skin_id == 0 && data.dragon_star_id == 0
			|| data.horse_skin_id != 0 && data.horse_skin_id == GetMainroleHorseSkinId();
		mygui_ext.FindChild(item, "symbol", false).SetActive(is_current);
		mygui_ext.SetData(item, data);
	}

	private int GetMainroleHorseSkinId()
	{
		var data = PluginMM.mainRole.GetMainRoleData ();
		// Returns 0 when there is no role data, no appear data, or appear is not RoleAppearData.
		bool isnull = data == null || data.appear == null;
		
		if (isnull == false)
		{
			RoleAppearData appear_data = data.appear as RoleAppearData;
			if (appear_data != null)
			{
				return appear_data.horse_skin_equip_id;
			}
		}
		return 0;
	}
}
