/*
 * Helpers for equipment additional-effect ("addi") attributes and refine ("jinglian") data.
 * Percent effect names are recognized by a "_perc" suffix and mapped back to base effect names. An
 * effect value is graded into a color quality by comparing it with a cap from
 * GetEquipAddiMaxValue, chosen by effect type and equip quality. AddiEffects2Effects sums a list
 * of EquipAttrEffect into one Effects object by looking up its fields by name. GetJinglianBase
 * fills the shared _sort_id2jinglian_bases cache from DB.EquipJinglianBaseList on first use, and
 * both GetJinglianNeedEquipId overloads read need_equip_id through it, giving 0 when no record
 * matches.
 */
using System.Collections.Generic;
using UnityEngine;
using entity;

public static partial class EquipUtils {

    /// <summary>
    /// 是否百分比效果
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool IsPercEffectType(string effect_type) {
		bool is_perc_eff = false;
        // "1hp" and "equip_chaos_luck" count as percent effects even though neither ends in
        // "_perc".
        bool is_1hp_eff = effect_type == "1hp";
        if (!is_1hp_eff && effect_type != "equip_chaos_luck")
        {//结尾为'_perc'
            int perc_index = effect_type.IndexOf("_perc");
            // The first "_perc" must start exactly five characters from the end: "atk_perc" has
            // length 8 and index 3 == 8 - 5, so it matches. Requiring index > 0 rejects the bare
            // string "_perc".
            bool is_perc = perc_index > 0 && perc_index == effect_type.Length - 5;

			is_perc_eff = is_perc;
        }
        else
        {
            is_perc_eff = true;
        }

        return is_perc_eff;
    }

    /// <summary>
    /// 百分比效果=》效果名
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string PercEffectTypeToEffectType(string effect_type) {
		string eff_type;

        if (effect_type == "1hp")
        {
            eff_type = "1hp";
        }
        else if (effect_type == "equip_chaos_luck")
        {
            eff_type = "rho";
        }
        else if (effect_type == "keep_effect_1")
        {
            eff_type = "keep_effect_1";
        }
        else if (effect_type == "keep_effect_2")
        {
            eff_type = "keep_effect_2";
        }
        else
        {//结尾为'_perc'
            // Drops the five-character "_perc" suffix, e.g. "atk_perc" -> "atk". Names shorter
            // than five characters make Substring throw, so callers pass names that passed
            // IsPercEffectType or one of the special names above.
            eff_type = effect_type.Substring(0, effect_type.Length - 5);
        }

        return eff_type;
    }

    /// <summary>
    /// 得到附加效果品质（0白色，1绿色，3蓝色，5紫色，7橙色）
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int GetAddiEffectQuality(string effect_type, int effect_value, int quality) {
		int max_value = GetEquipAddiMaxValue(effect_type, quality);

        int return_quality;
        // Grades are fractions of the cap. With cap 120 (quality 5, non-hp type): values up to 11
        // give 0, 12–59 give 1, 60–95 give 3, 96–119 give 5, and 120 or more gives 7. When the cap
        // is 0, any value of 0 or more lands on 7.
        if (effect_value < max_value)
        {
            if (effect_value < max_value * 0.1)
            {
                return_quality = 0;
            }
            else if (effect_value < max_value * 0.5)
            {
                return_quality = 1;
            }
            else if (effect_value < max_value * 0.8)
            {
                return_quality = 3;
            }
            else
            {
                return_quality = 5;
            }
        }
        else
        {
            return_quality = 7;
        }

        return return_quality;
    }

    /// <summary>
    /// 获得装备附加属性上限值
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int GetEquipAddiMaxValue(string effect_type, int quality) {
		int max_value;
        // Qualities share caps in pairs (1–2, 3–4, 5–6, 7–8), and 9–17 form one tier. Each tier
        // has one cap for "hp", one for "equip_attr_count"/"equip_chaos_luck" and one for every
        // other type. Qualities outside 0–17 give cap 0.
        switch(quality)
        {
            case 0:
                if (effect_type == "hp")
                {
                    max_value = 600;
                }
                else if (effect_type == "equip_attr_count" || effect_type == "equip_chaos_luck")
                {
                    max_value = 60 / 2;
                }
                else
                {
                    max_value = 20;
                }
                break;
            case 1://绿色
            case 2:
                if (effect_type == "hp")
                {
                    max_value = 1200;
                }
                else if (effect_type == "equip_attr_count" || effect_type == "equip_chaos_luck")
                {
                    max_value = 60;
                }
                else
                {
                    max_value = 20 * 2;
                }
                break;
            case 3://蓝色
            case 4:
                if (effect_type == "hp")
                {
                    max_value = 2400;
                }
                else if (effect_type == "equip_attr_count" || effect_type == "equip_chaos_luck")
                {
                    max_value = 60 * 2;
                }
                else
                {
                    max_value = 20 * 4;
                }
                break;
            case 5://紫色
            case 6:
                if (effect_type == "hp")
                {
                    max_value = 3600;
                }
                else if (effect_type == "equip_attr_count" || effect_type == "equip_chaos_luck")
                {
                    max_value = 60 * 3;
                }
                else
                {
                    max_value = 20 * 6;
                }
                break;
            case 7:
            case 8:
                if (effect_type == "hp")
                {
                    max_value = 4800;
                }
                else if (effect_type == "equip_attr_count" || effect_type == "equip_chaos_luck")
                {
                    max_value = 240;
                }
                else
                {
                    max_value = 160;
                }
                break;
            case 9:
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
                if (effect_type == "hp")
                {
                    max_value = 6600;
                }
                else if (effect_type == "equip_attr_count" || effect_type == "equip_chaos_luck")
                {
                    max_value = 330;
                }
                else
                {
                    max_value = 220;
                }
                break;
            default:
                max_value = 0;
                break;
        }

        return max_value;
    }

    /// <summary>
    /// 得到装备附加属性效果
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static entity.Effects GetEquipAddiEffects(entity.ChEquip ch_equip) {
		return AddiEffects2Effects(ch_equip.addi_effect_values);
    }

    //附加属性=》effects
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static entity.Effects AddiEffects2Effects(List<EquipAttrEffect> addi_effect_values) {
		// A null list returns an Effects holding only its default field values.
		Effects effects = new Effects();

        if (addi_effect_values == null){
			return effects;
        }
        
        //使用反射的方法
        var effType = effects.GetType();
        for (int i = 0; i < addi_effect_values.Count; i++)
        {
            var aeff = addi_effect_values[i];
            KeyValuePair<string, double> aaeff;
            // ret names the Effects field for the primary attribute, and aaeff, when its key is
            // non-empty, names a secondary one. Each key must match a public field of Effects, or
            // GetField returns null and the next call throws.
            var ret = EntityUtils.GetEntityFirstNo0KV(aeff, out aaeff);
            
            //一级属性
            int v = System.Convert.ToInt32(effType.GetField((string)ret.Key).GetValue(effects));
            effType.GetField((string)ret.Key).SetValue(effects, v + (int)ret.Value);
            //设置附加二级属性
            if (!string.IsNullOrEmpty(aaeff.Key))
            {
                int v2 = System.Convert.ToInt32(effType.GetField((string)aaeff.Key).GetValue(effects));
                effType.GetField((string)aaeff.Key).SetValue(effects, v2 + (int)aaeff.Value);
            }
        }

		return effects;
    }

    //品质=》Title背景
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string GetEquipTitleBgSprite(int quality) {
		// Returns the same sprite name for every quality.
		return "eg2_qianghua_biaoti";
    }

    //得到混沌宝书的格子数
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int GetEquipChaosBookNum(int luck_effect_num) {
		// One cell plus one per luck effect: 2 luck effects give 3 cells.
		return 1 + luck_effect_num;
    }

    //得到带品质颜色的装备名字符串
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string GetColorEquipTitle(int equip_id) {
		EquipBase equip_base = DB.EquipBaseMap[equip_id];
        Color qualityColor = EntityUtils.GetColorByQuality(equip_base.quality);
        string hexColor = ColorUtils.ColorToHex(qualityColor);
        // Produces "[hex]title[-]", where the bracketed hex sets the text color from the base
        // quality and "[-]" ends it.
        return string.Format("[{0}]{1}[-]", hexColor, equip_base.title);
    }

    /// <summary>
    /// Returns the refine record for a sort id, profession and refine level, or null if none
    /// exists. Lookups go through the nested cache sort id -&gt; prof -&gt; level.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static EquipJinglianBase GetJinglianBase(int equip_sort_id, int prof, int jl_lev) {
		EquipJinglianBase equip_jinglian_base;
        List<EquipJinglianBase> jinglian_bases = DB.EquipJinglianBaseList;
        
        // The cache is built only while it is empty. Rows added to DB.EquipJinglianBaseList after
        // the first build are not seen. If that list is empty, every call repeats the (empty)
        // build.
        bool is_create = _sort_id2jinglian_bases.Count == 0;

        if (is_create)
        {
            foreach (var jinglian_base in jinglian_bases)
            {
                int sort_id = jinglian_base.equip_sort_id;
                if (!_sort_id2jinglian_bases.ContainsKey(sort_id))
                {
                    _sort_id2jinglian_bases[sort_id] = new Dictionary<int, Dictionary<int, EquipJinglianBase>>();
                }

                var dict = _sort_id2jinglian_bases[sort_id];
                int aprof = jinglian_base.prof;
                if (!dict.ContainsKey(aprof))
                {
                    dict[aprof] = new Dictionary<int, EquipJinglianBase>();
                }
                var dict2 = dict[aprof];
                int ajl_lev = jinglian_base.jinglian_level;
                // Rows with the same sort id, prof and level overwrite one another, so the last
                // row in the list wins.
                dict2[ajl_lev] = jinglian_base;
            }
        }

        // All three levels are checked in order, so indexing a missing key never throws.
        bool is_miss = !_sort_id2jinglian_bases.ContainsKey(equip_sort_id) ||
            !_sort_id2jinglian_bases[equip_sort_id].ContainsKey(prof) ||
            !_sort_id2jinglian_bases[equip_sort_id][prof].ContainsKey(jl_lev);

        if (is_miss)
        {
            // A miss at level 0 or below is returned as null without logging. A miss at a positive
            // level is logged before returning null.
            if (jl_lev > 0)
            {
                Log.LogError("jinglian base not found, equip_sort_id={0}, prof={1}, jl_lev={2}", new object[] { equip_sort_id, prof, jl_lev });
            }
            equip_jinglian_base = null;//到达最大限制
        }
        else
        {//数据已经缓冲到hash表中
            equip_jinglian_base = _sort_id2jinglian_bases[equip_sort_id][prof][jl_lev];
        }

		return equip_jinglian_base;
    }

    //装备的精炼需要装备
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int GetJinglianNeedEquipId(int equip_sort_id, int prof, int jl_lev) {
		int need_equip_id;
        // 0 stands for "no record found" here, so an id of 0 cannot be told apart from a missing
        // record.
        var equip_jinglian_base = EquipUtils.GetJinglianBase(equip_sort_id, prof, jl_lev);
        if (equip_jinglian_base != null)
        {
            need_equip_id = equip_jinglian_base.need_equip_id;
        }
        else {
            need_equip_id = 0;
        }

		return need_equip_id;
    }

    //装备的精炼需要装备
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int GetJinglianNeedEquipId(int equip_sort_id, int prof, int jl_lev, out EquipJinglianBase equip_jinglian_base) {
		int need_equip_id;
        // Same lookup as the overload above, but it also hands back the record, so the caller
        // needs no second GetJinglianBase call. The out value is null exactly when 0 is returned.
        equip_jinglian_base = EquipUtils.GetJinglianBase(equip_sort_id, prof, jl_lev);
        if (equip_jinglian_base == null) {
            need_equip_id = 0;
        } else {
            need_equip_id = equip_jinglian_base.need_equip_id;
        }

		return need_equip_id;
    }
}
