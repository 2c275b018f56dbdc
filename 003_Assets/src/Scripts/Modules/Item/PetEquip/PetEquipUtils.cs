/*
 * Static helpers for pet equipment: they turn equipment order values and ids into localized
 * labels, check whether a pet's fate list names an equipment id, and build the matching fate
 * effect, optionally scaled by a tier count. Other helpers convert between sort ids and fixed
 * virtual ids, map bar indexes to own ids and order values, and give bar titles, reading DB tables
 * for ids outside the fixed cases. hasFate(int,int) loads the pet row and passes it to
 * hasFate(int,PetBase), which GetFateEffects calls before walking the same fate list. The class
 * keeps no state.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using entity;
public partial class PetEquipUtils
{
    
	public static string GetEquipBarName(int order_by)
	{
		// The language key is built from what ReflectionUtils.FindFieldByValue returns for
		// order_by among EquipDefs fields matched with the ORDER_BY_ prefix.
		return Lang.GetString("item.shenbing_type_"+ReflectionUtils.FindFieldByValue(typeof(entity.EquipDefs),order_by,"ORDER_BY_"));
	}

  	public static string GetEquipYuanfenString(int equip_id)
	{
		string yuanfen_str = "";
		EquipBase equip_base = DB.EquipBaseMap[equip_id];
		// A null or empty fate_title falls back to the localized none text.
		if(!string.IsNullOrEmpty(equip_base.fate_title))
			yuanfen_str = equip_base.fate_title;
		else
			yuanfen_str = Lang.GetString("pet.shenbing_none_xingge");
		return yuanfen_str;
	
	}
	/// <summary>
	/// Returns true at the first fate entry whose param_str list contains equip_id; a null pet_base
	/// (logged), equip_id &lt;= 0 or a null fate list give false.
	/// </summary>
	public static bool hasFate(int equip_id, entity.PetBase pet_base)
	{
		bool has;
		
		if(pet_base == null)
		{
			Log.LogError(StringKit.toString("pet_base is null for equip[",equip_id,"]"));
		}
		else if(equip_id>0 && pet_base.fate_addi_effect != null)
		{
			ArrayList array = pet_base.fate_addi_effect;
			foreach (object data in array)
			{
				Hashtable table = data as Hashtable;
				if(table.ContainsKey("param_str"))
				{
					List<int> tmp = ConvertUtils.ArrayToList<int>(table["param_str"] as ArrayList);
					if(tmp.Contains(equip_id))
					{
						has = true;
						return has;
					}
				}
			}
		}

		has = false;
		return has;
	}

	/// <summary>
	/// A pet_id &lt;= 0 gives false without touching PetBaseMap.
	/// </summary>
	public static bool hasFate(int equip_id, int pet_id)
	{
		bool has;
		
		if(pet_id>0)
		{
			entity.PetBase pet_base = DB.PetBaseMap[pet_id];
			has = hasFate(equip_id,pet_base);
		}
		else
		{
			has = false;
		}
		return has;		

	}

	/// <summary>
	/// Only the first matching fate entry is used; with no match the returned Effects is a fresh,
	/// unfilled object.
	/// </summary>
	public static Effects GetFateEffects(int equip_id, entity.PetBase pet_base, int jieshu = 0)
	{
		Effects fate_effect = new Effects();
		if(hasFate(equip_id,pet_base))
		{
			ArrayList array = pet_base.fate_addi_effect;
			if(array != null)
			{
				foreach (object data in array)
				{
					Hashtable table = data as Hashtable;
					if(table.ContainsKey("param_str"))
					{
						List<int> tmp = ConvertUtils.ArrayToList<int>(table["param_str"] as ArrayList);
						if(tmp.Contains(equip_id)){
							// With a tier count, the entry is copied into a separate Effects,
							// summed with jieshu times its special_value (jieshu 3 and
							// special_value 2 pass 6), and that copy is summed into the result.
							if(jieshu > 0){
								Effects e = new Effects();
								ConvertUtils.SetProperty(e,table);
								EntityUtils.EntityObjSum(ref e, jieshu * Convert.ToDouble(table["special_value"]));
								EntityUtils.EntityObjSum(ref fate_effect,e);
							}
							else
							{
								ConvertUtils.SetProperty(fate_effect, table);
							}
							return fate_effect;
						}
					}
				}
			}
		}
		return fate_effect;			
	}

	/// <summary>
	/// Returns null for an unknown equip_id; otherwise each key in base_effect_values that also has
	/// a grow value maps to grow times level, e.g. grow 5 at level 4 gives 20, and keys without a
	/// grow value are left out.
	/// </summary>
	public static Hashtable GetStrongValueByLevel(int equip_id, int level)
	{
		Hashtable result = null;
		if(DB.EquipBaseMap.HasKey(equip_id))
		{
			EquipBase equip_base = DB.EquipBaseMap[equip_id];
			result = new Hashtable();
			foreach(DictionaryEntry ent in equip_base.base_effect_values)
			{
				if(equip_base.grow_values.ContainsKey(ent.Key))
					result[ent.Key] =  Convert.ToInt32(equip_base.grow_values[ent.Key])*level;
			}
		}
		return result;
	}

	/// <summary>
	/// Sort ids 1030 to 1036 map to fixed virtual ids, e.g. 1033 gives 89010010; note 1030 maps to
	/// 89010014 rather than following the run. Other sorts give 0.
	/// </summary>
	public static int GetBaowuVirtualIdBySort(int equip_sort_id)
	{
		int vir_id ;
		switch(equip_sort_id)
		{
		
		case 1033:
			vir_id = 89010010;
			break;
		case 1036:
			vir_id = 89010013;
			break;
		case 1035:
			vir_id = 89010012;
			break;
		case 1031:
			vir_id = 89010008;
			break;
		case 1032:
			vir_id = 89010009;
			break;
		case 1034:
			vir_id = 89010011;
			break;
		case 1030:
			vir_id = 89010014;
			break;
		default:
			vir_id = 0;
			break;
		}

		return vir_id;
	}

	/// <summary>
	/// Reverses the table in GetBaowuVirtualIdBySort; any other id is looked up in EquipBaseMap and
	/// yields its equip_sort_id only when EquipUtils.IsBaowu accepts it, else 0.
	/// </summary>
	public static int GetSortByBaowuVirtualId(int bw_virtual_eid)
	{
		int return_val;
		switch(bw_virtual_eid)
		{
		case 89010009:
			return_val = 1032;
			break;
		case 89010010:
			return_val = 1033;
			break;
		case 89010011:
			return_val = 1034;
			break;
		case 89010012:
			return_val = 1035;
			break;
		case 89010013:
			return_val = 1036;
			break;
		case 89010008:
			return_val = 1031;
			break;
		case 89010014:
			return_val = 1030;
			break;
		default:
			if(!DB.EquipBaseMap.HasKey(bw_virtual_eid))
				return 0;
			EquipBase equip_base = DB.EquipBaseMap[bw_virtual_eid];
			if(!EquipUtils.IsBaowu(equip_base))
				return 0;
			return_val = equip_base.equip_sort_id;
			break;
		}	
		return return_val;
	}

	/// <summary>
	/// Bars 0, 1 and 2 give 2, 3 and 4; any other bar gives -1.
	/// </summary>
	public static int GetShenbingOwnIdByBarId(int bar_id)
	{
		int val;
		
		switch(bar_id)
		{
		case 0:
			val = 2;
			break;
		case 1:
			val = 3;
			break;
		case 2:
			val = 4;
			break;
		default:
			val = -1;
			break;
		}
		return val;
	}

	/// <summary>
	/// For sorts 1031 to 1036 and bars 0 to 2 the result follows 51 + (sort - 1031) + 6 * bar, e.g.
	/// sort 1033 on bar 1 gives 59; sort 1030 or any other bar gives -1.
	/// </summary>
	public static int GetOrderByByEquipSort(int bar_id, int equip_sort_id)
	{
		int return_val;
		int eid = equip_sort_id;
		
		switch (eid)
		{
		case 1031:
			if(bar_id == 0)
			{
				return_val = 51;
			}
			else if(bar_id == 1)
			{
				return_val = 57;
			}
			else if(bar_id == 2)
			{
				return_val = 63;
			}
			else
				return_val = -1;
			break;
		case 1032:
			if(bar_id == 0)
			{
				return_val = 52;
			}
			else if(bar_id == 1)
			{
				return_val = 58;
			}
			else if(bar_id == 2)
			{
				return_val = 64;
			}
			else
				return_val = -1;
			break;
		case 1033:
			if(bar_id == 0)
			{
				return_val = 53;
			}
			else if(bar_id == 1)
			{
				return_val = 59;
			}
			else if(bar_id == 2)
			{
				return_val = 65;
			}
			else
				return_val = -1;
			break;
		case 1034:
			if(bar_id == 0)
			{
				return_val = 54;
			}
			else if(bar_id == 1)
			{
				return_val = 60;
			}
			else if(bar_id == 2)
			{
				return_val = 66;
			}
			else
				return_val = -1;
			break;
		case 1035:
			if(bar_id == 0)
			{
				return_val = 55;
			}
			else if(bar_id == 1)
			{
				return_val = 61;
			}
			else if(bar_id == 2)
			{
				return_val = 67;
			}
			else
				return_val = -1;
			break;
		case 1036:
			if(bar_id == 0)
			{
				return_val = 56;
			}
			else if(bar_id == 1)
			{
				return_val = 62;
			}
			else if(bar_id == 2)
			{
				return_val = 68;
			}
			else
				return_val = -1;
			break;
			
		default:
			return_val = -1;
			break;

		}
		return return_val;
	}

	public static string GetPetEquipBarTitle(int bar_id)
	{
		string title;
		int in_order_by;
		
		switch(bar_id)
		{
		case 0:
			title = Lang.GetString("pet.euqip.bar_whitebar");
			break;
		case 1:
			title = Lang.GetString("pet.euqip.bar_bluebar");
			break;
		case 2:
			title = Lang.GetString("pet.euqip.bar_purplebar");
			break;
		default:
			// Bars outside 3 to 12 are logged and yield an empty title.
			if(bar_id < 3 || bar_id > 12)
			{
				Log.LogError("Unknow pet bar of "+bar_id);
				return "";
			}
			// Bar 3 is troop order 1, so the list index is bar_id - 3, e.g. bar 5 reads
			// PetTroopBaseList[2].
			in_order_by = bar_id - 3 + 1;
			entity.PetTroopBase tbase = DB.PetTroopBaseList[in_order_by-1];
			title = tbase.title;
			break;
		}

		return title;
	}

}
