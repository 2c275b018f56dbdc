/*
 * Works out attribute values, fight capacity and silver cost for equipment at given jinglian and
 * strengthening levels, and turns server id/count data into EquipItem lists. Most methods fetch an
 * EquipBase from DB.EquipBaseMap, read its base_effect_values and grow_values tables, and scale
 * them by the factor 1 + jinglian_lev * EquipConfig.jinglian_effect_perc_coeffs[jinglian_lev].
 * GetStrongValueByEquipLevel first tries two level tables in DB and only then uses the same
 * grow-value formula as GetZhBeiStrongEffectValue. The methods keep no state of their own and read
 * only static DB and config tables, so they can be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using entity;

using UnityEngine;


public static partial class EquipUtils
{

    #region jinglian and strong relative stuff

    // public GetZhBeiEffectName
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string GetZhBeiEffectName(int zhbei_equip_id)
    {
        EquipBase equip_base = DB.EquipBaseMap[zhbei_equip_id];

        string effect_name = "";
        // Only the first key that enumeration yields is used. The loop breaks at once, so an equip
        // with several effect types is named by one of them.
        foreach (object effect_type in equip_base.base_effect_values.Keys)
        {
            effect_name = effect_type.ToString();
            break;
        }

        // The text key is the fixed prefix followed by the effect type's string form.
        string result = Lang.GetString("equip_add_effect_" + effect_name);
        return result;
    }

    // public GetZhBeiEffectValue
    // for the tianshu equip base next attr.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static List<int> GetZhBeiEffectValue(int zhbei_equip_id, int jinglian_lev = 0)
    {
        EquipBase equip_base = DB.EquipBaseMap[zhbei_equip_id];

        List<int> next_effect_value = new List<int>();

        object effect_type;
        int base_value;
        foreach (object key_key in equip_base.base_effect_values.Keys)
        {
            effect_type = key_key;
            base_value = System.Convert.ToInt32(equip_base.base_effect_values[effect_type]);

            // The coefficient array is indexed by jinglian_lev, so it needs an entry for every
            // level passed in, including 0, where the factor is always 1. Example: base 100, level
            // 2, coefficient 0.05 gives 100 * 1.1 = 110, and the cast truncates. The list holds
            // bare values in key enumeration order, with no keys.
            next_effect_value.Add((int)(base_value * (1.0 + jinglian_lev *
                EquipConfig.jinglian_effect_perc_coeffs[jinglian_lev])));
        }

        return next_effect_value;
    }

    // public GetZhBeiBaseEffectValues
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static EffectsForFight GetZhBeiBaseEffectValues(int zhbei_equip_id, int jinglian_lev = 0)
    {
        EquipBase equip_base = DB.EquipBaseMap[zhbei_equip_id];

        // force to specify the type, 
        // zhbei_effect2value don't specify the type, will be the Hashtable
        EffectsForFight zhbei_effect2value = new EffectsForFight();

        // The typed object is filled from the table first so that the multiply below works on
        // EffectsForFight rather than on a Hashtable, as the comment above says.
        ConvertUtils.SetProperty(zhbei_effect2value, equip_base.base_effect_values);

        // Passed by ref, so every value in zhbei_effect2value is scaled by the jinglian factor
        // before it is returned.
        EntityUtils.EntityObjValuesMulti(ref zhbei_effect2value, 1.0 + jinglian_lev *
            EquipConfig.jinglian_effect_perc_coeffs[jinglian_lev]);

        return zhbei_effect2value;
    }

    // public GetZhBeiStrongEffectValue
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static List<int> GetZhBeiStrongEffectValue(int zhbei_equip_id, int strong_level, int jinglian_lev)
    {
        EquipBase equip_base = DB.EquipBaseMap[zhbei_equip_id];

        List<int> next_effect_value = new List<int>();

        Hashtable jinglian_effect_values = EquipConfig.jinglian_effect_values;

        object key;
        int add_info_value;
        double strong_value;
        // * note:only is a increase for strong level, is not self attributes
        // so for calc the tianshu equip next attribute value, only is use the 
        // quanghua grow value, not the base value.
        foreach (object key_key in equip_base.grow_values.Keys)
        {

            // The per-level bonus for a key comes from jinglian_effect_values. If the key has no
            // entry there, the entry under EntityUtils.GetEffectTypeString() is used instead, and
            // that bonus is multiplied by jinglian_lev.
            key = key_key;

            // to upgrade，every jinglian level + 1， equip effec_value

            // 强化获得属性增加 = (强化等级 + 精炼等级 * 强化等级) * 10 -- for consistency to client
            // 强化XX属性=（强化等级*最终强化系数 * 0.1+强化获得属性增加）*（1+精炼等级*精炼单位加成）
            // note : final = gh_level * gh_grow_coeff / 10.0

            add_info_value = (int)(jinglian_lev * System.Convert.ToInt32(
                jinglian_effect_values.ContainsKey(key) ?
                jinglian_effect_values[key] : jinglian_effect_values[EntityUtils.GetEffectTypeString()]));

            // Example: grow 50, strong_level 10, jinglian 2, bonus 5 per level, coefficient 0.05
            // gives add_info_value 10, then (50 * 10 * 0.1 + 10) * 1.1 = 66. Base values are left
            // out on purpose.
            strong_value = (System.Convert.ToInt32(equip_base.grow_values[key]) * strong_level
                * 0.1f + add_info_value)
                * (1.0 + jinglian_lev * EquipConfig.jinglian_effect_perc_coeffs[jinglian_lev]);

            next_effect_value.Add((int)strong_value);
        }

        return next_effect_value;
    }

    // public GetStrongValueByEquipLevel
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static Hashtable GetStrongValueByEquipLevel(int equip_id, int level, int jinglian_lev,
        bool is_add_base_v = false)
    {
        // Stays null and is returned as null when equip_id has no entry in DB.EquipBaseMap.
        Hashtable strong_effect_values = null;

        if (!DB.EquipBaseMap.HasKey(equip_id))
        {
            return strong_effect_values;
        }

        AvatarUpgradeBase upgrade_base = null;
        HwzjUpgradeBase hwzj_strong = null;
        // Lookup order matters. AvatarUpgradeLevelMap wins, then the first HwzjUpgradeBaseList
        // entry with the same level. Both tables are returned as they are, without a copy and
        // without applying jinglian_lev or is_add_base_v.
        if (DB.AvatarUpgradeLevelMap.TryGetValue(level, out upgrade_base))
        {
            strong_effect_values = upgrade_base.effect_values;
        }
        else if ((hwzj_strong = DB.HwzjUpgradeBaseList.Find(
            ub => ub.level == level)) != null)
        {
            strong_effect_values = hwzj_strong.effect_values;
        }
        else
        {
            Hashtable zhb_jl_strong_values = new Hashtable();
            EquipBase tian_shu_equip_base = DB.EquipBaseMap[equip_id];

            int grow_value;
            double zhb_jl_strong_value;


            // jinglian_effect_values not need to sort
            Hashtable jinglian_effect_value = EquipConfig.jinglian_effect_values;


            object key;
            foreach (DictionaryEntry pair in tian_shu_equip_base.base_effect_values)
            {
                // Only effect types present in both base_effect_values and grow_values get a
                // value. The others are left out of the result table.
                if (!tian_shu_equip_base.grow_values.ContainsKey(pair.Key))
                    continue;

                key = pair.Key;

                // need 精炼补正(ex. 27%(9级精炼))
                grow_value = jinglian_lev *
                    System.Convert.ToInt32(jinglian_effect_value.ContainsKey(key) ?
                    jinglian_effect_value[key] :
                    jinglian_effect_value[EntityUtils.GetEffectTypeString()]);

                // Same formula as GetZhBeiStrongEffectValue, with level as the strengthening level
                // and a double 0.1.
                zhb_jl_strong_value = (System.Convert.ToInt32(tian_shu_equip_base.grow_values[key]) * level
                    * 0.1 + grow_value)
                    * (1.0 + jinglian_lev * EquipConfig.jinglian_effect_perc_coeffs[jinglian_lev]);

                // With is_add_base_v set, the base value is added before truncation. Example:
                // computed 66.6 plus base 20 stores 86, otherwise it stores 66.
                zhb_jl_strong_values[pair.Key] = (int)(is_add_base_v ?
                    zhb_jl_strong_value + Convert.ToDouble(pair.Value) : zhb_jl_strong_value);
            }


            strong_effect_values = zhb_jl_strong_values;
        }

        return strong_effect_values;
    }

    // public GetIncFCEquipStrong
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int GetIncFCEquipStrong(int equip_id, int inc_level, ChItemStrong item_strong)
    {
        EquipBase equip_base = DB.EquipBaseMap[equip_id];

        Hashtable equip_effect_values = new Hashtable();

        // These are the role's percentage bonuses. They are read per effect type through
        // reflection below.
        Effects effects = EntityUtils.GetRolePercEffectValues();


        var h2p_type = typeof(Effects);
        double percEffectValue;

        foreach (DictionaryEntry effect_pair in equip_base.base_effect_values)
        {

            if (!equip_base.grow_values.ContainsKey(effect_pair.Key))
            {
                continue;
            }

            // convert field category name
            var key = Convert.ToString(effect_pair.Key);

            // The Effects field name is derived from the effect key. If there is no such field, an
            // error is logged and a 0 bonus is used so the sum can still finish.
            System.Reflection.FieldInfo field = h2p_type.GetField(EntityUtils.GetEffectTypePerc(key));
            if (field != null)
            {
                percEffectValue = Convert.ToDouble(field.GetValue(effects));
            }
            else
            {
                percEffectValue = 0.0;
                Log.LogError("Error Why to Pass Here, it's key {0}", key);
            }

            // Only the increase from inc_level is valued here, not base values. Example: grow 40,
            // inc_level 5, jl_lev 0, bonus 0.2 gives 40 * 5 * 0.1 * 1 * 1.2 = 24.
            equip_effect_values[key] = (int)(Convert.ToInt32(equip_base.grow_values[key])
                * inc_level * 0.1 * (1.0 + item_strong.jl_lev *
                    EquipConfig.jinglian_effect_perc_coeffs[item_strong.jl_lev])
                * (1.0 + percEffectValue));
        }

        EquipAttrEffect equip_attr_effect = new EquipAttrEffect();

        ConvertUtils.SetProperty(equip_attr_effect, equip_effect_values);

        // Fight capacity is computed for the current role's prof from the increase alone, so the
        // result is a gain rather than a total.
        int new_fc = EntityUtils.CalcFightCapacity(PluginMM.role.model.role.prof, equip_attr_effect);

        return new_fc;
    }

    // public GetZhBeiStrongNeedSilver
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int GetZhBeiStrongNeedSilver(int zhbei_equip_id, int level)
    {
        // note, tianshu equip base info
        EquipBase equip_base = DB.EquipBaseMap[zhbei_equip_id];

        int effect_value = 0;

        // Rows are matched on the current level, but the cost is priced for the next level.
        int strong_level = (level + 1);

        for (int i = 0; i < DB.StrongSilverRatioBaseList.Count; i++)
        {
            StrongSilverRatioBase ssrb = DB.StrongSilverRatioBaseList[i];

            // An equip prof of 0 matches rows of any prof. The first row whose prof, level range
            // and equip_sort_id all fit decides the cost, and 0 is returned if none fits.
            if ((equip_base.prof != 0 && equip_base.prof != ssrb.prof) ||
                ssrb.level_min > level || level > ssrb.level_max ||
                ssrb.equip_sort_id != equip_base.equip_sort_id)
                continue;

            // Example: ratio1 10, ratio2 5, ratio3 2 at level 4 gives strong_level 5 and (10 * 5 +
            // 5) * 2 = 110, rounded to the nearest integer.
            effect_value = (int)System.Math.Round(
                (double)((ssrb.ratio1 * strong_level + ssrb.ratio2) * ssrb.ratio3));

            break;
        }

        return effect_value;
    }

    #endregion

    #region hole relative stuff

    // public GetOpenHoleNeedEquipNum
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int GetOpenHoleNeedEquipNum(int now_hole)
    {

        Hashtable equip_punchnum2enum = EquipDefs.equip_punchnum2enum;

        int max_equip_num;

        if (!equip_punchnum2enum.ContainsKey(now_hole))
        {
            // A hole count with no entry in the table yields 999999 instead of throwing.
            max_equip_num = 999999;
        }
        else
        {
            max_equip_num = System.Convert.ToInt32(equip_punchnum2enum[now_hole]);
        }

        return max_equip_num;
    }

    #endregion

    #region   equip util convert function

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int GetJewelIdBySortLev(int equip_sort_id, int jewel_level)
    {
        // Takes the level-1 jewel id for the sort and adds jewel_level - 1. Level 3 is the level-1
        // id + 2, so this relies on levels having consecutive ids.
        return Get1LevJewelEidBySort(equip_sort_id) + (jewel_level - 1);
    }

    // for convert the server pb message
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static List<EquipItem> EquipIdNumArr2EquipItems(int[] equip_id_nums, List<EquipItem> equip_items = null)
    {

        // Items are appended to the caller's list when one is given, and the same list is
        // returned.
        if (equip_items == null) equip_items = new List<EquipItem>();

        if (equip_id_nums == null) return equip_items;

        // The array is read as flat id, count pairs. For example [101, 2, 205, 1] gives two items,
        // id 101 × 2 and id 205 × 1.
        for (int i = 0; i < equip_id_nums.Length; i += 2)
        {
            EquipItem e_item = new EquipItem();
            e_item.equip_id = equip_id_nums[i];
            e_item.stack_num = equip_id_nums[i + 1];

            equip_items.Add(e_item);
        }

        return equip_items;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static List<EquipItem> EquipIdNumArr2EquipItems(List<int> equip_id_nums, List<EquipItem> equip_items = null)
    {
        // Copies the list to an array and reuses the pair-reading overload, so the input format is
        // the same.
        return EquipIdNumArr2EquipItems(equip_id_nums.ToArray(), equip_items);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static List<EquipItem> EquipIdNumArr2EquipItems(string[] equip_ids, string[] equip_nums,
        List<EquipItem> equip_items = null)
    {
        if (equip_items == null) equip_items = new List<EquipItem>();

        if (equip_ids == null) return equip_items;

        // equip_ids and equip_nums are parallel arrays matched by index, with each string parsed
        // as an integer.
        for (int i = 0; i < equip_ids.Length; ++i)
        {
            EquipItem e_item = new EquipItem();
            e_item.equip_id = System.Convert.ToInt32(equip_ids[i]);
            e_item.stack_num = System.Convert.ToInt32(equip_nums[i]);

            equip_items.Add(e_item);
        }

        return equip_items;
    }

    // from Hashtable to List bag equip info.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static List<EquipItem> EquipsHtArr2EquipItems(Hashtable equip_id2nums, List<EquipItem> equip_items = null)
    {
        if (equip_items == null) equip_items = new List<EquipItem>();

        if (equip_id2nums == null) return equip_items;

        // Each key is an equip id and its value is the stack count. Item order follows the
        // Hashtable's enumeration, not insertion.
        foreach (DictionaryEntry equip in equip_id2nums)
        {
            EquipItem e_item = new EquipItem();
            e_item.equip_id = System.Convert.ToInt32(equip.Key);
            e_item.stack_num = System.Convert.ToInt32(equip.Value);

            equip_items.Add(e_item);
        }

        return equip_items;
    }

    #endregion

}
