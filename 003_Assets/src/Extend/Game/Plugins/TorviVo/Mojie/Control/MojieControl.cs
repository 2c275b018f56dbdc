/*
 * Works out a role's ring bonuses, decides whether the main panel's "jewelry_up" flag is lit, and
 * picks package equipment to feed to the ring. OnAppInit hooks CheckRedDot to three update events,
 * so the flag is recomputed whenever ring info, role data or the package changes. GetUpLevelAttrib
 * and GetRingAddEffect read a role's ring view info together with the config tables.
 * GetEnEatEquips groups eligible package items by equip id, initEquipItemData turns that grouping
 * into a sorted entry list, and OnClickAutoSelEatEquips fills a selection from that list until an
 * experience target is reached.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;

public partial class MojieControl : Control
{

    /// <summary>
    /// Holds the main role's ring state (RingUpgradeInfo, equipped ring id, refinement configs); it
    /// is dereferenced in OnAppInit, so it must be assigned before that call.
    /// </summary>
    public MojieModel model;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        // CheckRedDot takes no arguments and re-reads all current state, so any one of these three
        // events is enough to refresh the flag.
        model.EventInfoUpdate += CheckRedDot;
        PluginMM.role.model.RoleChangeEvent += CheckRedDot;
        PluginMM.packageControl.model.OnPackageUpdate += CheckRedDot;
    }

    /// <summary>
    /// Returns the effect values of the highest refinement level, at or below the stored one, whose
    /// quality requirement the ring's equipment meets; returns null when there is no view info, the
    /// level is negative, or another role has no jewelry bar item.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Hashtable GetUpLevelAttrib(ulong gcid)
    {
        PackRing.ch_ring_view_info tmp_ring_info = PluginMM.other_role.model.GetMojieLevel(gcid);//角色道戒的全部信息
        if (tmp_ring_info == null || tmp_ring_info.jinglian_level < 0)
            return null;

        int tmp_ring_ch_equip_id = 0;
        // Another role's ring equip id comes from that role's jewelry bar; the main role's comes
        // from its own model.
        if (!ObjUtils.IsSelfRole(gcid))
        {
            entity.ChItemBar tmp_ring_info_bar = PluginMM.other_role.model.GetOtherChItem(gcid, (int)ItemData.BARTYPE.JEWELRY_BAR);
            if (tmp_ring_info_bar == null)
                return null;
            tmp_ring_ch_equip_id = tmp_ring_info_bar.equip_id;
        }
        else
        {
            tmp_ring_ch_equip_id = model.GetRingEquipId();//主角道戒当前使用的装备id
        }

        entity.EquipBase tmp_equip_base = DB.EquipBaseMap[tmp_ring_ch_equip_id];
        int tmp_jinglian_level = tmp_ring_info.jinglian_level == null ? 0 : (int)tmp_ring_info.jinglian_level;

        entity.RingJinglian tmp_jinglian_base_current = model.GetJinglianBase(tmp_jinglian_level);
        // Example: stored level 5, equipment quality 3, levels 5 and 4 need quality 4 and level 3
        // needs 3, so the loop steps down twice and returns level 3's values. If the level falls
        // below 0, the loop exits with level 0's config still current.
        while (tmp_equip_base.quality < tmp_jinglian_base_current.quality)
        {
            tmp_jinglian_level--;//装备品质不足时，精炼等级逐级回退
            if (tmp_jinglian_level < 0)
                break;
            tmp_jinglian_base_current = model.GetJinglianBase(tmp_jinglian_level);
        }

        return tmp_jinglian_base_current.jinglian_effect_values;
    }

    /// <summary>
    /// Totals the effects of every completed upgrade level below the current one, plus the
    /// activated slots of the current level; returns null only when the role has no view info.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public entity.Effects GetRingAddEffect(ulong gcid)
    {
        entity.Effects tmp_values = new entity.Effects();

        PackRing.ch_ring_view_info tmp_ring_info = PluginMM.other_role.model.GetMojieLevel(gcid);
        if (tmp_ring_info == null)
            return null;

        // Example: at level 2, configs 0 and 1 contribute all of their upgrade_equip effects plus
        // both of their kill_force values.
        for (int i = 0; i < tmp_ring_info.level; i++)//等级效果加成
        {
            entity.RingUpgrade tmp_info = DB.RingUpgradeMap[i];
            foreach (var item in tmp_info.upgrade_equip)
            {
                entity.Effects tmp_data = new entity.Effects();//当前对象
                System.Collections.Hashtable tmp_conf_equip = (System.Collections.Hashtable)item;
                ConvertUtils.SetProperty(tmp_data, tmp_conf_equip);
                EntityUtils.EntityObjSum(ref tmp_values, tmp_data);
            }
            tmp_values.kill_force += tmp_info.kill_force + tmp_info.kill_force_tupo;
        }

        entity.RingUpgrade tmp_ring_upgrade = DB.RingUpgradeMap[tmp_ring_info.level];
        // The current level's breakthrough kill force is added unless tupostatus is 2.
        if (tmp_ring_info.tupostatus != 2)
            tmp_values.kill_force += tmp_ring_upgrade.kill_force_tupo;

        foreach (int index in tmp_ring_info.active_indexes)
        {
            entity.Effects tmp_data = new entity.Effects();
            // active_indexes are 1-based, so index 1 reads upgrade_equip[0].
            System.Collections.Hashtable tmp_conf_equip = (System.Collections.Hashtable)tmp_ring_upgrade.upgrade_equip[index - 1];
            ConvertUtils.SetProperty(tmp_data, tmp_conf_equip);
            EntityUtils.EntityObjSum(ref tmp_values, tmp_data);
        }

        return tmp_values;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void CheckRedDot()
    {
        bool saveread = false;
        PackRing.M2C_RING_GET_BASE_INFO ring_info = model.RingUpgradeInfo;
        bool tmp_has_tupo = PluginMM.func_open.IsFuncOpen((int)FuncOpen.MOJIE_LEVEL);//首先是否开放
        if (!tmp_has_tupo || ring_info == null || PluginMM.mojie.model.GetRingEquipId() == 0)
        {
            // The flag is written as false here so an earlier true is cleared.
            MainRolePanel.AddLeftFlags("jewelry_up", saveread);
            return;
        }

        entity.RingUpgrade tmp_ring_info = DB.RingUpgradeMap[ring_info.level];

        // With no config for the next level, only the refinement check below can light the flag.
        if (DB.RingUpgradeMap.HasKey(ring_info.level + 1))
        {
            // tupostatus 2 takes the breakthrough branch, which needs only enough gold.
            bool tmp_is_tupo = ring_info.tupostatus == 2;
            if (!tmp_is_tupo)
            {
                bool tmp_all_active = true;
                int tmp_equip_id = 0, tmp_equip_num = 0;
                int i = 1;
                foreach (var equip in tmp_ring_info.upgrade_equip)
                {
                    // Only the first four slots count, and i starts at 1 to match the 1-based
                    // active_indexes.
                    if (i > 4)
                        break;
                    Hashtable item = (Hashtable)equip;
                    tmp_equip_id = ConvertUtils.ToInt(item["id"].ToString());
                    tmp_equip_num = ConvertUtils.ToInt(item["num"].ToString());
                    entity.EquipBase tmp_equip_base = DB.EquipBaseMap[tmp_equip_id];
                    if (!ring_info.active_indexes.Contains(i))
                    {
                        tmp_all_active = false;
                        int num = PluginMM.packageControl.model.GetEquipNumberByID(tmp_equip_id, false);
                        // One unactivated slot whose required equipment is already held in enough
                        // quantity is enough to light the flag.
                        if (num >= tmp_equip_num)
                            saveread = true;
                    }
                    i++;
                }
                // The silver upgrade only counts once every one of the first four slots is active;
                // an empty upgrade_equip list also leaves tmp_all_active true.
                if (!saveread && tmp_all_active && PluginMM.role.model.role.silver >= tmp_ring_info.upgrade_cost)
                    saveread = true;
            }
            else//可以突破
            {
                if (PluginMM.role.model.role.gold >= tmp_ring_info.upgrade_tupocost)
                    saveread = true;
            }
        }

        if (!saveread)
        {
            int lv = model.RingUpgradeInfo.jinglian_level;
            // Refinement is treated as finished when the level reaches the overall maximum or the
            // maximum allowed for the equipped ring's quality.
            bool tmp_is_max = lv >= model.GetMaxLevel() || model.IsQualityMaxLevel(DB.EquipBaseMap[PluginMM.mojie.model.GetRingEquipId()].quality, lv);
            if (!tmp_is_max)
            {
                Hashtable tmp_conf_ht = GetEnEatEquips();
                if (tmp_conf_ht != null && tmp_conf_ht.Count > 0)//是否有可以吞噬的装备
                    saveread = true;
            }
        }

        MainRolePanel.AddLeftFlags("jewelry_up", saveread);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Hashtable GetEnEatEquips()
    {
        Hashtable tmp_conf_ht = new Hashtable();
        Dictionary<int, entity.ChItemPackage> tmp_package_ht = PluginMM.packageControl.model.packageDic;
        foreach (var item in tmp_package_ht.Keys)
        {

            entity.ChItemPackage tmp_item = tmp_package_ht[item];
            int tmp_equip_id = tmp_item.equip_id;
            entity.EquipBase tmp_equip_base = DB.EquipBaseMap[tmp_equip_id];
            bool tmp_conf_canuse = isEnEatEquip(tmp_equip_base);
            if (!tmp_conf_canuse)
                continue;
            if (tmp_equip_base.stack_num == 1)
            {//单堆叠装备
                // A Hashtable indexer returns null for a missing key, so the first item of an id
                // gets a new list, which is then stored.
                List<int> tmp_ch_equips = tmp_conf_ht[tmp_equip_id] as List<int>;
                if (tmp_ch_equips == null)
                {
                    tmp_ch_equips = new List<int>();
                }
                if (!tmp_conf_ht.ContainsKey(tmp_equip_id))
                {
                    tmp_conf_ht[tmp_equip_id] = tmp_ch_equips;
                }
                tmp_ch_equips.Add(tmp_item.ch_equip_id);
            }
            else
            {//堆叠装备
                // The running total is stored as a boxed int and read back through ToString.
                if (tmp_conf_ht.ContainsKey(tmp_equip_id))
                    tmp_conf_ht[tmp_equip_id] = (ConvertUtils.ToInt(tmp_conf_ht[tmp_equip_id].ToString()) + tmp_item.stack_num);
                else
                    tmp_conf_ht[tmp_equip_id] = tmp_item.stack_num;
            }
        }
        return tmp_conf_ht;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool isEnEatEquip(entity.EquipBase equip_base)
    {
        bool tmp_result = false;
        // Equipment qualifies exactly when its sort id is MOJIE.
        if (equip_base.equip_sort_id != (int)ItemData.SORTID.MOJIE)
        {
            tmp_result = false;
        }
        else
        {
            tmp_result = true;
        }
        return tmp_result;
    }

    /// <summary>
    /// 将可吞噬装备数据转为特定数据结构
    /// </summary>
    /// <param name="ht_en_eat_equips"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<PetEatEquipItemData> initEquipItemData(Hashtable ht_en_eat_equips)
    {
        // Depends on GetEnEatEquips' value types: each non-stacking piece becomes its own entry
        // with equip_num 1, and each stacking id becomes one entry with ch_equip_id 0 and the
        // total count. order_by follows Hashtable enumeration order, before sorting.
        List<PetEatEquipItemData> tmp_items = new List<PetEatEquipItemData>();
        int order_by = 1;
        foreach (System.Collections.DictionaryEntry item in ht_en_eat_equips)
        {

            int tmp_equip_id = ConvertUtils.ToInt(item.Key.ToString());
            entity.EquipBase tmp_equip_base = DB.EquipBaseMap[tmp_equip_id];
            if (tmp_equip_base.stack_num == 1)
            {

                List<int> tmp_equips = item.Value as List<int>;
                // The experience for one piece is computed once per id and reused for each copy.
                int onceaddexp = GetAddExpByEquip(tmp_equip_id, 1);
                for (int num = 0; num < tmp_equips.Count; num++)
                {
                    PetEatEquipItemData tmp_ee_item = new PetEatEquipItemData();
                    tmp_ee_item.order_by = order_by;
                    tmp_ee_item.ch_equip_id = tmp_equips[num];
                    tmp_ee_item.equip_id = tmp_equip_id;
                    tmp_ee_item.equip_num = 1;
                    tmp_ee_item.add_exp = onceaddexp;
                    tmp_ee_item.quality = tmp_equip_base.quality;
                    tmp_ee_item.is_en_stack = false;
                    tmp_items.Add(tmp_ee_item);
                    order_by++;
                }
            }
            else
            {
                int num = ConvertUtils.ToInt(item.Value.ToString());
                PetEatEquipItemData tmp_ee_item = new PetEatEquipItemData();
                tmp_ee_item.order_by = order_by;
                tmp_ee_item.ch_equip_id = 0;
                tmp_ee_item.equip_id = tmp_equip_id;
                tmp_ee_item.equip_num = num;
                tmp_ee_item.add_exp = GetAddExpByEquip(tmp_equip_id, num);
                tmp_ee_item.quality = tmp_equip_base.quality;
                tmp_ee_item.is_en_stack = true;
                tmp_items.Add(tmp_ee_item);
                order_by++;
            }
        }
        // Sorts below-Orange items first, then by ascending add_exp within the same quality band.
        tmp_items.Sort(EatEquipItemCmp);//排序
        return tmp_items;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetAddExpByEquip(int equip_id, int equip_num)
    {
        entity.EquipBase tmp_equip_conf = DB.EquipBaseMap[equip_id];
        // Experience scales linearly: add_ring_exp 20 with 3 pieces gives 60.
        int tmp_equip_exp = tmp_equip_conf.add_ring_exp * equip_num;
        return tmp_equip_exp;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static int EatEquipItemCmp(System.Object a, System.Object b)
    {
        int n = 0;
        // g is false only when a is below Orange and b is Orange or above, which puts a first.
        bool g = ((PetEatEquipItemData)a).quality >= (int)ItemData.Quality.Orange || ((PetEatEquipItemData)b).quality < (int)ItemData.Quality.Orange;

        if (!g)
        {
            //低于橙色的物品排前面
            n = -1;
        }
        else
        {
            // Here g is false only when a is Orange or above and b is below, which puts a after b.
            // Example: both below Orange with add_exp 30 and 50 gives -1.
            g = ((PetEatEquipItemData)a).quality < (int)ItemData.Quality.Orange || ((PetEatEquipItemData)b).quality >= (int)ItemData.Quality.Orange;
            if (!g)
            {
                n = +1;
            }
            else
            {
                //品质同档时，经验低的排前面
                if (((PetEatEquipItemData)a).add_exp > ((PetEatEquipItemData)b).add_exp)
                    n = +1;
                else if (((PetEatEquipItemData)a).add_exp == ((PetEatEquipItemData)b).add_exp)
                    n = 0;
                else
                    n = -1;
            }
        }
        return n;
    }
    /// <summary>
    /// 自动选取可吃装备
    /// </summary>
    /// <param name="sel_eat_equips_info"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool OnClickAutoSelEatEquips(int en_eat_exp, ref List<PetEatEquipItemData> sel_eat_equips_info)
    {
        // Candidates are rebuilt from the current package on each call, already in sorted order.
        Hashtable tmp_ht_res = GetEnEatEquips();
        List<PetEatEquipItemData> tmp_items = initEquipItemData(tmp_ht_res);
        int sel_eat_exp = 0;
        bool has_skip = false;

        foreach (var item in sel_eat_equips_info)
        {
            sel_eat_exp += item.add_exp;
        }

        // If the existing selection already meets the target, it is left unchanged and false is
        // returned.
        if (sel_eat_exp >= en_eat_exp)
            return false;

        // The cap of 5 counts entries that were already selected. Example: target 100, empty
        // selection, eligible experience 30, 40, 50 picks all three (120) and then stops.
        for (int i = 0; sel_eat_equips_info.Count < 5 && i < tmp_items.Count; i++)//最多选取5个装备
        {
            PetEatEquipItemData tmp_item = tmp_items[i];

            if (sel_eat_equips_info.Contains(tmp_item))
                continue;

            entity.EquipBase tmp_equip_base = DB.EquipBaseMap[tmp_item.equip_id];

            // Items whose quality is not auto-eatable are passed over, and the returned flag
            // records that at least one was skipped.
            if (!isEnAutoEatEquip(tmp_equip_base))
            {
                has_skip = true;
                continue;
            }

            sel_eat_exp += tmp_item.add_exp;
            sel_eat_equips_info.Add(tmp_item);

            if (sel_eat_exp >= en_eat_exp)
                break;
        }
        return has_skip;

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool isEnAutoEatEquip(entity.EquipBase equip_base)//是否可以被自动吞噬
    {
        bool tmp_result = false;
        // Reads RingUpgradeInfo.jlconf, so ring info must already be loaded; an item qualifies
        // when its quality value is listed there.
        if (!model.RingUpgradeInfo.jlconf.Contains(equip_base.quality))
        {
            tmp_result = false;
        }
        else
        {
            tmp_result = true;
        }
        return tmp_result;
    }
}
