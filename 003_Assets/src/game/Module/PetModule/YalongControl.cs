/*
 * Decides whether the pet panels should show red-dot hints, and builds the data that the pet
 * upgrade and stat panels display. Both model events feed CheckRedDot. It asks whether any slot
 * could take a higher-quality unslotted pet and whether any slotted pet could be fed another one.
 * Both checks walk model.YalongInfo, its possess slot list and the static tables in DB. The
 * feeding rules live in isEnAutoEatEquip and are shared by the red-dot check and the auto-select
 * path, which gathers unslotted pets, sorts them weakest first and tops up the caller's list to
 * five. GetEffectString and GetUplevelNeedExp are stateless lookups over level-scaled stats and
 * the upgrade table.
 */
using entity;
using PackYalong;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

class YalongControl : Control
{
    /// <summary>
    /// Shared state read by every query here; OnAppInit subscribes to its events, so it must be
    /// assigned before that call.
    /// </summary>
    public YalongModel model;

    /// <summary>
    /// Any change to the pet list or to slot progress recomputes both red-dot flags.
    /// </summary>
    public override void OnAppInit()
    {
        model.EventYalongListUpdate += new Action(CheckRedDot);
        model.EventProssessUpdate += new Action(CheckRedDot);
    }

    //艺宠 副身最高等级
    public int GetFushenMaxLevel()
    {
        // Starts at 0, so with no info or no slots the result is 0.
        int max_level = 0;
        if (model.YalongInfo != null)
        {
            foreach (var vo in model.YalongInfo.possess)
            {
                if (vo.level > max_level)
                    max_level = vo.level;
            }
        }
        return max_level;
    }

    //是否有更合适的副身
    public bool HasBetterFushen(Possess fushen)
    {
        // A slot the role is not yet high enough to open never counts, even if it is empty.
        if (PluginMM.role.model.role.level < fushen.open_level)
            return false;
        // An empty slot (id 0 or below) keeps quality 0, so any unslotted pet with positive
        // quality beats it.
        int quality = 0;
        if (fushen.id > 0)
        {
            ChYalong selectChYalong = model.GetYalong(fushen.id);
            YalongBase SelectYalongBase = DB.YalongBaseMap[selectChYalong.yalong_id];
            quality = SelectYalongBase.quality;
        }
        // Only pets not already sitting in some slot are candidates, and only if their quality is
        // strictly higher than the slot's current pet.
        foreach (ChYalong item in model.YalongInfo.yalongs)
        {
            if (model.GetFushen(item.id) == null)
            {
                YalongBase itemYalongBase = DB.YalongBaseMap[item.yalong_id];
                if (itemYalongBase.quality > quality)
                {
                    bool isInPossess = false;
                    // A candidate still fails if another occupied slot holds a pet with the same
                    // base_id. The slot under test is skipped by sort_id, since the candidate
                    // would replace that pet.
                    foreach (Possess dr in model.YalongInfo.possess)
                    {
                        if (dr.id <= 0 || dr.sort_id == fushen.sort_id)
                            continue;
                        ChYalong save = model.GetYalong(dr.id);
                        YalongBase YalongBase = DB.YalongBaseMap[save.yalong_id];
                        if (itemYalongBase.base_id == YalongBase.base_id)
                        {
                            isInPossess = true;
                            break;
                        }
                    }
                    if (!isInPossess)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True as soon as any slot, empty or filled, has a better candidate.
    /// </summary>
    public bool HasBetterFushen()
    {
        bool isHaveBetter = false;
        foreach (Possess dr in model.YalongInfo.possess)
        {
            isHaveBetter = HasBetterFushen(dr);
            if (isHaveBetter)
                break;
        }
        return isHaveBetter;
    }

    //是否有可升级艺宠
    public bool HasUplevel(PackYalong.ChYalong yalong)
    {
        bool isHaveBetter = false;
        YalongBase yalongBase = DB.YalongBaseMap[yalong.yalong_id];
        Possess fushen = model.GetFushen(yalong.id);
        // A slotted pet already at its table max level cannot be fed further.
        if (fushen.level >= yalongBase.max_level)
            return isHaveBetter;
        // Looks for at least one unslotted pet that passes the feeding rules and whose cost, four
        // times its exp value in silver, the role can pay; for example, exp 500 needs 2000 silver.
        foreach(ChYalong item in model.YalongInfo.yalongs)
        {
            if (model.GetFushen(item.id) != null)
                continue;
            ChYalong eatYalong = model.GetYalong(item.id);
            YalongBase eatYalongBase = DB.YalongBaseMap[eatYalong.yalong_id];
            bool canEatEquip = isEnAutoEatEquip(eatYalongBase, eatYalong, yalong);
            if (!canEatEquip)
                continue;
            bool upByExp = (eatYalongBase.exp * 4 <= PluginMM.role.model.role.silver);
            if (upByExp)
            {
                isHaveBetter = true;
                break;
            }
        }

        return isHaveBetter;
    }

    public bool HasUplevel()
    {
        bool isHaveUplevel = false;
        foreach (Possess dr in model.YalongInfo.possess)
        {
            // Empty slots are skipped, and the scan stops at the first slotted pet that can level.
            if (dr.id <= 0)
                continue;
            ChYalong yalong = model.GetYalong(dr.id);
            isHaveUplevel = HasUplevel(yalong);
            if (isHaveUplevel)
                break;
        }
        return isHaveUplevel;
    }

    void CheckRedDot()
    {
        bool haveNew = false;
        bool haveUp = false;
        // When the feature is closed, both flags are still written as false, which clears any dot
        // left from before.
        if (PluginMM.func_open.IsFuncOpen(232))
        {
            haveNew = HasBetterFushen();
            haveUp = HasUplevel();
        }
        DragonMainPanel.AddLeftFlags("181", haveNew);
        DragonMainPanel.AddLeftFlags("231", haveUp);
    }

    /// <summary>
    /// 获得技能效果
    /// </summary>
    public string GetEffectString(YalongBase yalong_base, PackChEquip.Effects grow_up, int level, int tianfu_id)
    {

        Hashtable effect_args = new Hashtable();
        // Each stat grows linearly from its base as base + growth * (level - 1), so level 1 is the
        // bare base. For example, base hp 100, growth 10 and level 5 give 140.
        long hp = yalong_base.base_max_hp + (long)grow_up.max_hp.Value * (level - 1);
        int attack_max = yalong_base.base_max_attack + (int)grow_up.max_attack.Value * (level - 1);
        int attack_min = yalong_base.base_min_attack + (int)grow_up.min_attack.Value * (level - 1);
        int defence_phy = yalong_base.base_defence_phy + (int)grow_up.defence_phy.Value * (level - 1);
        int defence_magic = yalong_base.base_defence_magic + (int)grow_up.defence_magic.Value * (level - 1);
        int reduce_harm = yalong_base.base_reduce_harm + (int)grow_up.reduce_harm.Value * (level - 1);
        int addi_harm = yalong_base.base_addi_harm + (int)grow_up.addi_harm.Value * (level - 1);

        if (tianfu_id > 0)
        {
            YalongTianfu mInfo = DB.YalongTianfuMap[tianfu_id];
            float effect_rate = 0;
            // Each entry is a [level, rate] pair. The last entry in list order whose level is at
            // most the pet level sets the rate; if none qualifies, the rate stays 0 and no bonus
            // applies.
            foreach (object o in mInfo.effect_values)
            {
                ArrayList o_value = (ArrayList)o;
                int p_level = ConvertUtils.ToInt(o_value[0].ToString());
                if (p_level > level)
                {
                    continue;
                }
                effect_rate = ConvertUtils.ToFloat(o_value[1].ToString());
            }
            if (effect_rate > 0)
            {
                // The rate is a bonus fraction turned into a multiplier, so 0.2 becomes 1.2 and
                // attack 140 becomes 168. Products are truncated toward zero, and only the stat
                // named by the talent effect is scaled.
                effect_rate++;
                switch (mInfo.effect)
                {
                    case ResConfig.YALONG_TIANFU_BUFFER_HP:
                        hp = (int)(hp * effect_rate);
                        break;
                    case ResConfig.YALONG_TIANFU_BUFFER_ATTACK:
                        attack_min = (int)(attack_min * effect_rate);
                        attack_max = (int)(attack_max * effect_rate);
                        break;
                    case ResConfig.YALONG_TIANFU_BUFFER_DEFENCE_PHY:
                        defence_phy = (int)(defence_phy * effect_rate);
                        break;
                    case ResConfig.YALONG_TIANFU_BUFFER_DEFENCE_MAGIC:
                        defence_magic = (int)(defence_magic * effect_rate);
                        break;
                    case ResConfig.YALONG_TIANFU_BUFFER_REDUCE_HARM:
                        reduce_harm = (int)(reduce_harm * effect_rate);
                        break;
                    case ResConfig.YALONG_TIANFU_BUFFER_ADDI_HARM:
                        addi_harm = (int)(addi_harm * effect_rate);
                        break;
                }
            }
        }

        // Both attack bounds go into effect_args, which is passed only with the attack line; this
        // is the only way attack_max reaches the output, and the other lines get null.
        effect_args[ResConfig.MIN_ATTACK] = attack_min;
        effect_args[ResConfig.MAX_ATTACK] = attack_max;

        // Builds six lines joined by <br/>, in the order hp, attack, physical defence, magic
        // defence, added harm, reduced harm.
        StringBuilder mBuilder = new StringBuilder();
        mBuilder.Append(EquipUtils.FormatEffectStr_Line(ResConfig.MAX_HP, hp.ToString(), null,
            ResConfig.ADD_VALUE, false, true, false, true));
        mBuilder.Append("<br/>");
        mBuilder.Append(EquipUtils.FormatEffectStr_Line(ResConfig.MIN_ATTACK, attack_min.ToString(), effect_args,
            ResConfig.ADD_VALUE, false, true, false, true));
        mBuilder.Append("<br/>");
        mBuilder.Append(EquipUtils.FormatEffectStr_Line(ResConfig.DEFENCE_PHY, defence_phy.ToString(), null,
            ResConfig.ADD_VALUE, false, true, false, true));
        mBuilder.Append("<br/>");
        mBuilder.Append(EquipUtils.FormatEffectStr_Line(ResConfig.DEFENCE_MAGIC, defence_magic.ToString(), null,
            ResConfig.ADD_VALUE, false, true, false, true));
        mBuilder.Append("<br/>");
        mBuilder.Append(EquipUtils.FormatEffectStr_Line(ResConfig.ADDI_HARM, addi_harm.ToString(), null,
            ResConfig.ADD_VALUE, false, true, false, true));
        mBuilder.Append("<br/>");
        mBuilder.Append(EquipUtils.FormatEffectStr_Line(ResConfig.REDUCE_HARM, reduce_harm.ToString(), null,
            ResConfig.ADD_VALUE, false, true, false, true));
        return mBuilder.ToString();
    }

    //升级所需经验值 鸾凰没有下级 返回最大
    public int GetUplevelNeedExp(int current_level)
    {
        // int.MaxValue stands for having no next level. Otherwise the first table entry whose
        // level equals current_level + 1 gives the cost.
        int needExp = int.MaxValue;
        using (List<YalongUpgrade>.Enumerator upgrade = DB.YalongUpgradeList.GetEnumerator())
        {
            while (upgrade.MoveNext())
            {
                YalongUpgrade temp = upgrade.Current;
                if (temp.level == current_level + 1)
                {
                    needExp = temp.exp;
                    break;
                }
            }
        }
        return needExp;
    }

    #region 升级吞噬相关
    public List<int> GetEnEatEquips()
    {
        // Collects the ids of pets not placed in any slot, in the order they appear in the pet
        // list.
        List<int> en_eat_equips = new List<int>();

        foreach (ChYalong chyalong in model.YalongInfo.yalongs)
        {
            YalongBase yalong_base = DB.YalongBaseMap[chyalong.yalong_id];
            if (model.GetFushen(chyalong.id) == null)
            {
                en_eat_equips.Add(chyalong.id);
            }
        }
        return en_eat_equips;
    }
    public List<PetEatEquipItemData> initEquipItemData(List<int> en_eat_equips)
    {
        List<PetEatEquipItemData> result = new List<PetEatEquipItemData>();

        // order_by records input position starting at 1; the sort below does not use it.
        int order_by = 1;
        foreach (int ch_equip_id in en_eat_equips)
        {
            ChYalong yalong = model.GetYalong(ch_equip_id);
            YalongBase yalong_base = DB.YalongBaseMap[yalong.yalong_id];

            PetEatEquipItemData data = new PetEatEquipItemData();
            data.order_by = order_by;
            data.ch_equip_id = ch_equip_id;
            data.equip_id = yalong_base.id;
            data.equip_num = 1;
            data.add_exp = yalong_base.exp;
            data.quality = yalong_base.quality;
            data.is_en_stack = false;
            result.Add(data);
            order_by++;
        }

        // Orders the list weakest first: ascending quality, then ascending aptitude. List.Sort is
        // not stable, so entries that compare equal may end up in any order.
        result.Sort(EatEquipItemCmp);
        return result;
    }
    ///装备物品比较
    static int EatEquipItemCmp(object base_a, object base_b)
    {
        PetEatEquipItemData a = (PetEatEquipItemData)base_a;
        PetEatEquipItemData b = (PetEatEquipItemData)base_b;
        int CH_a = PluginMM.yalong.model.GetYalong(a.ch_equip_id).aptitude;
        int CH_b = PluginMM.yalong.model.GetYalong(b.ch_equip_id).aptitude;
        if (a.quality == b.quality)
        {
            if (CH_a == CH_b)
            {
                return 0;
            }
            else if (CH_a < CH_b)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
        else
        {
            if (a.quality < b.quality)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
    }

    /// <summary>
    /// Tops up the caller's selection in place and returns whether any examined candidate was
    /// rejected by isEnAutoEatEquip.
    /// </summary>
    public bool OnClickAutoSelEatEquips
        (int en_eat_exp, ref List<PetEatEquipItemData> sel_eat_equips_info, ChYalong chyalong)
    {
        // Candidates are rebuilt on each call and come sorted weakest first, so the auto pick
        // feeds the cheapest pets.
        List<int> en_eat_equips = GetEnEatEquips();
        List<PetEatEquipItemData> equip_item_data_list = initEquipItemData(en_eat_equips);
        int curr_trans_exp = 0;
        bool has_uneatable = false;
        foreach (PetEatEquipItemData equip_data in sel_eat_equips_info)
        {
            curr_trans_exp += equip_data.add_exp;
        }
        // Stops once the caller's list reaches five entries; a list that already holds five or
        // more gets nothing added.
        for (int i = 0; sel_eat_equips_info.Count < 5 && i < equip_item_data_list.Count; i++)
        {

            PetEatEquipItemData equip_data = equip_item_data_list[i];
            // Entries the caller has already chosen are passed over.
            if (sel_eat_equips_info.Contains(equip_data))
            {
                continue;
            }
            YalongBase tmp_yalong_base = DB.YalongBaseMap[equip_data.equip_id];
            bool is_can_eat = isEnAutoEatEquip(tmp_yalong_base, PluginMM.yalong.model.GetYalong(equip_data.ch_equip_id), chyalong);
            
            // Ineligible candidates are skipped but flagged, so the caller learns that some pets
            // were held back. Candidates after the cap is reached are never examined.
            if (!is_can_eat)
            {
                has_uneatable = true;
                continue;
            }
            curr_trans_exp += equip_data.add_exp;
            sel_eat_equips_info.Add(equip_data);
        }
        return has_uneatable;
    }
    #endregion

    #region 可吞噬判定
    /// <summary>
    /// 是否能自动吞噬的装备
    /// </summary>
    public bool isEnAutoEatEquip(YalongBase yalong_base, ChYalong select_yalong, ChYalong chyalong)
    {

        bool can_eat_equip = false;
        // The system config lists which qualities may be fed; a null list allows none.
        List<int> eat_qualitys = PluginMM.system.model.sys_config.yalong_upgrade_set;
        bool in_set_quality = eat_qualitys != null ? eat_qualitys.Contains(yalong_base.quality) : false;
        if (!in_set_quality)
        {
            can_eat_equip = false;
        }
        else 
        {
            // The food must also be no higher in quality and no higher in aptitude than the pet
            // being fed. For example, with allowed qualities {1, 2}, food of quality 2 and
            // aptitude 50 may feed a quality-3 pet with aptitude 60, but not one with aptitude 40.
            bool is_equip_less = yalong_base.quality <= DB.YalongBaseMap[chyalong.yalong_id].quality;
            if (!is_equip_less)
            {
                can_eat_equip = false;
            }
            else
            {
                bool is_aptitude_less = select_yalong.aptitude <= chyalong.aptitude;
                can_eat_equip = is_aptitude_less;
            }
        }
        return can_eat_equip;
    }
    #endregion
}
