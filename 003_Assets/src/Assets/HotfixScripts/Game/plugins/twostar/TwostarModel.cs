/*
 * Computes the red-dot hints for six equipment bar slots, 23 to 28, and maps between slot numbers,
 * pet types and the two star types. OnAppInit hooks updateRedflag to equip bar, package and pet
 * events, so any of those changes rebuilds redflag_list and raises OnTwoStarUpdate. The slots form
 * pairs, one pair per pet type 0 to 2: the even slot takes sort id 1050 and the odd slot takes
 * 1051. The static helpers convert in both directions between slot, pet type and sort id, and
 * screens built on this model read the flags from redflag_list.
 */
using UnityEngine;
using System;
using entity;
using System.Collections.Generic;

public class TwostarModel:Model {
	public event Action OnTwoStarUpdate;
	public event Action OnZhuxingUpdate;
	/// <summary>
	/// Every subscribed event sends control to updateRedflag, so the flags are always rebuilt from
	/// the current bars, package and pets.
	/// </summary>
	public override void OnAppInit ()
	{
		PluginMM.equipBarControl.model.OnEquipBarItemStrongUpdate += OnGetEqupipStrong;
		PluginMM.equipBarControl.model.OnGetEquipBarInfo += updateRedflag;
		PluginMM.equipBarControl.model.OnEquipBarItemUpdate += OnGetEqupipUpdate;
		PluginMM.packageControl.model.OnPackageUpdate += updateRedflag;
		PluginMM.pet.model.OnGetAllPets += updateRedflag;
		PluginMM.pet.model.OnPetFightInfoUpdate+=updateRedflag;
	}
	public void OnGetEqupipStrong(ChItemStrong info)
	{
		updateRedflag ();
	}
	public void OnGetEqupipUpdate(ChItemBar info)
	{
		updateRedflag ();
	}

	/// <summary>
	/// Any other sort id or pet type returns 0. For example, pettype 1 with sort id 1051 returns
	/// slot 26.
	/// </summary>
	public static int getEquipOrderby(int pettype,int equipsortid)
	{
		int orderby = 0;
		if (equipsortid == 1050) {
			if (pettype == 0) {
				orderby = 23;
			} else if (pettype == 1) {
				orderby = 25;
			} else if (pettype == 2) {
				orderby = 27;
			}
		} else if (equipsortid == 1051) {
			if (pettype == 0) {
				orderby = 24;
			} else if (pettype == 1) {
				orderby = 26;
			} else if (pettype == 2) {
				orderby = 28;
			}
		}
		return orderby;
	}

	/// <summary>
	/// This is the inverse of the sort id part of getEquipOrderby. A slot outside 23 to 28 returns
	/// 0.
	/// </summary>
	public static int getStartype(int orderby)
	{
		int startype = 0;
		if (orderby == 23 || orderby == 25 || orderby == 27) {
			startype = 1050;
		} else if (orderby == 24 || orderby == 26 || orderby == 28) {
			startype = 1051;
		}
		return startype;
	}
	/// <summary>
	/// The bar is added only when function 254 is open, the bar exists, and it holds an equipment
	/// (equip_id is not 0).
	/// </summary>
	public static void addTwoStarBar(List<ChItemBar> list,int barid){
		if (PluginMM.func_open.IsFuncOpen (254)) {
			if (PluginMM.equipBarControl.model.chItemBarDic.ContainsKey (barid)) {
				var barinfo = PluginMM.equipBarControl.model.chItemBarDic [barid];
				if (barinfo.equip_id != 0) {
					list.Add (barinfo);
				}
			}
		}
	}
	/// <summary>
	/// A slot outside 23 to 28 falls back to pet type 0, the same result as slots 23 and 24.
	/// </summary>
	public static int getPettype(int orderby)
	{
		int pettype = 0;
		if (orderby == 23 || orderby == 24) {
			pettype = 0;
		} else if (orderby == 25 || orderby == 26) {
			pettype = 1;
		} else if (orderby == 27 || orderby == 28) {
			pettype = 2;
		}
		return pettype;
	}
	public List<ChItemBar> GetAllItembars()
	{
		var list = new List<ChItemBar> ();
		for (int i = 23; i <= 28; i++) {
			var itembar = PluginMM.equipBarControl.model.GetItemBar (i);
			list.Add (itembar);
		}
		return list;
	}
	/// <summary>
	/// This checks the bars of the character given by gcid, not the current one, and reports true
	/// as soon as any of the six slots has a ch_equip_id.
	/// </summary>
	public bool haveDressTwostar(ulong gcid)
	{
		for (int i = 23; i <= 28; i++) {
			var equipbar = PluginMM.equipBarControl.model.GetItemBar (i,gcid);
			if (equipbar.ch_equip_id != 0) {
				return true;
			}
		}
		return false;

	}

	public string GetPetTypeName(int orderby)
	{
		string orderbyname = "";
		if (orderby == 23 || orderby == 24) {
			orderbyname = Lang.GetString ("pet_type_guozi");
		} else if (orderby == 27 || orderby == 28) {
			orderbyname = Lang.GetString ("pet_type_guozi");
		} else if (orderby == 25 || orderby == 26) {
			orderbyname = Lang.GetString ("pet_type_kala");
		} else {
			orderbyname = "";
		}
		return orderbyname;
	}
	/// <summary>
	/// The bar is matched by ch_equip_id, and the slot's pet type name is formatted into the label.
	/// If no bar matches, an empty string is returned.
	/// </summary>
	public string GetPetName(int ch_equipid,List<ChItemBar> barlist)
	{
		var info = barlist.Find (x => x.ch_equip_id == ch_equipid);
		if (info != null) {
			int orderby = info.order_by;
			return Lang.GetString ("pet_fort_security", GetPetTypeName (orderby));
		}
		return "";
	}

	/// <summary>
	/// For example, quality 13 gives star 3.
	/// </summary>
	public static int GetEquipStar(int quality)
	{
		return quality - 10;
	}
	public EffectsForFight GetEffect(EquipBase equipinfo,int level,PetBase curpetinfo)
	{
		var ret = EquipUtils.GetZhBeiBaseEffectValues (equipinfo.id, level);

		return ret;
	}

	public static string GetStarTypeName(int startype)
	{
		string typename = "";
		if (startype == 1050) {
			typename = Lang.GetString ("zhuxing_wuqi");
		}
		else if (startype == 1051) {
			typename = Lang.GetString ("zhuxing_hufu");
		}
		return typename;
	}
	/// <summary>
	/// Item ids advance by 2 per quality step, and the odd offset selects sort id 1051. For
	/// example, type 1050 at quality 12 gives quality_index 2, so the id is 89000026 + 2 =
	/// 89000028.
	/// </summary>
	public static int Get_twostar_getitemid(int star_type,int quality)
	{		
		int quality_index = quality - 10;
		int item_id = 0;
		if (star_type == 1050) {
			item_id = 89000026 + (quality_index-1)*2;
		} else if (star_type == 1051) {
			item_id = 89000027 + (quality_index-1)*2;
		}
		return item_id;
	}
	/// <summary>
	/// The refine row for the next level (curlevel + 1) is read, and the quality of its first
	/// required equipment is returned. The caller must match a package item to that quality.
	/// </summary>
	public static int GetStrongNeedlevel(EquipBase curEquipbase,int curlevel,out EquipJinglianBase jinlianinfo)
	{
		jinlianinfo = EquipUtils.GetJinglianBase(curEquipbase.equip_sort_id,curEquipbase.prof,curlevel+1);
		var oldequipbaseid = jinlianinfo.need_other_equip_ids[0];
		var equipbaseinfo = DB.EquipBaseMap[oldequipbaseid];
		return equipbaseinfo.quality;
	}
	public List<TwostarRedFlaginfo> redflag_list;
	public TwostarControl control;
	public void updateRedflag()
	{
		// The list is rebuilt with all six entries before either early return, so index i - 23 is
		// always valid for readers.
		redflag_list = new List<TwostarRedFlaginfo> ();
		List<ChItemPackage> packagelist;
		bool ret;
		List<TwoStarIteminfo> list;
		TwostarRedFlaginfo redflaginfo;
		for(int i = 23;i <= 28;i++)
		{
			redflaginfo = new TwostarRedFlaginfo ();
			redflaginfo.order_by = i;
			redflaginfo.start_type = getStartype (i);
			redflag_list.Add (redflaginfo);
		}
		// The panel flag is cleared, but OnTwoStarUpdate is not raised on this path or on the
		// missing-package return below.
		if (!PluginMM.func_open.IsFuncOpen (158)) {
			PetZhRongMainPanel.AddLeftFlags ("pet_twostar", false);
			return;
		}
		bool redflag = false;
		ret = PluginMM.packageControl.model.packageTypeDic.TryGetValue (18, out packagelist);
		if (!ret) {
			return;
		}
		// Passing zero for both filters keeps every package item that matches the role's prof.
		list = GetFitItemList (packagelist, 0, 0);
		if (list.Count > 0) {
			var petlist = PluginMM.pet.model.GetHetiAndFightCPet (0, false);
			bool nopet = true;
			// Pet index i owns list entries i*2 and i*2+1, which are slots 23+2i and 24+2i. This
			// matches getPettype.
			for (int i = 0; i <= 2; i++) {
				if (petlist.Count > i && petlist [i].id > 0) {
					redflag_list [i * 2].pet_flag = true;
					redflag_list [i * 2 + 1].pet_flag = true;
					nopet = false;
				}
			}
			if (!nopet) {
				// First pass: an empty slot is flagged for dressing if any fitting item has the
				// slot's sort id.
				for (int i = 23; i <= 28; i++) {
					var equipbar = PluginMM.equipBarControl.model.GetItemBar (i);
					var type = getStartype (i);
					redflaginfo = redflag_list [i - 23];
					if (!redflaginfo.pet_flag) {
						continue;
					}
					if (equipbar.equip_id != 0) {
						continue;
					}
					for (int j = 0; j < list.Count; j++) {
						if (list [j].itembase.equip_sort_id == type) {
							redflag = true;
							redflaginfo.dress_flag = true;
							break;
						}
					}
				}

				// Second pass: a slot not yet flagged is flagged when a matching item is judged
				// better than the current bar by IsBetterZhBei.
				for (int i = 23; i <= 28; i++) {
					var type = getStartype (i);
					redflaginfo = redflag_list [i - 23];
					if (redflaginfo.dress_flag || !redflaginfo.pet_flag) {
						continue;
					}
					for (int j = 0; j < list.Count; j++) {
						var curinfo = list [j];
						if (curinfo.itembase.equip_sort_id != type)
							continue;
						if (!PluginMM.equipBarControl.IsBetterZhBei(curinfo.ch_iteminfo.ch_equip_id,curinfo.ch_iteminfo.equip_id,null,false,i))
							continue;
						redflag = true;
						redflaginfo.dress_flag = true;
						break;
					}
				}

				// Third pass: an equipped slot below its maximum refine level gets jinlian_flag
				// when the package holds an item of the required quality and sort id.
				for (int i = 23; i <= 28; i++) {
					redflaginfo = redflag_list [i - 23];
					var equipbar = PluginMM.equipBarControl.model.GetItemBar (i);
					if (equipbar.equip_id == 0) {
						continue;
					}
					var curEquipbase = DB.EquipBaseMap[equipbar.equip_id];
					var max_quality = EquipUtils.GetJinglianMaxLev (curEquipbase.quality);
					var strong = PluginMM.equipBarControl.model.chItemStrongDic [i];
					var curlevel = strong.jl_lev;
					var type = getStartype (i);
					if (curlevel >= max_quality || !redflaginfo.pet_flag) {
						continue;
					}
					EquipJinglianBase jinlianinfo = new EquipJinglianBase ();
					var needquality = GetStrongNeedlevel (curEquipbase, curlevel, out jinlianinfo);
					for (int j = 0; j < list.Count; j++) {
						var curinfo = list [j];
						if (curinfo.itembase.quality == needquality && curinfo.itembase.equip_sort_id == type) {
							redflag = true;
							redflaginfo.jinlian_flag = true;
							break;
						}
					}
				}
			}
		}
		PetZhRongMainPanel.AddLeftFlags ("pet_twostar", redflag);
		if (OnTwoStarUpdate != null) {
			OnTwoStarUpdate ();
		}
	}
	/// <summary>
	/// A filter value of zero or less disables that filter. Items for other professions are always
	/// dropped.
	/// </summary>
	public List<TwoStarIteminfo> GetFitItemList(List<ChItemPackage> itemlist,int needquality = 0,int star_type = 0)
	{
		var ret = new List<TwoStarIteminfo>();
		var prof = PluginMM.role.model.role.prof;
		for (int i = 0; i < itemlist.Count; i++) {
			var equipbase = DB.EquipBaseMap [itemlist [i].equip_id];
			if (equipbase.prof != prof) {
				continue;
			}
			bool result = true;
			if (needquality > 0) {
				if (equipbase.quality != needquality)
					result = false;
			}
			if (star_type > 0) {
				if (equipbase.equip_sort_id != star_type)
					result = false;
			}
			if (result) {
				TwoStarIteminfo info = new TwoStarIteminfo ();
				info.ch_iteminfo = itemlist [i];
				info.itembase = equipbase;
				ret.Add (info);
			}
		}
		return ret;
	}
}
