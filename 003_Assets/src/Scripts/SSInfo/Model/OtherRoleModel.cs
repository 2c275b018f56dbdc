/*
 * Answers per-role queries by gcid for several features: rune bars, dragons, temple and goddess
 * lists, qishi troops, lover ring, shenbing, marriage, stamps, yueqi, yalong, title, bianshen and
 * zhenfa. Most getters first ask ObjUtils.IsSelfRole and, for the local player, read live data
 * from that feature's model under PluginMM. Other roles are served from per-gcid dictionaries kept
 * as fields of this class. A gcid with no entry yields null, 0, false or an empty structure,
 * depending on the getter.
 */
using UnityEngine;
using System.Collections.Generic;
using PackSpirit;
using entity;
using PackLoverRing;
using PackShenbing;
using PackTitle;
using PackYueqi;
using PackYalong;
using System.Linq;

public partial class OtherRoleModel : Model
{




    //戳印
    //月骑
    //压龙


    

    //阵法





    //符印


    //称号

    #region 符印

    /// <summary>
    /// 获取符印格子
    /// </summary>
    /// <param name="gcid">Gcid.</param>
    /// <param name="is_new">If set to <c>true</c> is new.</param>
    public Dictionary<int, Dictionary<int, RuneItem>> GetRuneItemBars(ulong gcid, bool is_new = true)
    {
        if (ObjUtils.IsSelfRole(gcid))
        {
            // The local player's bars come straight from the rune model, so callers share that
            // dictionary instead of getting a copy.
            return PluginMM.rune.model.rune_item_bars_dic;
        }
        else if (_gcid2rune_item_bars_dic.ContainsKey(gcid))
        {
            return _gcid2rune_item_bars_dic[gcid];
        }
        else if(is_new)
        {
            // With is_new set, an unknown role gets a fresh structure filled by
            // RuneModel.InitRuneItemBars, so callers can index its bars without a null check; it
            // is not stored, so each call builds a new one.
            Dictionary<int, Dictionary<int, RuneItem>> b = new Dictionary<int, Dictionary<int, RuneItem>>();
            RuneModel.InitRuneItemBars(b);
            return b;
        }
        // Reached only when the gcid is unknown and is_new is false.
        return null;
    }

    /// <summary>
    /// 获取符印格子
    /// </summary>
    /// <returns>The rune item bars.</returns>
    /// <param name="gcid">Gcid.</param>
    /// <param name="bar_id">Bar identifier.</param>
    public Dictionary<int, RuneItem> GetRuneItems(ulong gcid, int bar_id)
    {
        // Uses the default is_new = true, so the outer dictionary is never null here.
        Dictionary<int, Dictionary<int, RuneItem>> a = PluginMM.other_role.model.GetRuneItemBars(gcid);
        // bar_id must be a key of the bars dictionary; the indexer throws KeyNotFoundException
        // otherwise.
        return a[bar_id];
    }
    #endregion


    #region 龙珠

    /// <summary>
    /// 获取龙珠
    /// </summary>
    /// <returns>The dragons.</returns>
    /// <param name="gcid">Gcid.</param>
    public List<ChDragon> GetDragons(ulong gcid)
    {
        // Same self-first order as the other getters: the local player's dragons never come from
        // _dragon_dict, even if an entry exists there.
        if (ObjUtils.IsSelfRole(gcid))
        {
            return PluginMM.dragon.model.GetDraginList();
        }
        else if (_dragon_dict.ContainsKey(gcid))
        {
            return _dragon_dict[gcid];
        }
        return null;
    }
    #endregion

    #region 神殿
    /// <summary>
    /// 获取角色膜拜信息
    /// </summary>
    /// <returns>The role temp list.</returns>
    /// <param name="gcid">Gcid.</param>
    public List<ChTempInfo> GetRoleTempList(ulong gcid)
    {
        // Temple and goddess getters share one shape: the goddess model for self, then the
        // matching per-gcid dictionary, else null.
        if (ObjUtils.IsSelfRole(gcid))
        {
            return PluginMM.goddess.model.templeList;
        }
        else if(m_roleTempList.ContainsKey(gcid))
            return m_roleTempList[gcid];
        return null;
    }
    #endregion

    #region 角色女神
    /// <summary>
    /// 获取角色女神信息
    /// </summary>
    /// <returns>The role goddess list.</returns>
    /// <param name="gcid">Gcid.</param>
    public List<ChGoddessInfo> GetRoleGoddessList(ulong gcid)
    {
        if (ObjUtils.IsSelfRole(gcid))
        {
            return PluginMM.goddess.model.roleGodessList;
        }
        else if (m_roleGodList.ContainsKey(gcid))
            return m_roleGodList[gcid];
        return null;
    }
    #endregion

    #region 奇石符
    /// <summary>
    /// Self reads the qishi model's list; others use m_qishiDict, which isPetbaseInQishi and
    /// isChPetInQishi also scan.
    /// </summary>
    public List<qishiInfo> GetQishi(ulong gcid)
    {
        if(ObjUtils.IsSelfRole(gcid))
            return PluginMM.qishi.model.qishiList;
        else if (m_qishiDict.ContainsKey(gcid))
            return m_qishiDict[gcid];
        return null;
    }
#endregion

    #region 情侣戒指
    /// <summary>
    /// 获取情侣戒指等级
    /// </summary>
    /// <returns>The lover ring level.</returns>
    /// <param name="gcid">Gcid.</param>
    public int GetLoverRingLevel(ulong gcid)
    {
        // Level 0 stands for any role with no ring data, so callers cannot tell "no data" from a
        // real level 0.
        int a = 0;
        if (ObjUtils.IsSelfRole(gcid))
        {
            a = PluginMM.loverring.model.cur_level;
        }
        else if (_wedding_ring_dic.ContainsKey(gcid))
        {
            a = _wedding_ring_dic[gcid].cur_level;
        }
        else
        {
            a = 0;
        }
        return a;
    }

    /// <summary>
    /// Gets the lover ring effect.
    /// </summary>
    /// <returns>The lover ring effect.</returns>
    /// <param name="gcid">Gcid.</param>
    public Effects GetLoverRingEffect(ulong gcid)
    {
        Effects ef = null;
        if (ObjUtils.IsSelfRole(gcid))
        {
            ef = PluginMM.loverring.model.GetCurEffect();
        }
        else if (_wedding_ring_dic.ContainsKey(gcid))
        {
            lover_ring_view_info info = _wedding_ring_dic[gcid];
            // For other roles the effect is rebuilt from three inputs: the quality of the
            // equipment in item bar 12 of this gcid, plus the stored cur_level and had_tupo.
            ChItemBar equip_bar = PluginMM.equipBarControl.model.GetItemBar(12, gcid);
            // equip_bar.equip_id must be a key of DB.EquipBaseMap, or the indexer throws.
            EquipBase equip = DB.EquipBaseMap[equip_bar.equip_id];
            int cur_level = info.cur_level;
            bool had_tupo = info.had_tupo;
            // Uses the GetCurEffect overload that takes explicit inputs; the self branch uses the
            // parameterless one, which reads the ring model's own state.
            ef = PluginMM.loverring.model.GetCurEffect(equip.quality, cur_level, had_tupo);
        }
        // Stays null when the gcid is neither self nor in _wedding_ring_dic.
        return ef;
    }
    #endregion

    #region 神兵
    public List<PackShenbing.xilian_info> GetShenbingXilian(ulong gcid)
    {
        if(ObjUtils.IsSelfRole(gcid))
            return PluginMM.shenbing.model.xilian_info.infos;
        else if (_shenbing_xilian_dic.ContainsKey(gcid))
            return _shenbing_xilian_dic[gcid];
        return null;
    }
    /// <summary>
    /// Self reads sb_skill_level from the role model; unknown roles get 0.
    /// </summary>
    public int GetShenbingSkillLevel(ulong gcid)
    {
        int lev = 0;
        if (ObjUtils.IsSelfRole(gcid))
        {
            lev = PluginMM.role.model.role.sb_skill_level;
        }
        else if (_shenbing_skill_lev_dic.ContainsKey(gcid))
        {
            lev = _shenbing_skill_lev_dic[gcid];
        }
        else
        {
            lev = 0;
        }
        return lev;
    }
    #endregion

    #region 情侣
    //是否已婚
    public bool IsMarray(ulong gcid)
    {

        bool IsMarry;
        if (ObjUtils.IsSelfRole(gcid))
        {
            IsMarry = PluginMM.lovers.model.IsMarried();
        }
        else if (_character_dict.ContainsKey(gcid))
        {
            Character cha = _character_dict[gcid];
            // A role counts as married when its Character record has a non-zero lover_cid.
            IsMarry = cha.lover_cid != 0;
        }
        else
        {
            IsMarry = false;
        }

        return IsMarry;
    }
    #endregion


    #region 囚龙秘境（奇石）

    public bool isQishiAssistOpen(int qishiid, ulong gcid)
    {
        int a;
        bool is_self = ObjUtils.IsSelfRole(gcid);
        bool b;
        if (is_self)
        {
            // A troop is open when its id is at most the highest opened id; for example, with 5
            // opened, qishiid 3 gives true and 6 gives false.
            b = qishiid <= PluginMM.qishi.model.opened_assist_troop_id;
        }
        else if (m_qishihelpDict.ContainsKey(gcid))
        {
            a = m_qishihelpDict[gcid];
            b = qishiid <= a;
        }
        else
        {
            a = 0;
            // With no data the limit is 0, so only a qishiid of 0 or below counts as open.
            b = qishiid <= a;
        }
        return b;
    }
    #endregion

    #region 戳印
    /// <summary>
    /// 获取当前角色压龙戳印数据
    /// </summary>
    /// <returns>The current stamp ids.</returns>
    /// <param name="gcid">Gcid.</param>
    public int[] GetStampIds(ulong gcid)
    {
        int[] a;
        bool qq;
        if (ObjUtils.IsSelfRole(gcid))
        {
            // Both DragonInfo and its stamp_ids may be null; qq records whether either is missing,
            // and either case gives null.
            if (PluginMM.dragon_stamp.model.DragonInfo != null)
            {
                qq = PluginMM.dragon_stamp.model.DragonInfo.stamp_ids == null;
            }
            else
            {
                qq = true;
            }
            if (qq == false)
            {
                // ToArray returns a new array for the local player, but other roles get the array
                // stored in _stamp_ids_dict itself.
                a = PluginMM.dragon_stamp.model.DragonInfo.stamp_ids.ToArray();
            }
            else
            {
                a = null;
            }
        }
        else if (_stamp_ids_dict.ContainsKey(gcid))
        {
            a = _stamp_ids_dict[gcid];
        }
        else
        {
            a = null;
        }
        return a;
    }
    #endregion

    #region 月骑
    //月骑信息
    public M2C_YUEQI_GET_CH_INFO GetYueQi(ulong gcid)
    {
        M2C_YUEQI_GET_CH_INFO info;

        if (ObjUtils.IsSelfRole(gcid))
        {
            // May be null if the yueqi model has not set YueqiInfo.
            info = PluginMM.yue_qi.model.YueqiInfo;
        }
        else if (_yueqi_dict.ContainsKey(gcid))
        {
            info = _yueqi_dict[gcid];
        }
        else
        {
            info = null;
        }

        return info;
    }
    #endregion

    #region 压龙 (巅峰竞技战宠信息)
    //巅峰竞技战宠信息
    public M2C_YALONG_GET_INFO GetYalong(ulong gcid)
    {
        M2C_YALONG_GET_INFO info;
        // The yalong getter has the same self-first, dictionary-second, null-otherwise lookup as
        // the yueqi getter.
        if (ObjUtils.IsSelfRole(gcid))
            info = PluginMM.yalong.model.YalongInfo;
        else
        {
            if (_yalong_info.ContainsKey(gcid))
            {
                info = _yalong_info[gcid];
            }
            else
            {
                info = null;
            }
        }
        return info;
    }
    #endregion

    #region 称号
    public int GetTitleid(ulong gcid)
    {
        // A title id of 0 is returned for roles missing from _title_dic.
        int id = 0;
        if (ObjUtils.IsSelfRole(gcid))
            id = PluginMM.title.model.GetShowTitle();
        else if (_title_dic.ContainsKey(gcid))
        {
            id = _title_dic[gcid];
        }
        return id;
    }
    #endregion

    #region 变身
    public Bianshen_info GetBianshen(ulong gcid)
    {
        Bianshen_info info;
        if (ObjUtils.IsSelfRole(gcid))
        {
            // For the local player a new Bianshen_info is built on every call from used_suitid and
            // suit_list; the list itself is shared with the bianshen model.
            Bianshen_info data = new Bianshen_info();
            data.used_suiid = PluginMM.bianshen.model.used_suitid;
            data.suitlist = PluginMM.bianshen.model.suit_list;
            info = data;
        }
        else if (_biansheng_dic.ContainsKey(gcid))
        {
            info = _biansheng_dic[gcid];
        }
        else
        {
            info = null;
        }

        return info;
    }
    #endregion

    #region 战区出征阵法
    public Dictionary<int, Zhenfa> GetOtherZhenfas(ulong gcid)
    {
        // Unlike the other getters there is no self-role branch, so the local player's zhenfas
        // come only from _sprite_guard_zhenfas_dict.
        if (_sprite_guard_zhenfas_dict.ContainsKey(gcid))
            return _sprite_guard_zhenfas_dict[gcid];
        return null;
    }

    /// <summary>
    /// 获取精灵守护阵法  
    /// </summary>
    public Zhenfa GetSpriteGuardZhenfa(ulong gcid, int zhenfa_id)
    {
        Dictionary<int, Zhenfa> model = GetOtherZhenfas(gcid);
        Zhenfa info;
        // Returns null both when the role has no zhenfa data and when it lacks zhenfa_id.
        if (model != null && model.ContainsKey(zhenfa_id))
        {
            info = model[zhenfa_id];
        }
        else
        {
            info = null;
        }
        return info;
    }
    #endregion

    /// <summary>
    /// Checks by pet base id (petid); isChPetInQishi checks by the character pet id (ch_petid)
    /// instead.
    /// </summary>
    public bool isPetbaseInQishi(int petid, ulong gcid)
    {
        List<qishiInfo> list;
        if (ObjUtils.IsSelfRole(gcid))
        {
            bool check = PluginMM.qishi.model.isPetbaseInTroop(petid);
            return check;
        }
        if (m_qishiDict.ContainsKey(gcid))
        {
            list = m_qishiDict[gcid];
            for (int i = 0; i < list.Count; i++)
            {
                // A linear scan of the role's qishi entries; the first match ends the search.
                if(list[i].petid == petid)
                    return true;
            }
        }
        return false;
    }
    
    public bool isChPetInQishi(int cpid, ulong gcid)
    {
        int troop_id = 0;
        // Wrapper for callers that do not need the troop id; the local troop_id is discarded.
        return isChPetInQishi(cpid, gcid, ref troop_id);
    }

    /// <summary>
    /// 是否仙将是否阵型中
    /// </summary>
    public bool isChPetInQishi(int cpid, ulong gcid, ref int troop_id)
    {
        List<qishiInfo> list;
        if (ObjUtils.IsSelfRole(gcid))
        {
            // The local player's answer and troop_id both come from the qishi model's
            // isPetInTroop.
            bool check = PluginMM.qishi.model.isPetInTroop(cpid, ref troop_id);
            return check;
        }
        if(m_qishiDict.ContainsKey(gcid))
        {
            list = m_qishiDict[gcid];
            for(int i=0;i<list.Count;i++)
            {
                if(list[i].ch_petid == cpid)
                {
                    // troop_id gets the qishiid of the first matching entry; if none matches, the
                    // caller's value is left unchanged.
                    troop_id = list[i].qishiid;
                    return true;
                }
            }
        }
        return false;
    }
}
