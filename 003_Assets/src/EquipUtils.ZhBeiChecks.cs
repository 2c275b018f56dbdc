/*
 * Classifies equipment records by their numeric equip_sort_id and computes Baowu effect totals and
 * upgrade experience from the DB tables. GetBaowuEffectValue uses reflection to add base,
 * per-level growth and level-threshold bonuses onto one Effects instance. GetBaowuUpgradeNeedExp
 * scans StrongSilverRatioBaseList for the row matching the item's sort, prof and level band. The
 * Is* checks compare the sort id against fixed inclusive ranges or against its first two decimal
 * digits. The int equip_id overloads look up the EquipBase in DB.EquipBaseMap first.
 */
using entity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

public static partial class EquipUtils
{
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static Effects GetBaowuEffectValue(int baowu_equip_id, int level)
  {
    // Each table key must exactly name a field of Effects, because GetField returns null for an
    // unknown name and the SetValue call would then throw; field values must also convert to int.
    EquipBase equipBase = DB.EquipBaseMap[baowu_equip_id];
    Effects effects = new Effects();
    Type type1 = typeof (Effects);
    int num;
    if (equipBase.base_effect_values != null)
    {
      foreach (object key in (IEnumerable) equipBase.base_effect_values.Keys)
      {
        num = Convert.ToInt32(equipBase.base_effect_values[key]);
        FieldInfo field = type1.GetField(key.ToString());
        field.SetValue((object) effects, (object) (Convert.ToInt32(field.GetValue((object) effects)) + num));
      }
    }
    // Growth is multiplied by level and truncated toward zero, so a grow value of 1.5 at level 3
    // adds 4, not 4.5.
    if (equipBase.grow_values != null && level > 0)
    {
      foreach (object key in (IEnumerable) equipBase.grow_values.Keys)
      {
        num = (int) (Convert.ToDouble(equipBase.grow_values[key]) * (double) level);
        FieldInfo field = type1.GetField(key.ToString());
        field.SetValue((object) effects, (object) (Convert.ToInt32(field.GetValue((object) effects)) + num));
      }
    }
    if (equipBase.level_addi_effect_values != null && level > 0)
    {
      foreach (object key in (IEnumerable) equipBase.level_addi_effect_values.Keys)
      {
        // Every threshold at or below the level is applied, so bonuses stack: at level 3, keys 1
        // and 3 both add their tables while key 5 is skipped.
        if (Convert.ToInt32(key) <= level)
        {
          Hashtable effectValue = equipBase.level_addi_effect_values[key] as Hashtable;
          foreach (DictionaryEntry dictionaryEntry in effectValue)
          {
            num = Convert.ToInt32(dictionaryEntry.Value);
            FieldInfo field = type1.GetField(dictionaryEntry.Key.ToString());
            field.SetValue((object) effects, (object) (Convert.ToInt32(field.GetValue((object) effects)) + num));
          }
        }
      }
    }
    return effects;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int GetBaowuUpgradeNeedExp(EquipBase baowu_base, int level)
  {
    // At or above max_level a large sentinel is returned instead of a real amount.
    if (level >= baowu_base.max_level)
      return 1999999999;
    int nextLevel = level + 1;
    int needExp = 0;
    int index = 0;
    // The loop does not stop at the first match, so if several rows match, the last one in the
    // list wins; with no match the result stays 0.
    while (index < DB.StrongSilverRatioBaseList.Count)
    {
      StrongSilverRatioBase silverRatioBase = DB.StrongSilverRatioBaseList[index];
      // The band is matched on the current level, but the formula uses the next level: ratio1 10,
      // ratio2 5, ratio3 2 at level 3 give (10*4+5)*2 = 90.
      if (silverRatioBase.equip_sort_id == baowu_base.equip_sort_id && baowu_base.prof == silverRatioBase.prof && silverRatioBase.level_min <= level && silverRatioBase.level_max >= level)
        needExp = (int) Math.Round((double) ((silverRatioBase.ratio1 * nextLevel + silverRatioBase.ratio2) * silverRatioBase.ratio3));
      ++index;
    }
    return needExp;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsBaowu(EquipBase equip_base)
  {
    int equipSortId = equip_base.equip_sort_id;
    // Inclusive range 1030 to 1036.
    return equipSortId >= 1030 && equipSortId <= 1036;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsBaowu(int equip_id)
  {
    return EquipUtils.IsBaowu(DB.EquipBaseMap[equip_id]);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsPlayerZhBei(EquipBase equip_base)
  {
    int equipSortId = equip_base.equip_sort_id;
    // The range 1041 to 1043 is also what IsPKZhBei accepts, so PK items count as player items
    // here.
    return equipSortId >= 1001 && equipSortId <= 1023 || equipSortId >= 1041 && equipSortId <= 1043;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsPlayerZhBei(int equip_id)
  {
    return EquipUtils.IsPlayerZhBei(DB.EquipBaseMap[equip_id]);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsHorseZhBei(EquipBase equip_base)
  {
    int equip_sort_id = equip_base.equip_sort_id;
    return EquipUtils.IsHorseZhBei(equip_sort_id);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsHorseZhBei(int equip_sort_id)
  {
    // This range lies inside the range IsPlayerZhBei accepts, so horse items are also player
    // items.
    return equip_sort_id >= 1020 && equip_sort_id <= 1023;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsDragonZhBei(EquipBase equip_base)
  {
    int equip_sort_id = equip_base.equip_sort_id;
    return EquipUtils.IsDragonZhBei(equip_sort_id);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsDragonZhBei(int equip_sort_id)
  {
    return equip_sort_id >= 1091 && equip_sort_id <= 1094;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsPKZhBei(EquipBase equip_base)
  {
    int equip_sort_id = equip_base.equip_sort_id;
    return EquipUtils.IsPKZhBei(equip_sort_id);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsPKZhBei(int equip_sort_id)
  {
    return equip_sort_id >= 1041 && equip_sort_id <= 1043;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsPetTStarZhBei(EquipBase equip_base)
  {
    int equip_sort_id = equip_base.equip_sort_id;
    return EquipUtils.IsPetTStarZhBei(equip_sort_id);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsPetTStarZhBei(int equip_sort_id)
  {
    return equip_sort_id >= 1050 && equip_sort_id <= 1069;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool isEnEatEquip(EquipBase equip_base)
  {
    // Delegates entirely to PluginMM.pet_strong_ctrl.
    return PluginMM.pet_strong_ctrl.isEnEatEquip(equip_base);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsEnTradeZhBei(int equip_sort_id)
  {
    // Accepts 1014, 1001 to 1010, 1020 to 1023, or any id IsPetTStarZhBei accepts (1050 to 1069).
    return equip_sort_id == 1014 || equip_sort_id >= 1020 && equip_sort_id <= 1023 || equip_sort_id >= 1001 && equip_sort_id <= 1010 || EquipUtils.IsPetTStarZhBei(equip_sort_id);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsZhBeiBySort(int equip_sort_id)
  {
    // Only the first two decimal digits are compared, so 1030 and 10500 both pass; an id with a
    // single digit has no two-character prefix, and Substring throws.
    return Convert.ToInt32(equip_sort_id.ToString().Substring(0, 2)) == 10;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsZhBei(EquipBase equip_base)
  {
    return EquipUtils.IsZhBeiBySort(equip_base.equip_sort_id);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsZhBei(int equip_id)
  {
    return EquipUtils.IsZhBei(DB.EquipBaseMap[equip_id]);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsChip(EquipBase equip_base)
  {
    string str = equip_base.equip_sort_id.ToString();
    int num = Convert.ToInt32(str.Substring(0, 2));
    // The prefix must be one of 23, 25, 26, 27, 28, 29, 31 or 32; the same two-digit rule as
    // IsZhBeiBySort applies.
    return num == 23 || num == 26 || num == 25 || num == 31 || num == 27 || num == 28 || num == 29 || num == 32;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsZhbeiOrPetChip(EquipBase equip_base)
  {
    int num = Convert.ToInt32(equip_base.equip_sort_id.ToString().Substring(0, 2));
    // Only prefixes 23 and 26 are accepted, which is a subset of what IsChip accepts.
    return num == 23 || num == 26;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsPetChip(EquipBase equip_base)
  {
    return Convert.ToInt32(equip_base.equip_sort_id.ToString().Substring(0, 2)) == 26;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsNvShenChip(EquipBase equip_base)
  {
    return Convert.ToInt32(equip_base.equip_sort_id.ToString().Substring(0, 2)) == 27;
  }
}
