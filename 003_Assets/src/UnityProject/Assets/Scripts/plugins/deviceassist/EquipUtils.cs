/*
 * Maps numeric sort-order codes to localized labels, supplies comparison methods for ordering
 * backpack items, and formats attribute tables into display lines. Item comparisons look up each
 * entry's EquipBase record and rank by quality, then other fields. Attribute names are ordered
 * against a short fixed priority list, with unlisted names after it, alphabetically. The two
 * formatting methods accept a Hashtable or an object converted through ConvertUtils, pass each
 * entry to FormatEffectStr_Line and keep only non-null lines. The three static dictionaries for
 * skill-field refinement data are only created empty here and are shared by every caller.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using entity;
using System;
using System.Runtime.CompilerServices;

public static partial class EquipUtils
{
    //属性预先设定参考显示顺序（比如：攻击在前，生命在后）
    private static readonly string[] s_attrib_orders = new string[] { "AttackMax", "HpMax", };
    #region 技能田 专用--------------
    /// <summary>
    /// Three nested levels of int keys lead to an EquipJinglianBase; these fields and the two below
    /// start empty when the type loads.
    /// </summary>
    private static Dictionary<int, Dictionary<int, Dictionary<int, EquipJinglianBase>>> _sort_id2jinglian_bases = new Dictionary<int, Dictionary<int, Dictionary<int, EquipJinglianBase>>>();
    private static Dictionary<int, Dictionary<int, int>> _sort_id2jinglian_max_lev = new Dictionary<int, Dictionary<int, int>>();
    private static Dictionary<int, int> _sort_id2jinglian_full_lev = new Dictionary<int, int>();
    #endregion

    #region 养成界面使用--------------
    //排序表
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
public static string GetEquipBarOrderByName(int orderby)
    {
        // Codes with no case below (0 or less, 17, 18, 29, 34–50, 69–80, above 96) fall through to
        // default and return this empty string.
        var type_name = "";

        switch (orderby)
        {
            case 1:
                type_name = Lang.GetString("S_order_1");
                break;

            case 2:
                type_name = Lang.GetString("S_order_2");
                break;

            case 3:
                type_name = Lang.GetString("S_order_3");
                break;

            case 4:
                type_name = Lang.GetString("S_order_4");
                break;

            case 5:
                type_name = Lang.GetString("S_order_5");
                break;

            case 6:
                type_name = Lang.GetString("S_order_6");
                break;

            case 7:
                type_name = Lang.GetString("S_order_7");
                break;

            case 8:
                type_name = Lang.GetString("S_order_8");
                break;

            case 9:
                type_name = Lang.GetString("S_order_9");
                break;

            case 10:
                type_name = Lang.GetString("S_order_10");
                break;

            case 11:
                type_name = Lang.GetString("S_order_11");
                break;

            case 12:
                type_name = Lang.GetString("S_order_12");
                break;

            case 13:
                type_name = Lang.GetString("S_order_13");
                break;

            case 14:
                type_name = Lang.GetString("S_order_14");
                break;

            case 15:
                type_name = Lang.GetString("S_order_15");
                break;

            case 16:
                type_name = Lang.GetString("S_order_16");
                break;

            case 19:
                type_name = Lang.GetString("S_order_19");
                break;

            case 20:
                type_name = Lang.GetString("S_order_20");
                break;

            case 21:
                type_name = Lang.GetString("S_order_21");
                break;

            case 22:
                type_name = Lang.GetString("S_order_22");
                break;

            // Codes 23, 25 and 27 share one label, and 24, 26 and 28 share the next case's label,
            // so this range collapses to two texts.
            case 23:
            case 25:
            case 27:
                type_name = Lang.GetString("S_order_23");
                break;

            case 24:
            case 26:
            case 28:
                type_name = Lang.GetString("S_order_24");
                break;

            case 30:
                type_name = Lang.GetString("S_order_30");
                break;

            case 31:
                type_name = Lang.GetString("S_order_31");
                break;

            case 32:
                type_name = Lang.GetString("S_order_32");
                break;

            case 33:
                type_name = Lang.GetString("S_order_33");
                break;

            // Codes 51–68 form three runs of six, and each picks pet bar id 1031 + (code − 51) %
            // 6; for example, 64 gives 13 % 6 = 1, so 1032. These labels come from PetEquipUtils
            // instead of Lang.
            case 51:
            case 57:
            case 63:
                type_name = PetEquipUtils.GetEquipBarName(1031);
                break;

            case 52:
            case 58:
            case 64:
                type_name = PetEquipUtils.GetEquipBarName(1032);
                break;

            case 53:
            case 59:
            case 65:
                type_name = PetEquipUtils.GetEquipBarName(1033);
                break;

            case 54:
            case 60:
            case 66:
                type_name = PetEquipUtils.GetEquipBarName(1034);
                break;

            case 55:
            case 61:
            case 67:
                type_name = PetEquipUtils.GetEquipBarName(1035);
                break;

            case 56:
            case 62:
            case 68:
                type_name = PetEquipUtils.GetEquipBarName(1036);
                break;

            // Codes 81–96 form four runs of four, and (code − 81) % 4 selects S_order_81 to
            // S_order_84; for example, 90 gives 9 % 4 = 1, so S_order_82.
            case 81:
            case 85:
            case 89:
            case 93:
                type_name = Lang.GetString("S_order_81");
                break;

            case 82:
            case 86:
            case 90:
            case 94:
                type_name = Lang.GetString("S_order_82");
                break;

            case 83:
            case 87:
            case 91:
            case 95:
                type_name = Lang.GetString("S_order_83");
                break;

            case 84:
            case 88:
            case 92:
            case 96:
                type_name = Lang.GetString("S_order_84");
                break;

            default:
                break;
        }

        return type_name;
    }

    /// <summary>
    /// 包裹和武将背包排序
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
public static int SortPackageList(ChItemPackage a, ChItemPackage b)
    {
        //数值越大越靠前
        int v;
        // Both items' equip_id values must be keys in DB.EquipBaseMap before either record is
        // compared.
        EquipBase A, B;
        A = DB.EquipBaseMap[a.equip_id];
        B = DB.EquipBaseMap[b.equip_id];

        // Higher quality sorts first: for A.quality 5 and B.quality 3 the result is −2, so a comes
        // before b.
        if (A.quality != B.quality)
        {
            v = B.quality - A.quality;
        }
        else if (A.id != B.id)
        {
            // Only records with different ids are ordered by rank_weight, largest first; the same
            // id compares equal.
            v = B.rank_weight - A.rank_weight;
        }
        else
        {
            v = 0;
        }

        return v;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
public static int SortBaowuPackageList(object a, object b)
    {
        //数值越大越靠前
        int v;
        EquipBase A = null, B = null;

        // When exactly one side is a PetBaowuItem, that side sorts after the other, so plain
        // package items come first regardless of quality.
        if (a is PetBaowuItem && !(b is PetBaowuItem))
        {
            v = 1;
        }
        else if (!(a is PetBaowuItem) && b is PetBaowuItem)
        {
            v = -1;
        }
        else
        {
            // Each argument must be a ChItemPackage or a PetBaowuItem; any other type leaves A or
            // B null when the quality comparison reads it.
            if (a is ChItemPackage)
            {
                A = DB.EquipBaseMap[(a as ChItemPackage).equip_id];
            }
            else if (a is PetBaowuItem)
            {
                A = DB.EquipBaseMap[(a as PetBaowuItem).equip_id];
            }

            if (b is ChItemPackage)
            {
                B = DB.EquipBaseMap[(b as ChItemPackage).equip_id];
            }
            else if (b is PetBaowuItem)
            {
                B = DB.EquipBaseMap[(b as PetBaowuItem).equip_id];
            }

            // Quality is compared largest first, as in SortPackageList.
            if (A.quality != B.quality)
            {
                v = B.quality - A.quality;
            }
            else if (A.equip_sort_id != B.equip_sort_id)
            {
                // Unlike quality and rank_weight, equip_sort_id is ascending, so the smaller sort
                // id comes first.
                v = A.equip_sort_id - B.equip_sort_id;
            }
            else if (A.id != B.id)
            {
                v = B.rank_weight - A.rank_weight;
            }
            else
            {
                v = 0;
            }
        }

        return v;
    }
    #endregion

    #region 装备详情数-属性值显示,属性排序显示
    //按装备属性顺序排序
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
public static int SortByAttrib(string a, string b)
    {
        int A, B;
        int v;

        // Array.IndexOf gives −1 for names missing from s_attrib_orders, and 999 then places them
        // after every listed name.
        A = Array.IndexOf(s_attrib_orders, a);
        B = Array.IndexOf(s_attrib_orders, b);
        if (A < 0)
        {
            A = 999;
        }
        if (B < 0)
        {
            B = 999;
        }
        // For example, "HpMax" against an unlisted name gives 1 − 999, so HpMax comes first; two
        // unlisted names both get 999 and fall through to string.Compare.
        if (A != B)
            v = A - B;
        else
            v = string.Compare(a, b);

        return v;
    }
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
public static int SortByAttrib(DictionaryEntry a, DictionaryEntry b)
    {
        // Sorts DictionaryEntry items by key text with the same rules, so every key must be
        // non-null.
        return SortByAttrib(a.Key.ToString(), b.Key.ToString());
    }

    /// <summary>
    /// 格式化属性显示
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="effect_values">属性列表</param>
    /// <param name="split_str">格式化分割字符</param>
    /// <param name="is_only_show_attack_min">是否只显示攻击力较低的值</param>
    /// <param name="is_sort">是否要排序</param>
    /// <param name="is_show_name">是否显示属性名</param>
    /// <returns></returns>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
public static List<string> FormatEffectStr<T>(T effect_values, string split_str = " ", bool is_only_show_attack_min = false, bool is_sort = false, bool is_show_name = true)
    {
        Hashtable htEffect;
        // Values whose runtime type name is not Hashtable are converted through
        // ConvertUtils.Object2Hashtable with a true flag; FormatEffectStrEx makes the same call
        // without that flag.
        if (effect_values.GetType().Name != typeof(Hashtable).Name)
            htEffect = ConvertUtils.Object2Hashtable(effect_values, true);
        else
            htEffect = effect_values as Hashtable;
        List<string> result = new List<string>();
        // Hashtable enumeration has no defined order, so without is_sort the lines come out in
        // whatever order the table yields.
        foreach (DictionaryEntry de in htEffect)
        {
            string key = Convert.ToString(de.Key);
            string value = Convert.ToString(de.Value);
            // The whole table goes along with each pair so the line formatter can read other
            // entries; the two trailing true flags are what separate this call from the Ex
            // variant's.
            string txt = FormatEffectStr_Line(key, value, htEffect, split_str, is_only_show_attack_min, is_show_name, true, true);
            // A null result means this entry produces no line and is skipped.
            if (txt != null)
            {
                result.Add(txt);
            }
        }

        // This sorts the finished strings, not the attribute keys, so SortByAttrib's priority list
        // plays no part here.
        if (is_sort)
            result.Sort();

        return result;
    }

    /// <summary>
    /// 格式装备属性显示带排序
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="effect_values"></param>
    /// <param name="split_str"></param>
    /// <param name="is_only_show_attack_min"></param>
    /// <param name="is_show_name"></param>
    /// <returns></returns>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
public static List<string> FormatEffectStrEx<T>(T effect_values, string split_str = " ", bool is_only_show_attack_min = false, bool is_show_name = true)
    {
        Hashtable htEffect;
        if (effect_values.GetType().Name != typeof(Hashtable).Name)
            htEffect = ConvertUtils.Object2Hashtable(effect_values);
        else
            htEffect = effect_values as Hashtable;
        List<string> result = new List<string>();
        //使用sort排序
        List<DictionaryEntry> htSort = HashtableUtils.SortedItems(htEffect);
        foreach (DictionaryEntry de in htSort)
        {
            string key = Convert.ToString(de.Key);
            string value = Convert.ToString(de.Value);
            // This call leaves the last two flags at their defaults and still passes the unsorted
            // htEffect as the table to look values up in.
            string txt = FormatEffectStr_Line(key, value, htEffect, split_str, is_only_show_attack_min, is_show_name);
            if (txt != null)
            {
                result.Add(txt);
            }
        }

        return result;
    }
    #endregion
}
