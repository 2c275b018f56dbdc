/*
 * Builds display text for equipment effect values and supplies ordering rules for equipment lists.
 * FormatEffectStr_Line turns one effect entry into a localized line, or null when it should not be
 * shown. FormatEffectStr_Color joins those lines for a whole effect table and highlights entries
 * that differ from an older table. SortZhuangbeiPackageList compares package or pet items through
 * their EquipBase records, and GetEquipOrderBy maps an equipment category to a fixed slot order.
 */
using System.Collections;
using System.Text;
using entity;

using System;
using System.Runtime.CompilerServices;

public static partial class EquipUtils
{
    /// <summary>
    /// Returns one effect line, or null when the value is null, the type is skipped, or Lang has no
    /// name for it. ht_effect_values is read only for the combined-value branch, where the value is
    /// taken from two sibling keys.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string FormatEffectStr_Line(string effect_type, string effect_value, Hashtable ht_effect_values, string split_str = "", bool is_only_show_attack_min = false, bool is_show_name = true, bool is_has_jiahao = true, bool has_value_str = true)
    {
        if (effect_value == null)
        {
            return null;
        }

        string str;
        string effectValue;
        if (IsPercEffectType(effect_type))
        {
            // A percentage type that already starts with the looked-up prefix is kept as it is;
            // any other percentage type is converted with PercEffectTypeToEffectType before the
            // name lookup.
            str = effect_type.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(219622)) ? effect_type : PercEffectTypeToEffectType(effect_type);

            double value;
            if (str != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454))
            {
                // Scales a fraction to a percent and rounds it to three decimals: "0.12345"
                // becomes 12345 / 1000 = 12.345.
                value = System.Math.Round(System.Convert.ToDouble(effect_value) * 100d * 1000d) / 1000d;
            }
            else
            {
                // This one type holds hundredths: 1250 becomes 12.5.
                value = System.Math.Round(System.Convert.ToDouble(effect_value)) / 100d;
            }

            effectValue = value.ToString() + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(219636);
        }
        else
        {
            // Types that start with this key return null, so that entry is skipped.
            if (effect_type.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22496)) == 0)
            {
                return null;
            }

            str = effect_type;
            // The raw value is used unless the type starts with the first key and also contains
            // the second marker.
            if (effect_type.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22520)) != 0 || effect_type.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(42458)) == -1)
            {
                effectValue = effect_value;
            }
            else if (!is_only_show_attack_min)
            {
                // Joins the two sibling values from ht_effect_values with a separator.
                // string.Concat writes a missing entry as empty.
                effectValue = string.Concat(ht_effect_values[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22520)], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(219642), ht_effect_values[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22496)]);
            }
            else
            {
                // On this branch, ht_effect_values must hold the key, or ToString fails.
                effectValue = ht_effect_values[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22520)].ToString();
            }
        }

        // The name key is built from the resolved type, so a converted percentage type uses the
        // name of its target type.
        string nameKey = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(216370) + str;
        if (!Lang.Contains(nameKey))
        {
            return null;
        }

        string effectName = Lang.GetString(nameKey);
        string jiahao = is_has_jiahao ? JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(219648) : "";

        // With has_value_str false, only the name (or an empty string) is formatted, and the sign,
        // separator and value are dropped.
        if (!has_value_str)
        {
            return string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2678), is_show_name ? effectName : "");
        }

        return string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(219654), is_show_name ? effectName : "", split_str, jiahao, effectValue);
    }

    /// <summary>
    /// Returns "" for an empty table. Otherwise each line ends with "&lt;br&gt;", the last line
    /// included.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string FormatEffectStr_Color(Hashtable ht, Hashtable ht_old, string split_str, string color_str, bool is_show_name = true, bool is_has_jiahao = true)
    {
        if (HashtableUtils.IsEmpty(ht))
        {
            return "";
        }

        StringBuilder sb = new StringBuilder();
        // Entries are taken in the order set by SortByAttrib, not in the table's own order.
        foreach (DictionaryEntry attr_item in HashtableUtils.SortedItems(ht, new Comparison<DictionaryEntry>(SortByAttrib)))
        {
            string str = System.Convert.ToString(attr_item.Key);
            string attr_value = System.Convert.ToString(attr_item.Value);
            // The whole table is passed so that combined values can read their sibling entries.
            // Null lines are left out.
            string format_str = FormatEffectStr_Line(str, attr_value, ht, split_str, false, is_show_name, is_has_jiahao, true);
            if (format_str == null)
            {
                continue;
            }

            bool add_color_line;
            // With no old table nothing is highlighted, and a key missing from the old table is
            // always highlighted.
            if (ht_old == null)
            {
                add_color_line = false;
            }
            else if (!ht_old.Contains(attr_item.Key))
            {
                add_color_line = true;
            }
            else
            {
                string old_value = System.Convert.ToString(ht_old[attr_item.Key]);
                // The old line is formatted against ht_old, and the two formatted strings are
                // compared. So raw values that round to the same text are not highlighted, while
                // an old line that formats to null counts as a change.
                string old_format_str = FormatEffectStr_Line(str, old_value, ht_old, split_str, false, is_show_name, is_has_jiahao, true);
                add_color_line = old_format_str != format_str;
            }

            if (add_color_line)
            {
                sb.AppendFormat("<font color = '{0}'>{1}</font>", color_str, format_str);
                sb.Append("<br>");
            }
            else
            {
                sb.Append(format_str);
                sb.Append("<br>");
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// Comparison for sorting: higher quality comes first, then items for the current role's prof,
    /// then ascending equip_sort_id, then higher rank_weight.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int SortZhuangbeiPackageList(object a, object b)
    {
        // Both arguments must be a ChItemPackage or a PetBaowuItem whose equip_id is in
        // DB.EquipBaseMap, otherwise the field reads below fail.
        EquipBase aTempEquip = null;
        if (a is ChItemPackage)
        {
            aTempEquip = DB.EquipBaseMap[(a as ChItemPackage).equip_id];
        }
        else if (a is PetBaowuItem)
        {
            aTempEquip = DB.EquipBaseMap[(a as PetBaowuItem).equip_id];
        }

        EquipBase bTempEquip = null;
        if (b is ChItemPackage)
        {
            bTempEquip = DB.EquipBaseMap[(b as ChItemPackage).equip_id];
        }
        else if (b is PetBaowuItem)
        {
            bTempEquip = DB.EquipBaseMap[(b as PetBaowuItem).equip_id];
        }

        if (aTempEquip.quality != bTempEquip.quality)
        {
            // Descending order: quality 5 against 3 gives 3 - 5 = -2, so a sorts first.
            return bTempEquip.quality - aTempEquip.quality;
        }

        if (aTempEquip.prof != bTempEquip.prof)
        {
            // When neither prof matches the role, this step decides nothing and the next key is
            // used.
            if (aTempEquip.prof == PluginMM.role.model.role.prof)
            {
                return -1;
            }

            if (bTempEquip.prof == PluginMM.role.model.role.prof)
            {
                return 1;
            }
        }

        if (aTempEquip.equip_sort_id != bTempEquip.equip_sort_id)
        {
            return aTempEquip.equip_sort_id - bTempEquip.equip_sort_id;
        }

        if (aTempEquip.id != bTempEquip.id)
        {
            // Different ids with equal rank_weight return 0, so this comparison treats those items
            // as equal.
            return bTempEquip.rank_weight - aTempEquip.rank_weight;
        }

        return 0;
    }

    /// <summary>
    /// Maps equip_sort_id to a display order. Unlisted categories, 1019 among them, get 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetEquipOrderBy(EquipBase equipBase, int petequip_bar_id = -1)
    {
        int cateId = equipBase.equip_sort_id;
        int sort = 0;
        switch (cateId)
        {
            case 1001:
                sort = 1;
                break;
            case 1002:
                sort = 2;
                break;
            case 1003:
                sort = 3;
                break;
            case 1004:
                sort = 4;
                break;
            case 1005:
                sort = 5;
                break;
            case 1006:
                sort = 6;
                break;
            case 1007:
                sort = 7;
                break;
            case 1008:
                sort = 8;
                break;
            case 1009:
                sort = 9;
                break;
            case 1010:
                sort = 10;
                break;
            // 1013 maps to 11 and 1011 maps to 12, so 1013 comes before 1011, while 1012 goes to
            // 30, after most categories.
            case 1011:
                sort = 12;
                break;
            case 1012:
                sort = 30;
                break;
            case 1013:
                sort = 11;
                break;
            case 1014:
                sort = 13;
                break;
            case 1015:
                sort = 14;
                break;
            case 1016:
                sort = 15;
                break;
            case 1017:
                sort = 16;
                break;
            case 1018:
                sort = 17;
                break;
            case 1020:
                sort = 19;
                break;
            case 1021:
                sort = 20;
                break;
            case 1022:
                sort = 21;
                break;
            case 1023:
                sort = 22;
                break;
            case 1041:
                sort = 31;
                break;
            case 1042:
                sort = 32;
                break;
            case 1043:
                sort = 33;
                break;
            // For 1050 and 1051 the order depends on the bar. Bars 0, 1 and 2 give 23/24, 25/26
            // and 27/28, so the two categories alternate bar by bar. -2 is treated like bar 2, and
            // any other value, including the default -1, gives 0. For example, 1051 on bar 1 gives
            // 26.
            case 1050:
                if (petequip_bar_id == -2)
                {
                    sort = 27;
                }
                else if (petequip_bar_id == 0)
                {
                    sort = 23;
                }
                else if (petequip_bar_id == 1)
                {
                    sort = 25;
                }
                else if (petequip_bar_id == 2)
                {
                    sort = 27;
                }
                else
                {
                    sort = 0;
                }
                break;
            case 1051:
                if (petequip_bar_id == -2)
                {
                    sort = 28;
                }
                else if (petequip_bar_id == 0)
                {
                    sort = 24;
                }
                else if (petequip_bar_id == 1)
                {
                    sort = 26;
                }
                else if (petequip_bar_id == 2)
                {
                    sort = 28;
                }
                else
                {
                    sort = 0;
                }
                break;
            default:
                sort = 0;
                break;
        }

        return sort;
    }
}
