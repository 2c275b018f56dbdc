/*
 * Builds display text for an equipment's level-keyed additional effects. The first method sums the
 * effect tables of every level key at or below the given level and formats the total. The second
 * finds the nearest level above and describes the effect it unlocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using entity;

public static class BaowuUtils
{

	public static List<string> GetBaowuAddiEffectsIntroStr (EquipBase equip_base, int level)
	{
		var ret = new List<string> ();
		
		var values = equip_base.level_addi_effect_values;

		if (level <= 0 || values == null) { 
			return ret;
		}

		var target_effect = new Effects ();
		
		foreach (var key in values.Keys) {
			
			var key_int = Convert.ToInt32 (key);
			// With level 5 and keys 3, 5 and 8, the tables for 3 and 5 are summed.
			if (key_int > level) { // 未达到该等级
				continue;
			}
			
			// 叠加
			var e = new Effects ();
			ConvertUtils.SetProperty (e, values [key] as Hashtable);
			EntityUtils.EntityObjSum<Effects> (ref target_effect, e);
		}
		
		ret = EquipUtils.FormatEffectStr (target_effect, "BaowuUtils.GetBaowuAddiEffectsIntroStr", false, false, true);

		return ret;
	}
	
	public static string GetBaowuNextAddiEffectsIntroStr (EquipBase equip_base, int level)
	{
		string ret = "";
		
		if (equip_base.level_addi_effect_values == null) {
			return ret;
		}
		
		int closest_show_level = 0;
		
		int closest_gab = 999999;
		string effect_key = "";
		int effect_value = 0;
		
		
		foreach (var key in equip_base.level_addi_effect_values.Keys) {
			
			int key_int = Convert.ToInt32 (key);
			// Keeps the smallest key above level, whatever the key order: keys 12 and 8 with level
			// 5 select 8.
			if (key_int > level && closest_gab > key_int) {
				
				closest_gab = key_int;
				Hashtable effects_table = equip_base.level_addi_effect_values [key] as Hashtable;
				// If the table holds several entries, only the last one enumerated is reported.
				foreach (DictionaryEntry entry in effects_table) {
					effect_value = Convert.ToInt32 (entry.Value);
					closest_show_level = key_int;
					effect_key = entry.Key.ToString ();
				}
			}
		}
		
		// An empty key means no higher level was found, so an empty string is returned.
		if (!string.IsNullOrEmpty (effect_key)) {
			ret = Lang.GetString ("BaowuUtils.GetBaowuNextAddiEffectsIntroStr", closest_show_level, Lang.GetString ("PLAYERPROP." + effect_key), effect_value);
		}
		
		
		
		return ret;
	}

}
