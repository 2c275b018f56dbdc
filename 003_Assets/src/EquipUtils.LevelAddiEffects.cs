/*
 * Classifies equipment by sort id or EquipBase fields, and looks up additional-effect rows in
 * DB.EquipExtEffectBaseList. Each lookup family filters rows with sort_id 0 and one strong_id: 3
 * for the jewel methods, 1 for the strong methods and 4 for the Jinglian methods. The
 * Get…AddiEffects methods return the row whose cond_value equals the reached level. The GetNext…
 * methods return the row with the smallest cond_value above it. The …Value methods read the first
 * positive effect field from the exact-match row by reflection. Misses return a fresh
 * EquipExtEffectBase rather than null.
 */
using System;
using System.Collections.Generic;
using entity;
using System.Reflection;

public static partial class EquipUtils
{
    //装备是不是玉符碎片
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool IsBaowuChip(EquipBase equip_base)
    {
        // Both bounds are inclusive, so sort ids 2501 through 2507 all count.
        if (equip_base.equip_sort_id >= 2501 && equip_base.equip_sort_id <= 2507)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    //精灵符
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool IsSprite(int equip_sort_id)
    {
        bool ret = false;
        // Only the first two decimal characters are compared. For example, 3012 gives "30" and is
        // true, and so does 301. Substring(0, 2) throws ArgumentOutOfRangeException for a
        // single-digit id, so the caller must pass at least two characters.
        string sort_id_str = equip_sort_id.ToString();
        int sort_id = Convert.ToInt32(sort_id_str.Substring(0, 2));
        ret = sort_id == 30 ? true : false;
        return ret;
    }

    /// <summary>
    /// Inclusive range check, the same as IsPetEnvCard below.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool IsRune(int equip_sort_id)
    {
        return equip_sort_id >= 1070 && equip_sort_id <= 1075 ? true : false;
    }

    //宠物装备的类型
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool IsPetEnvCard(int equip_sort_id)
    {
        return equip_sort_id >= 1081 && equip_sort_id <= 1089 ? true : false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool IsEnPreview(int equip_id)
    {
        bool bret = false;
        // Ids of zero or below return false without touching DB.EquipBaseMap.
        if (equip_id > 0)
        {
            bret = IsEnPreview(DB.EquipBaseMap[equip_id]);
        }
        return bret;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool IsEnPreview(EquipBase equip_base)
    {
        bool bret = false;
        int sort_id = equip_base.equip_sort_id;
        // This one item id is excluded whenever the current role's gender is 1, before any
        // profession or sort checks run.
        if (equip_base.id == 10130002 && PluginMM.role.model.role.gender == 1)
        {
            return bret;
        }
        // A chip with a mix target is judged by the target's profession and sort. The target's
        // sort ids 1016 and 1017 always reject. A prof of 0 on the checked base means no
        // profession restriction.
        if (IsChip(equip_base) && equip_base.chip_mix_eid > 0)
        {
            EquipBase mix_base = DB.EquipBaseMap[equip_base.chip_mix_eid];
            if (mix_base.prof > 0 && mix_base.prof != PluginMM.role.model.role.prof)
            {
                return bret;
            }
            if (mix_base.equip_sort_id == 1016 || mix_base.equip_sort_id == 1017)
            {
                return bret;
            }
        }
        else if (equip_base.prof > 0 && equip_base.prof != PluginMM.role.model.role.prof)
        {
            return bret;
        }

        // The sort id tested here is still the chip's or item's own, not the mix target's.
        if (sort_id == 1013 || sort_id == 2313 || sort_id == 1012
            || sort_id == 2801 || sort_id == 1015 || sort_id == 2315)
        {
            bret = true;
        }
        else if (sort_id == 2101)
        {
            // Sort 2101 qualifies only when function_type is 51. Every other sort id stays false.
            bret = equip_base.function_type == 51;
        }
        return bret;
    }

    //强化附加属性
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static EquipExtEffectBase GetJewelAddiEffects(int reach_jewel_lev)
    {
        EquipExtEffectBase effect;
        List<EquipExtEffectBase> equip_ext_effect_base_list = DB.EquipExtEffectBaseList;

        int i;
        bool more_than_last_cond = false;
        // A level of 0 or below skips the loop entirely, so the method returns a blank effect.
        for (i = 0; reach_jewel_lev > 0 && i < equip_ext_effect_base_list.Count; i++)
        {
            effect = equip_ext_effect_base_list[i];
            if (effect.sort_id != 0) continue;
            if (effect.strong_id != 3) continue;
            // Matching is exact, with no fallback to the nearest lower threshold. If rows exist at
            // 5 and 10, level 7 finds nothing.
            if (reach_jewel_lev == effect.cond_value)
            {
                more_than_last_cond = true;
                break;
            }
        }
        // The break runs before i++, so i still indexes the matched row. The flag guards against
        // reading the list at Count when nothing matched.
        effect = more_than_last_cond ? equip_ext_effect_base_list[i] : new EquipExtEffectBase();

        return effect;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int GetJewelAddiEffectValue(int reach_jewel_lev)
    {
        EquipExtEffectBase effect = GetJewelAddiEffects(reach_jewel_lev);
        Type type = typeof(EquipExtEffectBase);
        Type ty2 = typeof(EffectType);

        // Only public fields whose name also exists as a field on EffectType count as effect
        // values. Other columns, such as cond_value, are ignored.
        FieldInfo[] fields = type.GetFields();
        FieldInfo f;
        int effect_value = 0;
        bool effect_not_null;
        for (int i = 0; i < fields.Length; i++)
        {
            f = fields[i];
            effect_not_null = ty2.GetField(f.Name) != null;
            if (!effect_not_null) continue;
            // Convert.ToInt32 throws if a matching field holds a value that can't be converted to
            // int.
            effect_value = Convert.ToInt32(f.GetValue(effect));
            // The first positive field in GetFields order wins, and that order is not guaranteed.
            // If a row has two positive effect fields, either may be returned.
            if (effect_value > 0)
            {
                break;
            }
        }
        // A row with no positive effect field yields 0, and so does the blank effect returned for
        // a miss.
        return effect_value > 0 ? effect_value : 0;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static EquipExtEffectBase GetNextJewelAddiEffects(int reach_jewel_lev)
    {
        EquipExtEffectBase effect;
        List<EquipExtEffectBase> equip_ext_effect_base_list = DB.EquipExtEffectBaseList;

        int i;

        EquipExtEffectBase temp_effect = new EquipExtEffectBase();
        EquipExtEffectBase prev_effect = temp_effect;
        // The sentinel means rows with cond_value of 999999 or more are never chosen.
        int level = 999999;
        for (i = 0; i < equip_ext_effect_base_list.Count; i++)
        {
            effect = equip_ext_effect_base_list[i];
            if (effect.sort_id != 0) continue;
            if (effect.strong_id != 3) continue;
            // Only thresholds strictly above the reached level are candidates. Unlike the
            // exact-match lookup there is no guard on the level, so level 0 returns the lowest
            // threshold.
            if (reach_jewel_lev >= effect.cond_value) continue;
            // Keeps the smallest candidate. On a tie the earlier row stays. For example, with rows
            // at 5, 10 and 15 and level 7, 10 replaces the sentinel, 15 is skipped, and the result
            // is the row for 10.
            if (effect.cond_value >= level) continue;
            level = effect.cond_value;
            prev_effect = effect;
        }
        // If no row lies above the level, the blank effect created before the loop comes back.
        return prev_effect;
    }
    
    //改造附加属性
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static EquipExtEffectBase GetStrongAddiEffects(int reach_strong_lev)
    {
        EquipExtEffectBase effect;
        List<EquipExtEffectBase> equip_ext_effect_base_list = DB.EquipExtEffectBaseList;

        int i;
        bool more_than_last_cond = false;
        // Same exact-match scan as GetJewelAddiEffects, restricted to strong_id 1.
        for (i = 0; reach_strong_lev > 0 && i < equip_ext_effect_base_list.Count; i++)
        {
            effect = equip_ext_effect_base_list[i];
            if (effect.sort_id != 0) continue;
            if (effect.strong_id != 1) continue;
            if (reach_strong_lev == effect.cond_value)
            {
                more_than_last_cond = true;
                break;
            }
        }
        // i is still valid here because the loop broke on the match before incrementing.
        effect = more_than_last_cond ? equip_ext_effect_base_list[i] : new EquipExtEffectBase();

        return effect;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int GetStrongAddiEffectValue(int reach_strong_lev)
    {
        // Uses the same reflection rules as GetJewelAddiEffectValue, so it returns 0 when the
        // strong level has no exact row.
        EquipExtEffectBase effect = GetStrongAddiEffects(reach_strong_lev);
        Type type = typeof(EquipExtEffectBase);
        Type ty2 = typeof(EffectType);

        FieldInfo[] fields = type.GetFields();
        FieldInfo f;
        int effect_value = 0;
        bool effect_not_null;

        for (int i = 0; i < fields.Length; i++)
        {
            f = fields[i];
            effect_not_null = ty2.GetField(f.Name) != null;
            if (!effect_not_null) continue;
            effect_value = Convert.ToInt32(f.GetValue(effect));
            if (effect_value > 0)
            {
                break;
            }
        }
        return effect_value > 0 ? effect_value : 0;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static EquipExtEffectBase GetNextStrongAddiEffects(int reach_strong_lev)
    {
        EquipExtEffectBase effect;
        List<EquipExtEffectBase> equip_ext_effect_base_list = DB.EquipExtEffectBaseList;

        int i;

        EquipExtEffectBase temp_effect = new EquipExtEffectBase();
        EquipExtEffectBase prev_effect = temp_effect;
        int level = 999999;
        // Finds the nearest strong_id 1 threshold strictly above the level, using the same
        // sentinel and tie rule as GetNextJewelAddiEffects.
        for (i = 0; i < equip_ext_effect_base_list.Count; i++)
        {
            effect = equip_ext_effect_base_list[i];
            if (effect.sort_id != 0) continue;
            if (effect.strong_id != 1) continue;
            if (reach_strong_lev >= effect.cond_value) continue;
            if (effect.cond_value >= level) continue;
            level = effect.cond_value;
            prev_effect = effect;
        }
        return prev_effect;
    }
    
    //精雕附加属性
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static EquipExtEffectBase GetJinglianAddiEffects(int reach_jl_lev)
    {
        EquipExtEffectBase effect;
        List<EquipExtEffectBase> equip_ext_effect_base_list = DB.EquipExtEffectBaseList;

        int i;
        bool more_than_last_cond = false;
        // Levels of 0 or below skip the scan and yield a blank effect.
        for (i = 0; reach_jl_lev > 0 && i < equip_ext_effect_base_list.Count; i++)
        {
            effect = equip_ext_effect_base_list[i];
            if (effect.sort_id != 0) continue;
            // strong_id 4 separates these rows from the jewel (3) and strong (1) rows in the
            // shared list.
            if (effect.strong_id != 4) continue;
            if (reach_jl_lev == effect.cond_value)
            {
                more_than_last_cond = true;
                break;
            }
        }
        effect = more_than_last_cond ? equip_ext_effect_base_list[i] : new EquipExtEffectBase();

        return effect;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static EquipExtEffectBase GetNextJinglianAddiEffects(int reach_strong_lev)
    {
        EquipExtEffectBase effect;
        List<EquipExtEffectBase> equip_ext_effect_base_list = DB.EquipExtEffectBaseList;

        int i;

        EquipExtEffectBase temp_effect = new EquipExtEffectBase();
        EquipExtEffectBase prev_effect = temp_effect;
        int level = 999999;
        // Although its parameter is named reach_strong_lev, this scan only considers strong_id 4
        // rows.
        for (i = 0; i < equip_ext_effect_base_list.Count; i++)
        {
            effect = equip_ext_effect_base_list[i];
            if (effect.sort_id != 0) continue;
            if (effect.strong_id != 4) continue;
            // Rows at or below the current level are skipped, so reaching the top threshold leaves
            // the blank effect as the result.
            if (reach_strong_lev >= effect.cond_value) continue;
            if (effect.cond_value >= level) continue;
            level = effect.cond_value;
            prev_effect = effect;
        }
        return prev_effect;
    }
}
