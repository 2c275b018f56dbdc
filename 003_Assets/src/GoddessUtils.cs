/*
 * Builds display text and values for goddesses and their temples, and fills goddess head icons in
 * the UI. Effect tables come from DB rows and player info objects, either as Hashtables or as
 * Effects/EffectsPercent objects. They are converted with ConvertUtils, summed field by field with
 * EntityUtils.EntityObjSum, and then formatted with localized attribute names and colour tags.
 * GetTempleAddString joins three sources into one "|"-separated line: each goddess's effects from
 * GetAllTemplateEffect, the temple level row from getTempLevelEffect, and the hidden-seat
 * percentages from GetTempleAddHash. Role, pet and function-open data are read from the shared
 * PluginMM state, and static tables from DB.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using entity;
using ProtoBuf;

public static class GoddessUtils {

	#region PercentEntity
	/// <summary>
	/// Holds fractional bonuses, where 0.1 means 10%. ConvertUtils.SetProperty fills the fields
	/// from effect tables, EntityObjSum adds them together, and Object2Hashtable turns the object
	/// back into a table for GetPercentAddString.
	/// </summary>
	public class EffectsPercent
    {
        public float max_attack = 0;//最大物理攻击和魔法攻击

        public float min_attack = 0;//最小物理攻击和魔法攻击

        public float max_hp = 0;//最大体力

        public float addi_harm = 0;//附加伤害

        public float reduce_harm = 0;//减免伤害

        public float critical_hit = 0;//暴击


        public float luck = 0;//幸运

        public float dodge = 0;//闪避

        public float parry = 0;//格挡

        public float kill_force = 0;//杀气


        public float defence_magic = 0;//魔法防御

        public float defence_phy = 0;//物理防御

        public float douzhi = 0;//斗志
    }
    #endregion

    #region Percent
	/// <summary>
	/// Puts pre in front of each formatted line and places separator only between lines, never
	/// after the last. For example, lines ["A","B"] with pre "X" and separator "|" give "XA|XB". A
	/// null table or an empty result gives an empty string.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetPercentAddString<T>(T effecttable, string pre, string separator)
    {
        if (effecttable == null)
            return string.Empty;
        var lst = FormatPercentEffectStr(effecttable);
        var sb = new System.Text.StringBuilder();
        for (var i = 0; i < lst.Count; i++)
        {
            sb.Append(pre);
            sb.Append(lst[i]);
            if (i + 1 < lst.Count)
                sb.Append(separator);
        }
        return sb.ToString();
    }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static List<string> FormatPercentEffectStr<T>(T effect_values)
    {
        // The check compares type names only, so any input other than a Hashtable is first turned
        // into a Hashtable of its members.
        Hashtable ht;
        if (effect_values.GetType().Name != typeof(Hashtable).Name)
            ht = ConvertUtils.Object2Hashtable(effect_values);
        else
            ht = effect_values as Hashtable;

        var ret = new List<string>();
        // Entries come in the order SortedItems returns them. Entries for which the line formatter
        // returns null are dropped, not added as blank lines.
        foreach (DictionaryEntry item in HashtableUtils.SortedItems(ht))
        {
            var key = System.Convert.ToString(item.Key);
            var value = System.Convert.ToString(item.Value);
            var line = FormatPercentEffectStr_Line(key, value, ht);
            if (line != null)
            {
                ret.Add(line);
            }
        }
        return ret;
    }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string FormatPercentEffectStr_Line(string effect_type, string effect_value, Hashtable ht_effect_values)
    {
        // Returns null, so the entry is skipped, when the value is null, when the key starts with
        // the god property prefix, or when no localized name exists.
        if (effect_value == null)
            return null;
        if (effect_type.IndexOf(GoddessProp.GOD_PROPERTY_PREFIX) == 0)
            return null;
        var format = effect_type;
        // The value is a fraction: it is scaled to a percent and rounded to three decimals. For
        // example, "0.12345" becomes 123.45 * 1000 = 12345 after rounding, then 12.345, shown as
        // "12.345%".
        var percent = System.Math.Round(System.Convert.ToDouble(effect_value) * 100 * 1000) / 1000;
        var percentstr = percent.ToString() + "%";
        var key = Attr.BASE_ATTR_SKEY + format;
        if (!Lang.Contains(key))
            return null;
        var buffer = Lang.GetString(key);
        // The localized attribute name comes first, followed by the percent in red.
        buffer = string.Format("{0}<color=#ff0000>{1}</color>", buffer, percentstr);
        return buffer;
    }
    #endregion

	/// <summary>
	/// Maps a place id to its badge sprite path. Any place not listed here, NullPlace included,
	/// gives an empty string.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetGodPlaceString(int place)
    {

        var placestr = string.Empty;
        if (place == GoddessPlace.InPlace)
        {
            placestr = "mianban/img_tianshendao/rentiyin";
        }
        else if (place == GoddessPlace.RolePlace)
        {
            placestr = "mianban/img_tianshendao/tianshenzuo";
        }
        else if (place == GoddessPlace.FightPlace)
        {
            placestr = "mianban/img_tianshendao/chuzhan";
        }
        else if (place == GoddessPlace.OutPlace)
        {
            placestr = "mianban/img_tianshendao/tiaoyue";
        }
        return placestr;
    }
	/// <summary>
	/// Seats beyond the base goddess count are shown as a suffix: a base count of 3 with seat_num 5
	/// gives title + "+2".
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetTempName(ChTempInfo tempinfo)
    {
        string result;
        if (tempinfo.seat_num > tempinfo.baseinfo.goddess_num)
        {
            result = tempinfo.baseinfo.title + "+" + (tempinfo.seat_num - tempinfo.baseinfo.goddess_num);
        }
        else
        {
            result = tempinfo.baseinfo.title;
        }
        return result;
    }
	/// <summary>
	/// opennum is 1 plus the triangular number of the bought seats, 1 + 1 + 2 + … + buynum. For
	/// example, buynum 3 gives 7, so the result is exp * 7. When buynum is 0 or less the loop is
	/// skipped and exp is returned unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetTempEatExp(ChTempInfo tempinfo)
    {
        var opennum = 1;
        var buynum = tempinfo.seat_num - tempinfo.baseinfo.goddess_num;
        for (var i = 1; i <= buynum; i++)
        {
            opennum += i;
        }
        return tempinfo.baseinfo.exp * opennum;
    }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetGodHead(GameObject item, ChGoddessInfo godinfo)
    {
        SetGodHead(item, godinfo.goddess_id, godinfo.placeid, godinfo.baseinfo.quality, godinfo.level);
    }
	/// <summary>
	/// Fills the head template found by child names: "Container_icon" for the icon, "Text" for the
	/// level, "Container_bol" for the quality border, "Image" for the place badge and "Bol" for an
	/// extra overlay.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetGodHead(GameObject item, int goddess_id, int placeid, int quality, int level)
    {
        mygui_ext.SetRawImage(mygui_ext.FindChild(item, "Container_icon"), string.Concat("Icon/temp/", goddess_id));
        var levelText = mygui_ext.FindChild(item, "Text");
        // A level of 0 or less shows no text, so unlevelled goddesses carry no "+0".
        if (level <= 0)
        {
            mygui_ext.SetText(levelText, "");
        }
        else
        {
            mygui_ext.SetText(levelText, "+" + level);
        }
        SetGodIconLevel(item, goddess_id, level);
        PetUIExt.SetPetBorderByQuality(mygui_ext.FindChild(item, "Container_bol").GetComponent<Image>(), quality);
        var iconlevel = placeid;
        var placeImage = mygui_ext.FindChild(item, "Image");
        // The place badge is shown only when the goddess has a place. Its sprite comes from
        // GetGodPlaceString, and NullPlace hides the badge instead.
        if (iconlevel != GoddessPlace.NullPlace)
        {
            placeImage.SetActive(true);
            mygui_ext.SetSprite(placeImage, GetGodPlaceString(iconlevel));
        }
        else
        {
            placeImage.SetActive(false);
        }
        // The "Bol" child is always hidden here, whatever the goddess data is.
        mygui_ext.FindChild(item, "Bol").SetActive(false);
        
    }
	/// <summary>
	/// Sets the icon from "Icon/temp/" plus the goddess id, and sets the "+level" text, using the
	/// same rule as SetGodHead.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetGodIconLevel(GameObject item, int goddess_id, int level)
    {
        mygui_ext.SetRawImage(mygui_ext.FindChild(item, "Container_icon"), string.Concat("Icon/temp/", goddess_id));
        if (level <= 0)
        {
            mygui_ext.SetText(mygui_ext.FindChild(item, "Text"), "");
        }
        else
        {
            mygui_ext.SetText(mygui_ext.FindChild(item, "Text"), "+" + level);
        }
    }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetTaoHaoAddString(int godid, int level)
    {
        var hth = GetTaoHaoAdd(godid, level);
        return qishiUtils.GetEffectString(hth, "|");
    }
	/// <summary>
	/// Sums the attribute tables of the first level makeup rows. For example, level 2 with row0
	/// {atk:10} and row1 {atk:5, hp:3} gives {atk:15, hp:3}. The goddess's makeup list must hold at
	/// least level rows.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Hashtable GetTaoHaoAdd(int godid, int level)
    {
        var goddess = DB.GoddessMakeupDict[godid];
        var ret = new Hashtable();
        var is30hero = false;
        // Level 0 is treated as one row with every value forced to 0, so row0's keys still show up
        // with zero values.
        if (level == 0)
        {
            is30hero = true;
            level = 1;
        }
        for (var i = 0; i < level; i++)
        {
            foreach (DictionaryEntry d in goddess[i].attribute)
            {
                var k = d.Key;
                var v = System.Convert.ToInt32(d.Value);
                if (ret.ContainsKey(k))
                {
                    if (!is30hero)
                    {
                        var sum = System.Convert.ToInt32(ret[k]);
                        ret[k] = sum + v;
                    }
                    else
                    {
                        ret[k] = 0;
                    }
                }
                else
                {
                    if (!is30hero)
                        ret.Add(k, v);
                    else
                        ret.Add(k, 0);
                }
            }
        }
        return ret;
    }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetGodEffectString(int godid, int level)
    {
        var baseinfo = DB.GoddessBaseMap[godid];
        return GetGodEffectString(baseinfo, level);
    }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetGodEffectString(GoddessBase baseinfo, int level)
    {
        var hteect = GetGoddessEffect(baseinfo, level);
        return qishiUtils.GetEffectString(hteect, "|");
    }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Hashtable GetGoddessEffect(GoddessBase baseinfo, int level)
    {
        var effect = GetGoddessAddEffect(baseinfo, level);
        return ConvertUtils.Object2Hashtable(effect);
    }
	/// <summary>
	/// Starts from base_effect_values and adds the jj values, which SetProperty applies together
	/// with the level. The jj part is added only when the level is at least 1, so level 0 gives the
	/// base effects alone.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Effects GetGoddessAddEffect(GoddessBase baseinfo, int level)
    {
        var effectadd = new Effects();
        if (level >= 1)
        {
            ConvertUtils.SetProperty(effectadd, baseinfo.jj_effect_values, level);
        }
        var effectbase = new Effects();
        ConvertUtils.SetProperty(effectbase, baseinfo.base_effect_values);
        EntityUtils.EntityObjSum<Effects>(ref effectbase, effectadd);


        return effectbase;
    }
	/// <summary>
	/// Adds the fight capacity of the level's effects, computed for the current role's profession,
	/// to a bonus that depends on quality.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int getGoddessPower(GoddessBase baseinfo, int level)
    {
        var add_attr = GetGoddessAddEffect(baseinfo, level);
        var power = EntityUtils.CalcFightCapacity(PluginMM.role.model.role.prof, add_attr);
        var specify_weight = new int[]
        {
            0, 0, 0, 1, 2, 3
        };
        // quality must be between 0 and 5, because it indexes the weight array. Qualities 0 to 2
        // add nothing. For example, quality 4 at level 2 has weight 2, giving 1000*2 + 500*2*2 =
        // 4000 extra power.
        var weight = specify_weight[baseinfo.quality];
        var specify_power = 1000 * weight + 500 * weight * level;
        return specify_power + power;
    }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static GoddessTempleUpgrade getTempLevelEffect(ChTempInfo tempinfo, int Level)
    {
        // List.Find returns null when no row matches both the temple id and the level.
        var tmp = DB.GoddessTempleUpgradeList.Find(x => x.temple_id == tempinfo.baseinfo.id && x.level == Level);
        return tmp;
    }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetTempleAddString(ChTempInfo tempinfo, List<ChGoddessInfo> godlist, int Level)
    {
        // Sums every goddess's full effects. A goddess with is_hidehole is added through a 0.5
        // zoom, so she counts at half her value.
        var gods_total_effect = new Effects();
        Hashtable gods_total_addition = null;
        for (var i = 0; i < godlist.Count; i++)
        {
            var each_effect = new Effects();
            var g = godlist[i];
            if (g.is_hidehole)
                ConvertUtils.SetProperty(each_effect, GetAllTemplateEffect(godlist[i], 0.5f));
            else
                ConvertUtils.SetProperty(each_effect, GetAllTemplateEffect(godlist[i], 0));
            EntityUtils.EntityObjSum(ref gods_total_effect, each_effect);
            // This stays null when godlist is empty, and then only the lines from the temple level
            // are written.
            gods_total_addition = ConvertUtils.Object2Hashtable(gods_total_effect);
        }
        // Level rows are looked up only when Level is above 0. Their total_effects is read
        // directly, so a matching row must exist.
        var level_effect_values = Level > 0 ? getTempLevelEffect(tempinfo, Level).total_effects : null;
        // The number of opened hidden seats is seat_num minus the base goddess count, as in
        // GetTempName.
        var openhideaddeffect = GetTempleAddHash(tempinfo, tempinfo.seat_num - tempinfo.baseinfo.goddess_num);
        var sb = new StringBuilder();
        var first = true;
        if (gods_total_addition != null)
        {
            foreach (DictionaryEntry item in gods_total_addition)
            {
                var effect_type = Convert.ToString(item.Key);
                var effect_value = Convert.ToInt32(item.Value);
                var value_level = "";
                // Keys that start with the god property prefix never get a line of their own. They
                // are only read as the second part of the combined percent line.
                if (effect_type.IndexOf(GoddessProp.GOD_PROPERTY_PREFIX) == 0)
                {
                    continue;
                }
                // A key with the open-hide prefix that names a percent shows two totals together,
                // the open-hide one and the property one, each with its level bonus. A purple
                // bracket follows only when the hidden-seat fractions add something. For example,
                // totals 10 and 20, level bonuses 2 and 3, and fractions 0.5 and 0.5 give
                // "12%+23%[+5%+10%]".
                if (effect_type.IndexOf(GoddessProp.GODTEMP_OPENHIDE_PRE_ATTRKEY) == 0 && effect_type.IndexOf(GoddessProp.PERCENT_Name) != -1)
                {

                    var seat_Percent = Convert.ToInt32(gods_total_addition[GoddessProp.GODTEMP_OPENHIDE_PRE_ATTRKEY]);
                    var attr_seat_Percent = Convert.ToInt32(gods_total_addition[GoddessProp.GOD_PROPERTY_PREFIX]);

                    var add_seat = Convert.ToInt32(HashtableUtils.GetFloat(openhideaddeffect, GoddessProp.GODTEMP_OPENHIDE_PRE_ATTRKEY) * seat_Percent);
                    var add_attr = Convert.ToInt32(HashtableUtils.GetFloat(openhideaddeffect, GoddessProp.GOD_PROPERTY_PREFIX) * attr_seat_Percent);

                    var level_add_seat = 0;
                    var level_add_attr = 0;
                    if (level_effect_values != null)
                    {
                        level_add_seat = Convert.ToInt32(HashtableUtils.GetFloat(level_effect_values, GoddessProp.GODTEMP_OPENHIDE_PRE_ATTRKEY));
                        level_add_attr = Convert.ToInt32(HashtableUtils.GetFloat(level_effect_values, GoddessProp.GOD_PROPERTY_PREFIX));
                    }
                    if (add_seat == 0 && add_attr == 0)
                    {
                        value_level = string.Format("<color=#8B8B8B>{0}%+{1}%</color>", seat_Percent + level_add_seat, attr_seat_Percent + level_add_attr);
                    }
                    else
                    {
                        value_level = string.Format("<color=#8B8B8B>{0}%+{1}%</color>[<color=#9c18c3>+{2}%+{3}%</color>]", seat_Percent + level_add_seat, attr_seat_Percent + level_add_attr, add_seat, add_attr);
                    }

                }
                else
                {
                    // Every other key shows its total plus its level bonus. The purple extra is
                    // the hidden-seat fraction times the total, converted with Convert.ToInt32,
                    // which rounds. For example, total 100, level bonus 20 and fraction 0.15 give
                    // "120[+15]".
                    var level_add = 0;
                    if (level_effect_values != null)
                    {
                        level_add = Convert.ToInt32(HashtableUtils.GetFloat(level_effect_values, effect_type));
                    }
                    var formattype_add = Convert.ToInt32(HashtableUtils.GetFloat(openhideaddeffect, effect_type) * effect_value);

                    
                    if (formattype_add == 0)
                    {
                        value_level = string.Format("<color=#8B8B8B>{0}</color>", effect_value + level_add);
                    }
                    else
                    {
                        value_level = string.Format("<color=#8B8B8B>{0}</color>[<color=#9c18c3>+{1}</color>]", effect_value + level_add, formattype_add);
                    }

                }
                if (!first)
                    sb.Append("|");
                first = false;
                // Each entry reads as a localized effect name, a colon, then the coloured value.
                var value = Lang.GetString(GoddessProp.GODEFFECT_PRE_STR + effect_type) + ":" + value_level;
                sb.Append(value);
            }
        }

        // Level effects whose key already appears in the goddess totals were added into those
        // lines above. Here only the remaining keys are appended, as plain "name:value".
        if (level_effect_values != null)
        {
            first = true;
            foreach (DictionaryEntry item in level_effect_values)
            {
                var keyname = System.Convert.ToString(item.Key);
                var value = System.Convert.ToInt32(item.Value);
                if (!(gods_total_addition != null && gods_total_addition.ContainsKey(keyname))) //一样的属性
                {
                    var description = Lang.GetString(GoddessProp.GODEFFECT_PRE_STR + keyname) + ":" + value;
                    if (!first)
                        sb.Append("|");
                    else
                    {
                        // The first appended level entry still needs a "|" when the goddess lines
                        // already filled the builder.
                        if (sb.Length > 0)
                            sb.Append("|");
                    }
                    first = false;
                    sb.Append(description);
                }
            }
        }
        return sb.ToString();
    }
	/// <summary>
	/// By default, every hidden seat opened so far counts, with seat_num minus the base goddess
	/// count.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetTempleAddEffectString(ChTempInfo tempinfo)
    {
        return GetTempleAddEffectString(tempinfo, tempinfo.seat_num - tempinfo.baseinfo.goddess_num);
    }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetTempleAddEffectString(ChTempInfo tempinfo, int openhide)
    {
        var allprop = GetTempleAddHash(tempinfo, openhide);
        // Each percent line is prefixed with the localized temple total label and joined with "|".
        return GetPercentAddString(allprop, Lang.GetString("GODDESS_TOTAL_TEMPLE_ADDITION"), "|");
    }
	/// <summary>
	/// Starts from the temple's extra_effects and adds only the first openhide entries of
	/// extra_effects_hides. For example, openhide 2 with three hidden entries adds entries 0 and 1.
	/// An openhide of 0 or less keeps the base alone. The values are fractions.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Hashtable GetTempleAddHash(ChTempInfo tempinfo, int openhide)
    {
        EffectsPercent additioneffect = new EffectsPercent();
        ConvertUtils.SetProperty(additioneffect, tempinfo.baseinfo.extra_effects);
        var extra_effects = tempinfo.baseinfo.extra_effects_hides;
        for (var i = 0; i < extra_effects.Count; i++)
        {
            if (i >= openhide)
                break;
            Hashtable effect_values = extra_effects[i] as  Hashtable;
            var eff = new EffectsPercent();
            ConvertUtils.SetProperty(eff, effect_values);
            EntityUtils.EntityObjSum(ref additioneffect, eff);
        }
        var ht = ConvertUtils.Object2Hashtable(additioneffect);

        return ht;
    }
	/// <summary>
	/// Returns the equipment count stored under the key tolevel in jj_equip_nums, or 0 when that
	/// level has no entry.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetUpdateNeedItemNum(GoddessBase baseinfo, int tolevel)
    {
        var g_needitemnum = 0;
        foreach (DictionaryEntry pair in baseinfo.jj_equip_nums)
        {
            var id = System.Convert.ToInt32(pair.Key);
            var num = System.Convert.ToInt32(pair.Value);
            if (tolevel == id)
            {
                g_needitemnum = num;
                break;
            }
        }
        return g_needitemnum;
    }
	/// <summary>
	/// Returns the count stored under the key tolevel in jj_chip_nums, or 0 when that level has no
	/// entry.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetUpdateNeedGodNum(GoddessBase baseinfo, int tolevel)
    {
        var g_needgodnum = 0;
        foreach (DictionaryEntry pair in baseinfo.jj_chip_nums)
        {
            var id = System.Convert.ToInt32(pair.Key);
            var num = System.Convert.ToInt32(pair.Value);
            if (tolevel == id)
            {
                g_needgodnum = num;
                break;
            }
        }
        return g_needgodnum;
    }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetGoddessName(ChGoddessInfo info)
    {
        return GetGoddessName(info.baseinfo);
    }
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetGoddessName(GoddessBase info)
    {
        return HtmlUtils.SetColor(info.goddess_nick, PetUtils.GetTStyleIdByQuality(info.quality));
    }
	/// <summary>
	/// Maps a place to the function id whose open level gates it. Places not listed here, RolePlace
	/// among them, give 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetTemplateOpenID(int GoddessPlaceid)
    {
        int id;
        if (GoddessPlaceid == GoddessPlace.FightPlace)
        {
            id = 101;
        }
        else if (GoddessPlaceid == GoddessPlace.InPlace)
        {
            id = 102;
        }
        else if (GoddessPlaceid == GoddessPlace.OutPlace)
        {
            id = 103;
        }
        else
        {
            id = 0;
        }
        return id;
    }
	/// <summary>
	/// RolePlace is always open. Any other place needs at least placeid - 1 pets from
	/// GetHetiAndFightCPet, and a role level at least equal to the open level of that place's
	/// function. For example, a place id of 3 needs two such pets.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsGoddessPlaceOpen(int godplaceid)
    {
        var isopen = false;
        var petlist = PluginMM.pet.model.GetHetiAndFightCPet(PluginMM.role.model.role.gcid);
        var openplacenum = petlist.Count;
        if (godplaceid == GoddessPlace.RolePlace)
        {
            isopen = true;
        }
        else
        {
            var functionid = GetTemplateOpenID(godplaceid);
            if (openplacenum >= godplaceid - 1)
            {
                var openlevel = PluginMM.func_open.GetLevelLimit(functionid);
                var level = PluginMM.role.model.role.level;
                if (level >= openlevel)
                {
                    isopen = true;
                }
            }
        }
        return isopen;
    }
	/// <summary>
	/// Gives the localized attribute name for the effect, or an empty string when no entry exists.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetShengQiEffectname(string effectname)
    {
        var key = Attr.BASE_ATTR_SKEY + effectname;
        string result;
        if (Lang.Contains(key))
        {
            result = Lang.GetString(key);
        }
        else
        {
            result = "";
        }
        return result;
    }
	/// <summary>
	/// Starts from the goddess's base and level effects. When horse_level is positive, it adds the
	/// upgrade row at index horse_level from that goddess's horse upgrade list.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Hashtable GetAllTemplateEffect(ChGoddessInfo info, float zoom = 0)
    {
        var heroeffect = GetGoddessAddEffect(info.baseinfo, info.level);
        if (info.horse_level > 0)
        {
            Dictionary<int, List<GoddessHorseUpgrade>> dic_upgrade = PluginMM.goddess.model.GetHorseUpdateDic();
            List<GoddessHorseUpgrade> upgradeList = null;
            // A goddess with no horse upgrade list only logs an error, and her effects go on
            // without a horse bonus.
            if (!dic_upgrade.TryGetValue(info.goddess_id, out upgradeList))
            {
                Log.LogError("神将表头 不存在 属性数据 {0}", info.goddess_id);
            }
            else
            {
                var effect = upgradeList[info.horse_level];
                var new_prop = new Effects();
                ConvertUtils.SetProperty(new_prop, effect.add_attr);
                EntityUtils.EntityObjSum<Effects>(ref heroeffect, new_prop);
            }
        }
        var htheroeffect = ConvertUtils.Object2Hashtable(heroeffect);
        // A positive zoom scales every value through SetPropertyFloat into a new Effects. The
        // default of 0 returns the values unscaled.
        if (zoom > 0)
        {
            var total = new Effects();
            ConvertUtils.SetPropertyFloat(total, htheroeffect, zoom);
            return ConvertUtils.Object2Hashtable(total);
        }
		return htheroeffect;

	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool isYueqiGoddess(int godid)
	{
		// True only for goddess id 116.
		return godid == 116;
	}
}
