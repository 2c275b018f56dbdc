/*
 * Gates a yueqi feature, keeps a red-dot flag in sync with inventory and yueqi state, and builds
 * attribute and refinement data for another role's yueqi. OnAppInit hooks CheckRedFlag to both the
 * package update event and the model's update event, so the flag is recomputed whenever either
 * changes. The per-role queries fetch data with PluginMM.other_role.model.GetYueQi(gcid) and map
 * an equip id to a table row through DB.YueqiBaseList. The two Show methods open the same main
 * panel on different pages.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Object = UnityEngine.Object;
using System.Collections;
using entity;
using mygui2;
internal class YueQiControl:Control
{
    /// <summary>
    /// Must be assigned before OnAppInit runs, because OnAppInit subscribes to its EventUpdate and
    /// would throw on null.
    /// </summary>
    public YueQiModel model;
    public YueQiControl():base()
    {

    }
    /// <summary>
    /// Each call adds another subscription, so calling it twice would run CheckRedFlag twice per
    /// event.
    /// </summary>
    public override void OnAppInit()
    {
        PluginMM.packageControl.model.OnPackageUpdate += CheckRedFlag;
        model.EventUpdate += CheckRedFlag;
    }

    /// <summary>
    /// Requires both function 216 to be open and a positive level; missing yueqi info counts as
    /// closed.
    /// </summary>
    public bool IsOpen()
    {
        if (!PluginMM.func_open.IsFuncOpen(216))
        {
            return false;
        }
        if (model.YueqiInfo == null || model.YueqiInfo.level <= 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Shows the flag if any xilian row at or below the current level has xilian info that is not
    /// full and enough of its required equip in the package. For example, a row needing 5 of an
    /// equip with 3 owned counts as lacking, and the search moves on. The early returns leave the
    /// flag unchanged rather than removing it.
    /// </summary>
    void CheckRedFlag()
    {
        if (model.YueqiInfo == null)
        {
            return;
        }

        if (!PluginMM.goddess.model.HaveGoddess(116))
        {
            return;
        }

        bool bool_suipian = false;

        foreach(var xilianbase in DB.YueqiXilianBaseList)
        {
            if (xilianbase.level > model.YueqiInfo.level)
            {
                continue;
            }

            PackYueqi.yueqi_xilian xilian_info = model.GetXilianInfo(xilianbase.level);
            bool bool_lack = xilian_info == null || xilian_info.is_full
                || PluginMM.packageControl.model.GetEquipNumberByID(xilianbase.xilian_equip_id, false) < xilianbase.xilian_equip_num;
            if (!bool_lack)
            {
                bool_suipian = true;
                break;
            }
        }

        if (bool_suipian)
        {
            UILogic.AddFlag(FlagConst.YaojiSuipian, 0, null, false, -14, -19);
        }
        else
        {
            UILogic.RemoveFlag(FlagConst.YaojiSuipian);
        }
    }


    /// <summary>
    /// Adds up effect values weighted by experience. Every level below the role's level contributes
    /// all four stars at need_exp. At the role's level, stars below the current star use need_exp
    /// and the current star uses the role's exp. Higher stars and levels add nothing. For example,
    /// level 2, star 3, exp 40 sums level 1 stars 1–4 and level 2 stars 1–2 at need_exp, plus star
    /// 3 times 40. Details come from the yue_qi model, not from the gcid's data.
    /// </summary>
    public Hashtable GetUpLevelAttrib(ulong gcid, int equip_id)
    {
        Hashtable table = new Hashtable();
        PackYueqi.M2C_YUEQI_GET_CH_INFO info = PluginMM.other_role.model.GetYueQi(gcid);

        if (info == null)
        {
            return null;
        }

        int yueqiId = 0;

        // yueqiId only serves as a found check; without a break, the last matching row wins.
        foreach (var db in DB.YueqiBaseList)
        {
            if (db.yueqi_equip_id == equip_id)
            {
                yueqiId = db.id;
            }
        }

        // An unknown equip id returns null, not an empty table, so callers must check for null.
        if (yueqiId == 0)
        {
            return null;
        }

        Dictionary<string, float> attrib = new Dictionary<string, float>();

        foreach (var db in DB.YueqiBaseList)
        {
            if (db.level >= info.level)
            {
                if (db.level == info.level)
                {
                    for (int i = 1; i <= 4; i++)
                    {
                        var dec = PluginMM.yue_qi.model.GetYueqiDetail(db.level, i);
                        if (dec.star < info.star)
                        {
                            foreach (DictionaryEntry entry in dec.effect_values)
                            {
                                string key = entry.Key.ToString();
                                float value = ConvertUtils.ToFloat(entry.Value.ToString()) * dec.need_exp;
                                if (!attrib.ContainsKey(key))
                                {
                                    attrib[key] = 0;
                                }
                                attrib[key] += value;
                            }
                        }
                        else if (dec.star == info.star)
                        {
                            foreach (DictionaryEntry entry in dec.effect_values)
                            {
                                string key = entry.Key.ToString();
                                float value = ConvertUtils.ToFloat(entry.Value.ToString()) * info.exp;
                                if (!attrib.ContainsKey(key))
                                {
                                    attrib[key] = 0;
                                }
                                attrib[key] += value;
                            }
                        }
                    }
                }
            }
            else
            {
                for (int i = 1; i <= 4; i++)
                {
                    var dec = PluginMM.yue_qi.model.GetYueqiDetail(db.level, i);
                    foreach (DictionaryEntry entry in dec.effect_values)
                    {
                        string key = entry.Key.ToString();
                        float value = ConvertUtils.ToFloat(entry.Value.ToString()) * dec.need_exp;
                        if (!attrib.ContainsKey(key))
                        {
                            attrib[key] = 0;
                        }
                        attrib[key] += value;
                    }
                }
            }
        }

        // Totals of zero or below are left out of the returned table.
        foreach (var pair in attrib)
        {
            if (pair.Value > 0)
            {
                table[pair.Key] = pair.Value;
            }
        }
        return table;
    }

    /// <summary>
    /// True only at level 4, star 4 with exp at least that star's need_exp; exp 100 against need
    /// 100 gives true.
    /// </summary>
    public bool WaitOpenWeilai()
    {

        bool isopen = false;
        var info = model.YueqiInfo;

        if (info != null)
        {
            if (info.level == 4 && info.star == 4)
            {
                var dec = PluginMM.yue_qi.model.GetYueqiDetail(info.level, info.star);

                bool bool_exp = !(info.exp < dec.need_exp);

                isopen = bool_exp;
            }
            else
            {
                isopen = false;
            }
        }
        else
        {
            isopen = false;
        }

        return isopen;

    }

    /// <summary>
    /// The matched row's level minus one indexes info.xilian, so that array must be ordered by
    /// level starting at level 1. Each entry is formatted through ShenBingModel.GetEffectStr with a
    /// "+" sign.
    /// </summary>
    public List<string> GetXiLianAttrib(ulong gcid, int equip_id)
    {
        var info = PluginMM.other_role.model.GetYueQi(gcid);

        if (info == null)
        {
            return null;
        }

        int yueqiId = 0;

        foreach (var db in DB.YueqiBaseList)
        {
            if (db.yueqi_equip_id == equip_id)
            {
                yueqiId = db.level;
                break;
            }
        }
        
        if (yueqiId == 0)
        {
            return null;
        }

        var xilain_info = info.xilian[yueqiId - 1];

        var list = new List<string>();

        foreach (var x in xilain_info.xilians)
        {
            list.Add(ShenBingModel.GetEffectStr(xilain_info.own, x.quality, x.effect_type, x.effect_value + "", "+", true, true));
        }

        return list;
    }
    /// <summary>
    /// Uses the same lookup as GetXiLianAttrib, so its qualities line up index for index with those
    /// strings.
    /// </summary>
    public List<int> GetQualityList(ulong gcid, int equip_id)
    {
        var info = PluginMM.other_role.model.GetYueQi(gcid);

        if (info == null)
        {
            return null;
        }

        int yueqiId = 0;

        foreach (var db in DB.YueqiBaseList)
        {
            if (db.yueqi_equip_id == equip_id)
            {
                yueqiId = db.level;
                break;
            }
        }

        if (yueqiId == 0)
        {
            return null;
        }

        var xilain_info = info.xilian[yueqiId - 1];

        var list = new List<int>();

        foreach (var x in xilain_info.xilians)
        {
            list.Add(x.quality);
        }

        return list;
    }
    public void ShowStrongPanel()
    {
        // The page key passed here selects which page of the shared main panel opens.
        PluginMM.equip_strong_ctrl.ShowMainPanel("yueqiPanel", "");
    }
    public void ShowTiaolvPanel()
    {
        PluginMM.equip_strong_ctrl.ShowMainPanel("yueqiTiaoLv", "");
    }
}
