/*
 * Works out sort keys, suit progress and jewel values for equipment. GetEquipSuitInfo looks a suit
 * up in DB.EquipSuitBaseMap and reports, through its ref arguments, how many pieces the suit needs
 * (total_num) and how many matching pieces sit in item bars for the given gcid (curent_num). Suits
 * with sort_id 1 or 3 go to GetEquipSuitInfoForPet or GetEquipSuitInfoForDragon, which count only
 * related bars; rune suits count rune slots instead. The jewel helpers map sort ids 2401–2409 to
 * effect strings and level-1 item ids, and compute mixing amounts as powers of 3.
 */
using System;
using System.Collections.Generic;
using entity;
using System.Runtime.CompilerServices;

public static partial class EquipUtils
{

    /// <summary>
    /// Maps an item bar order_by to a sort key; unlisted values fall back to 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetEquipSortByOrderBy(int order_by)
    {
        var order = 0;
        switch (order_by)
        {
            case 5:
                order = 1005;
                break;
            case 6:
                order = 1006;
                break;
            // 18 and 29 share the same 0 as unlisted values, so they sort together with them.
            case 18:
            case 29:
                order = 0;
                break;
            case 4:
                order = 1004;
                break;
            // The keys are not simply order_by + 1000 beyond 10: for example 14 gives 1015, 12
            // gives 1011 and 30 gives 1012.
            case 14:
                order = 1015;
                break;
            case 12:
                order = 1011;
                break;
            case 30:
                order = 1012;
                break;
            case 11:
                order = 1013;
                break;
            case 13:
                order = 1014;
                break;
            case 15:
                order = 1016;
                break;
            case 16:
                order = 1017;
                break;
            case 17:
                order = 1018;
                break;
            case 7:
                order = 1007;
                break;
            case 8:
                order = 1008;
                break;
            case 9:
                order = 1009;
                break;
            case 1:
                order = 1001;
                break;
            case 2:
                order = 1002;
                break;
            case 3:
                order = 1003;
                break;
            case 19:
                order = 1020 ; break;
            case 10:
                order = 1010;
                break;
            case 20:
                order = 1021;
                break;
            case 21:
                order = 1022;
                break;
            case 22:
                order = 1023;
                break;
            // 23/25/27 share 1050 and 24/26/28 share 1051, so each group of three sorts as one
            // slot; GetSameItemBarOrderBys pairs these bars in the other direction (23 with 24,
            // and so on).
            case 23:
            case 25:
            case 27:
                order = 1050;
                break;
            case 24:
            case 26:
            case 28:
                order = 1051;
                break;
        }
        return order;
    }

    /// <summary>
    /// Fills total_num and curent_num for suit_id and returns the suit row, or null when the id is
    /// unknown. In that case both ref values are left as the caller passed them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static entity.EquipSuitBase GetEquipSuitInfo(int suit_id, ref int total_num, ref int curent_num, ulong gcid = 0, int itembar_order_by = 0)
    {
        EquipSuitBase suit_item = null;  //组合效果
        List<int> all_cq_ids = new List<int>();
        if (DB.EquipSuitBaseMap.HasKey(suit_id) == false)
        {
            suit_item = null;
            Log.LogError("计算不出来的SUIT_ID：" + suit_id);
        }
        else
        {
            suit_item = DB.EquipSuitBaseMap[suit_id];

        }
        if (suit_item != null)
        {
            //套装的合并
            if (suit_item.equip_ids == null || suit_item.equip_ids.Length == 0)
            {
                // When the row has no equip_ids, they are rebuilt by scanning every EquipZBBase
                // whose suit_id matches.
                for (int i = 0; i < DB.EquipZBBaseList.Count; i++)
                {
                    EquipZBBase equip = DB.EquipZBBaseList[i];
                    if (equip.suit_id == suit_id)
                        all_cq_ids.Add(equip.id);
                }
                // The rebuilt array is written back into the shared row, so later calls skip the
                // scan; an empty result keeps Length 0, so the scan runs again next time.
                suit_item.equip_ids = all_cq_ids.ToArray();
            }

            if (suit_item.sort_id == 1)
            {
                suit_item = GetEquipSuitInfoForPet(suit_item, ref total_num, ref curent_num, gcid, itembar_order_by);
            }

            else if (suit_item.sort_id == 3)
            {
                suit_item = GetEquipSuitInfoForDragon(suit_item, ref total_num, ref curent_num, gcid, itembar_order_by);
            }

            else
            {
                // Precedence for total_num: array length, then a positive suit_equip_num, then a
                // fixed 3 for sort_id 4. For example, 5 ids with suit_equip_num 4 give 4.
                total_num = suit_item.equip_ids.Length;
                //指定的个数才算效果
                if (suit_item.suit_equip_num > 0)
                    total_num = suit_item.suit_equip_num;

                //组合效果
                if (suit_item.sort_id == 4)
                    total_num = 3;

                // Counts bars 1–17 and 31–33 (20 bars) whose equipped id belongs to the suit. Each
                // bar adds at most 1.
                curent_num = 0;
                for (int i = 1; i <= 17; i++)
                {
                    if (ArrayUtils.Contains<int>(suit_item.equip_ids, PluginMM.equipBarControl.model.GetItemBar(i, gcid).equip_id))
                        curent_num++;
                }
                for (int i = 31; i <= 33; i++)
                {
                    if (ArrayUtils.Contains<int>(suit_item.equip_ids, PluginMM.equipBarControl.model.GetItemBar(i, gcid).equip_id))
                        curent_num++;
                }
            }
        }

        return suit_item;
    }

    /// <summary>
    /// total_num is the full id count. curent_num is increased for each bar in the same group as
    /// itembar_order_by, starting from the value the caller passed in. Returns null only when
    /// equip_ids is null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static EquipSuitBase GetEquipSuitInfoForPet(EquipSuitBase suit_item, ref int total_num, ref int curent_num, ulong gcid, int itembar_order_by)
    {
        EquipSuitBase new_suit_item = null;
        if (suit_item.equip_ids != null)
        {
            total_num = suit_item.equip_ids.Length;
            // For bar 23 this checks bars 23 and 24; for a bar with no pair, only that bar itself.
            foreach (int i in GetSameItemBarOrderBys(itembar_order_by))
            {
                if (ArrayUtils.Contains<int>(suit_item.equip_ids, PluginMM.equipBarControl.model.GetItemBar(i, gcid).equip_id))
                    curent_num++;
            }
            new_suit_item = suit_item;
        }
        else
            curent_num = 0;
        return new_suit_item;
    }

    /// <summary>
    /// Counts suit pieces only across bars 81–96 that DragonUtils maps to the same id as
    /// itembar_order_by. The suit row is returned whether or not anything matched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static EquipSuitBase GetEquipSuitInfoForDragon(EquipSuitBase suit_item, ref int total_num, ref int curent_num, ulong gcid, int itembar_order_by)
    {
        EquipSuitBase new_suit_item = null;
        total_num = suit_item.equip_ids.Length;
        curent_num = 0;
        int dragon_id = DragonUtils.GetDragonIdByItembar(itembar_order_by);
        // If the suit's targets do not include that id, curent_num stays 0 while total_num is
        // still the full length.
        if (ArrayUtils.Contains<int>(suit_item.targets, dragon_id))
        {
            //组合数量计算
            for (int i = 81; i <= 96; i++)
            {
                if (dragon_id == DragonUtils.GetDragonIdByItembar(i))
                {
                    if (ArrayUtils.Contains<int>(suit_item.equip_ids, PluginMM.equipBarControl.model.GetItemBar(i, gcid).equip_id))
                        curent_num++;
                }
            }
        }
        new_suit_item = suit_item;
        return new_suit_item;
    }

    /// <summary>
    /// Looks up suit_id like GetEquipSuitInfo and logs an unknown id. On a miss it returns null
    /// without touching the ref values; otherwise it defers to the row overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static EquipSuitBase GetEquipSuitInfoForRune(int suit_id, ref int total_num, ref int curent_num, ulong gcid, int bar_id)
    {
        EquipSuitBase suit_item = null;  //组合效果
        if (DB.EquipSuitBaseMap.HasKey(suit_id) == false)
        {
            suit_item = null;
            Log.LogError("计算不出来的SUIT_ID：" + suit_id);
        }
        else
            suit_item = DB.EquipSuitBaseMap[suit_id];
        if (suit_item != null)
            suit_item = GetEquipSuitInfoForRune(suit_item, ref total_num, ref curent_num, gcid, bar_id);
        return suit_item;
    }

    /// <summary>
    /// Counts the runes for gcid and bar_id whose equip_id is in the suit, and sets total_num to
    /// the suit's id count.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static EquipSuitBase GetEquipSuitInfoForRune(EquipSuitBase suit_item, ref int total_num, ref int curent_num, ulong gcid, int bar_id)
    {
        total_num = suit_item.equip_ids.Length;
        curent_num = 0;
        Dictionary<int, RuneItem> dic_runes = PluginMM.other_role.model.GetRuneItems(gcid, bar_id);
        foreach (int i in dic_runes.Keys)
        {
            RuneItem item = dic_runes[i];
            // A rune counts only when its ch_equip_id is positive, but the suit match is made on
            // equip_id.
            if (item.ch_equip_id > 0 && ArrayUtils.Contains<int>(suit_item.equip_ids, item.equip_id))
                curent_num++;
        }
        return suit_item;
    }

    /// <summary>
    /// Returns a new list each call, holding the order_by values that share a suit count with the
    /// given bar. The pairs are 23/24, 25/26 and 27/28; any other value gives a one-element list.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static List<int> GetSameItemBarOrderBys(int itembar_order_by)
    {
        switch (itembar_order_by)
        {
            case 23:
            case 24:
                List<int> order_bys1 = new List<int>();
                order_bys1.Add(23);
                order_bys1.Add(24);
                return order_bys1;
            case 25:
            case 26:
                List<int> order_bys2 = new List<int>();
                order_bys2.Add(25);
                order_bys2.Add(26);
                return order_bys2;
            case 27:
            case 28:
                List<int> order_bys3 = new List<int>();
                order_bys3.Add(27);
                order_bys3.Add(28);
                return order_bys3;
            default:
                List<int> order_bys0 = new List<int>();
                order_bys0.Add(itembar_order_by);
                return order_bys0;
        }
    }

    #region 宝石领域

    /// <summary>
    /// The bounds are inclusive, so 2401 and 2499 are both jewel sorts.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsJewelEquip(int equip_sort_id)
    {
        return equip_sort_id >= 2401 && equip_sort_id <= 2499;
    }

    /// <summary>
    /// Convenience overload that discards the second effect type.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetJewelEffectTypeBySort(int equip_sort_id)
    {
        string effect_type2 = "";
        return GetJewelEffectTypeBySort(equip_sort_id, ref effect_type2);
    }

    /// <summary>
    /// Returns the effect type string for a jewel sort; 2403 and unknown sorts give an empty
    /// string. effect_type2 is written only for 2404, so other cases leave the caller's value
    /// unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetJewelEffectTypeBySort(int equip_sort_id, ref string effect_type2)
    {
        switch (equip_sort_id)
        {
            case 2401:
                return "a100l4";
            case 2402:
                return "a100l9";
            case 2403:
                return "";
            case 2404:
                effect_type2 = "";
                return "b100l5"; 
            case 2405:
                return "l100";
            case 2406:
                return "e100l7";
            case 2407:
                return "l100";
            case 2408:
                return "b100l3";
            case 2409:
                return "b100l1";
            default:
                return "";
        }
    }

    /// <summary>
    /// For listed sorts the id is sort * 10000 + 1, for example 2405 gives 24050001. 2403 and
    /// unlisted sorts give 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int Get1LevJewelEidBySort(int equip_sort_id)
    {
        var id = 0;
        switch (equip_sort_id)
        {
            case 2401:
                id = 24010001;
                break;
            case 2402:
                id = 24020001;
                break;
            case 2403:
                break;
            case 2404:
                id = 24040001;
                break;
            case 2405:
                id = 24050001;
                break;
            case 2406:
                id = 24060001;
                break;
            case 2407:
                id = 24070001;
                break;
            case 2408:
                id = 24080001;
                break;
            case 2409:
                id = 24090001;
                break;
        }
        return id;
    }

    /// <summary>
    /// 返回混合后，需要原始宝石数量
    /// </summary>
    /// <param name="level">本来要混合的级数1~13，1是天，13最低en</param>
    /// <param name="mixed_level">要混合的材料</param>
    /// <param name="jewel_num">这个材料数量</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetEnMixJewelNum(int level, int mixed_level, int jewel_num)
    {
        // Divides the material count by the 3^(mixed_level - level) ratio using integer division.
        // For example, level 2, mixed_level 4 and 20 jewels give 20 / 9 = 2.
        var need_num = jewel_num / GetMixtrueNeedJewelNum(level, mixed_level, 1);
        return need_num;
    }
    /// <summary>
    ///  返回，1级宝石混获得高级宝石需要的材料级数  
    /// </summary>
    /// <param name="level">要获得的目标</param>
    /// <param name="mixed_level">原本1级的数量</param>
    /// <param name="mix_num">要混合多少</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetMixtrueNeedJewelNum(int level, int mixed_level, int mix_num)
    {
        // Each level step triples the amount: level 2, mixed_level 4 and mix_num 5 give 9 * 5 =
        // 45. The double from Math.Pow is rounded by Convert.ToInt32, not truncated.
        var num = Convert.ToInt32(Math.Pow(3, mixed_level - level) * mix_num);
        return num;
    }

    #endregion
}
