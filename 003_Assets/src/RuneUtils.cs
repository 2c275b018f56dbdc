/*
 * Looks up rune upgrade cost and growth rows by linear scans over the DB tables, builds a rune's
 * effect text, and picks a rune suit multiplier. The effect text joins the main effects, made from
 * the equipment's level-strengthened values plus its base values, with the rune's sub-effect
 * values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using entity;
/// <summary>
/// 符文工具
/// </summary>
public static class RuneUtils
{
    /// <summary>
    /// 获得升级符文消耗
    /// </summary>
    public static RuneUpgradeBase GetRuneUpgradeBase(int level, int quality)
    {
        // The first row in table order whose level and quality both match is returned, or null if
        // none matches.
        RuneUpgradeBase _base = null;
        #region 读取符文升级消耗表
        foreach (RuneUpgradeBase _eBase in DB.RuneUpgradeBaseList)
        {
            if (_eBase.level == level && _eBase.quality == quality)
            {
                _base = _eBase;
                break;
            }
        }
        #endregion
        return _base;
    }

    /// <summary>
    /// 获得符文成长
    /// </summary>
    public static RuneEffectGrowBase GetRuneEffectGrowBase(int sort_id, int quality)
    {
        #region 读取符文属性成长表
        // The first row matching both sort_id and quality wins; callers must handle null when no
        // row exists.
        RuneEffectGrowBase _base = null;
        foreach (RuneEffectGrowBase _eBase in DB.RuneEffectGrowBaseList)
        {
            if (_eBase.sort_id == sort_id && _eBase.quality == quality)
            {
                _base = _eBase;
                break;
            }
        }
        #endregion 
        return _base;
    }

    /// <summary>
    /// 获得符文属性描述
    /// </summary>
    public static string GetRuneEffectStrSimple(ChEquip ch_equip, EquipBase equip_base)
    {
        Effects _effect = null;
        RuneEffect rune = ch_equip.rune;
        // With no rune, level 0 is used, so the text reflects unstrengthened values and has no
        // sub-effect part.
        int _level = rune != null ? rune.level : 0;
        List<string> _strs = new List<string>();
        Hashtable _properties = EquipUtils.GetStrongValueByEquipLevel(equip_base.id, _level, 0, false);
        // If no strengthened values exist, the main part stays empty and only the separator and
        // sub-effects are written.
        if (_properties != null)
        {
            _effect = new Effects();
            ConvertUtils.SetProperty(_effect, _properties);
            EntityUtils.EntityObjSum(ref _effect, equip_base.base_effect_values);
            _strs = EquipUtils.FormatEffectStr<Effects>(_effect, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2672), false, false, true);
        }
        List<string> _sub_strs = new List<string>();
        if (rune != null && rune.sub_effect_values != null)
            _sub_strs = EquipUtils.FormatEffectStr<Effects>(rune.sub_effect_values, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2672), false, false, true);
        StringBuilder _desc_sb = new StringBuilder();
        _desc_sb.Append(string.Join(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2672), _strs.ToArray()));
        // The separator is appended even when there are no sub-effect strings.
        _desc_sb.Append(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13304) + string.Join(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2672), _sub_strs.ToArray()));
        return _desc_sb.ToString();
    }

    /// <summary>
    /// 获得符文套装倍率
    /// </summary>
    /// <param name="quality">达到倍率的品质</param>
    public static double GetRuneSuitMultiByQuality(EquipSuitBase suit_base, Dictionary<int, Dictionary<int, int>> suit2quality2own_num, int own_equip_num, out int quality)
    {
        // The order of this list sets priority, and the first quality that qualifies is used, not
        // the best one.
        List<int> _rune_quality_list = EquipDefs.rune_quality_list;
        Hashtable _temp_Hashtable = suit_base.quality2coeff;
        Dictionary<int, int> _quality2own_num;
        suit2quality2own_num.TryGetValue(suit_base.id, out _quality2own_num);

        quality = 0;
        // Defaults give a multiplier of 1 and quality 0 when the suit has no counts or no
        // coefficients, or when no quality qualifies.
        double _multi = 1;

        if (_quality2own_num != null && _temp_Hashtable != null)
        {
            for (int i = 0; i < _rune_quality_list.Count; i++)
            {
                int _quality = _rune_quality_list[i];
                // Coefficient keys are strings, so the quality is converted. For example, with
                // qualities [3, 4], no key "3", a coefficient of 1.2 under "4", two owned at
                // quality 4 and own_equip_num 2, the method returns 1.2 and sets quality to 4.
                if (_temp_Hashtable.ContainsKey(_quality.ToString()) &&
                    _quality2own_num.ContainsKey(_quality) &&
                    _quality2own_num[_quality] >= own_equip_num)
                {
                    _multi = Convert.ToDouble(_temp_Hashtable[_quality.ToString()]);
                    quality = _quality;
                    break;
                }
            }
        }
        return _multi;
    }
}
