/*
 * Static helpers for wing screens that read upgrade and figure tables and return plain values,
 * strings or UI changes, keeping no state of their own. Experience and attribute helpers turn an
 * upgrade row plus a level into totals. The string helpers build labels through GetAttribname and
 * Lang templates, and GetAttribAddString chains them into one block. getMyfigure merges the role's
 * figures with those of an optional fusion item and hands the result to selctfigure, which chooses
 * the figure to show.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class WingUtils
{
    /// <summary>
    /// Joins the names of the given figure ids with space between them and none after the last; an
    /// empty list gives "". Each element must be a boxed int. Example: ids [3, 5] with ", " give
    /// name of 3, then ", ", then name of 5.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetFigureString(ArrayList figurevalue, string space)
    {
        string text = "";
        for (int i = 0; i < figurevalue.Count; i++)
        {
            int num = (int)figurevalue[i];
            text += DB.WingFigureMap[num].name;
            if (i < figurevalue.Count - 1)
            {
                text += space;
            }
        }
        return text;
    }

    /// <summary>
    /// Each entry of upgrade_exp_add_ex is [upper level, exp per level], and the bands must be in
    /// ascending order. Each band adds its rate times the levels it covers up to level. Example:
    /// bands [[10,100],[20,200]] and level 15 give 100*(10-0) + 200*(15-10) = 2000. Levels past the
    /// last band add nothing, and level 0 gives 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int getneedExp(int level, entity.ChWingUpgradeBase updateinfo)
    {
        int levelsum = 0;
        int num = 0;
        for (int i = 0; i < updateinfo.upgrade_exp_add_ex.Count; i++)
        {
            ArrayList arrayList = updateinfo.upgrade_exp_add_ex[i] as ArrayList;
            int num2 = (int)arrayList[0];
            int num3 = (int)arrayList[1];
            if (level > num2)
            {
                levelsum += num3 * (num2 - num);
            }
            else
            {
                levelsum += num3 * (level - num);
                break;
            }
            // The next band starts where this one ended, so each level is counted once.
            num = num2;
        }
        return levelsum;
    }

    /// <summary>
    /// Each key of grow_effect_values gets grow*level + base, and a key missing from
    /// base_effect_values counts base as 0 through Convert. Then every level_addi_effect_values
    /// entry whose threshold key is at most level adds its bonus table. Example: grow 5, base 100,
    /// level 3 give 115, and a threshold 2 bonus of 20 makes it 135. Keys found only in
    /// base_effect_values are left out.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Hashtable GetAttirbAdd(entity.ChWingUpgradeBase upgradeinfo, int level)
    {
        Hashtable hashtable = new Hashtable();
        Hashtable level_addi_effect_values;
        foreach (DictionaryEntry dictionaryEntry in upgradeinfo.grow_effect_values)
        {
            object key = dictionaryEntry.Key;
            int num = Convert.ToInt32(dictionaryEntry.Value) * level + Convert.ToInt32(upgradeinfo.base_effect_values[key]);
            hashtable.Add(key, num);
        }
        level_addi_effect_values = upgradeinfo.level_addi_effect_values;
        if (level_addi_effect_values != null)
        {
            Log.LogInfo("阶衣配置为空没有属性", new object[0]);
            // Thresholds are not ordered, so every entry is checked and all that apply are summed.
            foreach (DictionaryEntry dictionaryEntry2 in level_addi_effect_values)
            {
                int num2 = Convert.ToInt32(dictionaryEntry2.Key);
                if (level >= num2)
                {
                    Hashtable hashtable3 = (Hashtable)dictionaryEntry2.Value;
                    foreach (DictionaryEntry dictionaryEntry3 in hashtable3)
                    {
                        if (!hashtable.ContainsKey(dictionaryEntry3.Key))
                        {
                            // A key with no growth entry is stored as the raw bonus value,
                            // unconverted.
                            hashtable.Add(dictionaryEntry3.Key, dictionaryEntry3.Value);
                        }
                        else
                        {
                            int num3 = Convert.ToInt32(hashtable[dictionaryEntry3.Key]);
                            int num4 = Convert.ToInt32(dictionaryEntry3.Value);
                            hashtable[dictionaryEntry3.Key] = num3 + num4;
                        }
                    }
                }
            }
        }
        return hashtable;
    }

    /// <summary>
    /// Percentage effect types are first mapped to their plain effect type, so both forms share one
    /// "role_attrib_" label.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetAttribname(string key)
    {
        string str;
        if (EquipUtils.IsPercEffectType(key))
        {
            str = Lang.GetString("role_attrib_" + EquipUtils.PercEffectTypeToEffectType(key));
        }
        else
        {
            str = Lang.GetString("role_attrib_" + key);
        }
        return str;
    }

    /// <summary>
    /// With no newattrib it formats only the current value; otherwise the second argument is the
    /// change, newattrib[key] - oldvalue. Example: 100 and 130 pass 100 and 30. A key missing from
    /// newattrib reads as 0, giving -oldvalue. showname picks the template with or without the
    /// label.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetNormalString(string key, int oldvalue, Hashtable newattrib = null, bool showname = true)
    {
        string attribname = GetAttribname(key);
        string result;
        if (newattrib == null)
        {
            if (showname)
            {
                result = string.Format(Lang.GetString("common_strnum1"), attribname, oldvalue);
            }
            else
            {
                result = string.Format(Lang.GetString("common_num1"), oldvalue);
            }
        }
        else
        {
            int num = Convert.ToInt32(newattrib[key]);
            if (showname)
            {
                result = string.Format(Lang.GetString("common_strnum2"), attribname, oldvalue, num - oldvalue);
            }
            else
            {
                result = string.Format(Lang.GetString("common_num2"), oldvalue, num - oldvalue);
            }
        }
        return result;
    }

    /// <summary>
    /// Attack shows as two parts, phyAtkDef and extraPhyAtkDef, joined by the equip_addstr text,
    /// and each part gets its own change. Example: old 50/10 and new 60/15 give a value text of 50,
    /// separator, 10 and a change text of 10, separator, 5.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetAttackString(Hashtable oldAttrib, Hashtable newattrib, bool showattrib_name = true)
    {
        string attribname = GetAttribname("phyAtkDef");
        int num = Convert.ToInt32(oldAttrib["phyAtkDef"]);
        int num2 = Convert.ToInt32(oldAttrib["extraPhyAtkDef"]);
        string text = num + Lang.GetString("equip_addstr") + num2;
        string result;
        if (newattrib == null)
        {
            if (showattrib_name)
            {
                result = string.Format(Lang.GetString("common_strnum1"), attribname, text);
            }
            else
            {
                result = string.Format(Lang.GetString("common_num1"), text);
            }
        }
        else
        {
            int num3 = Convert.ToInt32(newattrib["phyAtkDef"]);
            int num4 = Convert.ToInt32(newattrib["extraPhyAtkDef"]);
            string text2 = (num3 - num) + Lang.GetString("equip_addstr") + (num4 - num2);
            if (showattrib_name)
            {
                result = string.Format(Lang.GetString("common_strnum2"), attribname, text, text2);
            }
            else
            {
                result = string.Format(Lang.GetString("common_num2"), text, text2);
            }
        }
        return result;
    }

    /// <summary>
    /// Attack, hpMax and phyDef lines are appended in that order with nothing added between them. A
    /// null newattrib shows current values only.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetAttribAddString(Hashtable oldAttrib, Hashtable newattrib)
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(WingUtils.GetAttackString(oldAttrib, newattrib, true));
        stringBuilder.Append(WingUtils.GetNormalString("hpMax", Convert.ToInt32(oldAttrib["hpMax"]), newattrib, true));
        stringBuilder.Append(WingUtils.GetNormalString("phyDef", Convert.ToInt32(oldAttrib["phyDef"]), newattrib, true));
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Like the first loop of GetAttirbAdd, but it walks base_effect_values and adds no threshold
    /// bonuses. Example: base 100, grow 5, level 4 give 120. The totals are copied into an Effects
    /// object so fight capacity can be computed for prof.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetFight(int level, int quailty, int prof)
    {
        entity.ChWingUpgradeBase wingUpgrade = PluginMM.wing.GetWingUpgrade(quailty);
        Hashtable hashtable = new Hashtable();
        IDictionaryEnumerator enumerator = wingUpgrade.base_effect_values.GetEnumerator();
        while (enumerator.MoveNext())
        {
            DictionaryEntry dictionaryEntry = (DictionaryEntry)enumerator.Current;
            object key = dictionaryEntry.Key;
            int value = Convert.ToInt32(dictionaryEntry.Value) + Convert.ToInt32(wingUpgrade.grow_effect_values[key]) * level;
            hashtable.Add(key, value);
        }
        entity.Effects effects = new entity.Effects();
        ConvertUtils.SetProperty(effects, hashtable);
        return EntityUtils.CalcFightCapacity<entity.Effects>(prof, effects);
    }

    /// <summary>
    /// A count of 1 or less leaves the num label empty; the rest of the box is filled by
    /// SetWingBox.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWingBoxwithnum(GameObject itembox, int picid, string name, int level, int quality, int num = 1)
    {
        GameObject gameObject = mygui_ext.FindChild(itembox, "num", false, true);
        mygui_ext.SetText(gameObject, (num <= 1) ? "" : num.ToString());
        SetWingBox(itembox, picid, name, level, quality);
    }

    /// <summary>
    /// Level 0 or below blanks the level text, the frame sprite follows quality, and picid 0 hides
    /// the icon.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWingBox(GameObject itembox, int picid, string name, int level, int quality)
    {
        if (level <= 0)
        {
            mygui_ext.SetText(mygui_ext.FindChild(itembox, "level", false, true), "");
        }
        else
        {
            mygui_ext.SetText(mygui_ext.FindChild(itembox, "level", false, true), level.ToString());
        }
        mygui_ext.SetSprite(itembox, equip_ext.GetItemBoxPicByQuality(quality));
        GameObject gameObject3 = mygui_ext.FindChild(itembox, "feiyi_icon", false, true);
        if (picid != 0)
        {
            gameObject3.SetActive(true);
            mygui_ext.SetRawImage(gameObject3, picid.ToString());
        }
        else
        {
            gameObject3.SetActive(false);
        }
        // A null name leaves the name child as it was, while "" hides it. Only a non-empty name is
        // shown, colored by quality.
        if (name == null)
        {
            return;
        }
        GameObject gameObject = mygui_ext.FindChild(itembox, "name", false, true);
        if (name != "")
        {
            gameObject.SetActive(true);
            mygui_ext.SetText(gameObject, name);
            gameObject.GetComponent<Text>().color = PackageUtils.GetColorByQuality(quality);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Chooses the figure entry with the highest threshold key not above level and returns the
    /// first id in its list. Example: keys 1, 5 and 10 with level 7 pick key 5. It returns 0 when
    /// figure is null or no key applies. Because Hashtable order is unspecified, the best key so
    /// far is kept in num3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int getFigureid(entity.ChWingUpgradeBase upgradeinfo, int level)
    {
        Hashtable hashtable = upgradeinfo.figure;
        int num = 0;
        if (hashtable != null)
        {
            int num3 = int.MinValue;
            IDictionaryEnumerator enumerator = hashtable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                DictionaryEntry dictionaryEntry = (DictionaryEntry)enumerator.Current;
                int num2 = Convert.ToInt32(dictionaryEntry.Key);
                if (level >= num2 && num2 > num3)
                {
                    ArrayList arrayList = (ArrayList)dictionaryEntry.Value;
                    num = (int)arrayList[0];
                    num3 = num2;
                }
            }
        }
        return num;
    }

    /// <summary>
    /// With no fusion item, or sort id 2102, only the role's own figures count. A timed item adds
    /// its figures to the timed table. Otherwise its figures join the permanent list.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static entity.ChWingFigureBase getMyfigure(entity.ChWing rolewinginfo, entity.EquipBase ronghe_equipinfo = null)
    {
        entity.ChWingFigureBase result;
        if (ronghe_equipinfo == null || ronghe_equipinfo.equip_sort_id == 2102)
        {
            result = WingUtils.selctfigure(rolewinginfo.figure_list, rolewinginfo.exp_figures);
        }
        else if (ronghe_equipinfo.wing_useful_time > 0)
        {
            // The role's timed figures are gathered into a new table before the item's figures are
            // merged in.
            Hashtable hashtable = new Hashtable();
            HashtableUtils.AddOther(hashtable, rolewinginfo.exp_figures);
            for (int i = 0; i < ronghe_equipinfo.figure_list.Length; i++)
            {
                int num = ronghe_equipinfo.figure_list[i];
                // wing_useful_time is in minutes and is turned into seconds for an expiry time; a
                // figure already present has its expiry pushed back by the same amount.
                int num2 = TimeUtils.GetServerTimeSec() + ronghe_equipinfo.wing_useful_time * 60;
                if (!hashtable.ContainsKey(num))
                {
                    hashtable[num] = num2;
                }
                else
                {
                    hashtable[num] = (int)hashtable[num] + ronghe_equipinfo.wing_useful_time * 60;
                }
            }
            // The permanent list still goes first, so timed figures only decide the result when
            // the role has no permanent figure.
            result = WingUtils.selctfigure(rolewinginfo.figure_list, hashtable);
        }
        else
        {
            List<int> list = new List<int>();
            list.AddRange(rolewinginfo.figure_list);
            list.AddRange(ronghe_equipinfo.figure_list);
            result = WingUtils.selctfigure(list, rolewinginfo.exp_figures);
        }
        return result;
    }

    /// <summary>
    /// A non-empty permanent list picks the highest quality, breaking ties by the lowest suit_id
    /// and then keeping the earlier entry. Example: (quality, suit) (3,7), (4,9), (4,2) pick the
    /// third. Otherwise the timed figure with the largest value, the latest expiry, is used.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static entity.ChWingFigureBase selctfigure(List<int> figure_list, object exp_figures)
    {
        entity.ChWingFigureBase result;
        if (figure_list.Count > 0)
        {
            int num = 0;
            int num2 = 99999;
            entity.ChWingFigureBase chWingFigureBase = null;
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < figure_list.Count; i++)
            {
                // The ids are gathered only for the log line below.
                stringBuilder.Append(figure_list[i] + " ");
                int num3 = figure_list[i];
                entity.ChWingFigureBase chWingFigureBase2 = DB.WingFigureMap[num3];
                if (chWingFigureBase2.quality > num)
                {
                    num = chWingFigureBase2.quality;
                    num2 = chWingFigureBase2.suit_id;
                    chWingFigureBase = chWingFigureBase2;
                }
                else if (chWingFigureBase2.quality == num)
                {
                    if (chWingFigureBase2.suit_id < num2)
                    {
                        chWingFigureBase = chWingFigureBase2;
                        num2 = chWingFigureBase2.suit_id;
                    }
                }
            }
            Log.LogInfo("选取的形象是{0}品质 {1} 套装{2}", new object[]
            {
                stringBuilder.ToString(),
                num,
                num2
            });
            StringUtils2.PrintStruct<entity.ChWingFigureBase>(chWingFigureBase);
            result = chWingFigureBase;
        }
        else
        {
            int num4 = 0;
            int key = 0;
            foreach (DictionaryEntry dictionaryEntry in ((Hashtable)exp_figures))
            {
                int num5 = (int)dictionaryEntry.Value;
                if (num5 > num4)
                {
                    num4 = num5;
                    key = (int)dictionaryEntry.Key;
                }
            }
            // An empty timed table, or one whose values are all 0 or less, leaves num4 at 0, so an
            // error is logged and null is returned.
            if (num4 == 0)
            {
                Log.LogError("fx_Wing.shape_incomplete", new object[0]);
                result = null;
            }
            else
            {
                result = DB.WingFigureMap[key];
            }
        }
        return result;
    }
}
