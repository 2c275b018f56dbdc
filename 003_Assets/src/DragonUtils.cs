using System.Collections.Generic;
using UnityEngine;
using entity;

// 神兽 (龙) 装备工具: 4 只神兽, 每只 4 个装备格, 栏位 81..96 (ChItemDefs.EQUIPBAR_POS_DRAGON_x_y),
// 第 y 格穿 EquipDefs.EQUIP_SORT_ID_DRAGON_y 类的装备
public static class DragonUtils
{
    const int POS_NUM = 4;

    // 栏位 -> 神兽 id (1..4)
    public static int GetDragonIdByItembar(int order_by)
    {
        return (order_by - ChItemDefs.EQUIPBAR_POS_DRAGON_BEG) / POS_NUM + 1;
    }

    // 栏位 -> 神兽身上的第几格 (1..4)
    public static int GetEquipBarPosByItembar(int order_by)
    {
        return (order_by - ChItemDefs.EQUIPBAR_POS_DRAGON_BEG) % POS_NUM + 1;
    }

    // 栏位 -> 可穿的装备类型
    public static int GetItemSortidByOrderby(int order_by)
    {
        return EquipDefs.EQUIP_SORT_ID_DRAGON_BEG + GetEquipBarPosByItembar(order_by) - 1;
    }

    public static bool IsItemCanEquip(int equip_sort_id, int order_by)
    {
        return equip_sort_id == GetItemSortidByOrderby(order_by);
    }

    // 精炼上限 (按品质; quality < 0 时为最高的上限)
    public static int GetJinglianMaxLev(int quality)
    {
        List<int> levs = EquipConfig.jinglian_zizhi2max_lev_for_dragon;
        if (levs == null || levs.Count == 0)
            return 0;
        if (quality < 0)
            return levs[levs.Count - 1];
        if (quality == 0)
            return 0;
        return levs[Mathf.Min(quality, levs.Count) - 1];
    }

    // 背包里有没有这类装备中品质更高的
    public static bool IsHasBetterDragonEquipExe(int equip_sort_id, int quality)
    {
        foreach (ChItemPackage item in PluginMM.packageControl.model.packageDic.Values)
        {
            if (item.ch_equip_id <= 0 || item.stack_num <= 0)
                continue;
            EquipBase equip_base = DB.EquipBaseMap[item.equip_id];
            if (equip_base != null && equip_base.equip_sort_id == equip_sort_id && equip_base.quality > quality)
                return true;
        }
        return false;
    }

    // 这个栏位在背包里有没有可穿的装备
    public static bool IsHasEnDressZhBeiByItemBar(ChItemBar bar)
    {
        if (bar == null)
            return false;
        int equip_sort_id = GetItemSortidByOrderby(bar.order_by);
        foreach (ChItemPackage item in PluginMM.packageControl.model.packageDic.Values)
        {
            if (item.ch_equip_id <= 0 || item.stack_num <= 0 || item.ch_equip_id == bar.ch_equip_id)
                continue;
            EquipBase equip_base = DB.EquipBaseMap[item.equip_id];
            if (equip_base != null && equip_base.equip_sort_id == equip_sort_id)
                return true;
        }
        return false;
    }

    // 第 posid 格 (所有神兽的同一格) 有没有可换上的装备 (不算已穿的 ch_equip_id)
    public static bool IsHasChangeDressZhBei(int posid, int ch_equip_id)
    {
        int equip_sort_id = EquipDefs.EQUIP_SORT_ID_DRAGON_BEG + posid - 1;
        foreach (ChItemPackage item in PluginMM.packageControl.model.packageDic.Values)
        {
            if (item.ch_equip_id <= 0 || item.stack_num <= 0 || item.ch_equip_id == ch_equip_id)
                continue;
            EquipBase equip_base = DB.EquipBaseMap[item.equip_id];
            if (equip_base != null && equip_base.equip_sort_id == equip_sort_id)
                return true;
        }
        return false;
    }

    // 各神兽身上穿着这类装备的栏位 (可互换)
    public static List<CanDressItem> GetSameEquipsortBar(int equip_sort_id)
    {
        var list = new List<CanDressItem>();
        for (int order_by = ChItemDefs.EQUIPBAR_POS_DRAGON_BEG; order_by <= ChItemDefs.EQUIPBAR_POS_DRAGON_END; ++order_by)
        {
            if (GetItemSortidByOrderby(order_by) != equip_sort_id)
                continue;
            ChItemBar bar = PluginMM.equipBarControl.model.GetItemBar(order_by);
            if (bar == null || bar.ch_equip_id <= 0)
                continue;
            CanDressItem item = new CanDressItem();
            item.barinfo = bar;
            list.Add(item);
        }
        return list;
    }

    // 装备部位名 (语言表的键名按加成效果名的写法)
    public static string GetDragonBuweiName(int equip_sort_id)
    {
        return Lang.GetString("dragon_buwei_" + equip_sort_id);
    }

    // 神兽加成效果名 (同装备的加成效果名)
    public static string GetDragonEffectstr(string effect_type)
    {
        return Lang.GetString("equip_add_effect_" + effect_type);
    }

    // 神兽列表的一项: 返回玩家的这只神兽 (未激活为 null); 头像的子控件名不在代码里
    public static ChDragon UpdateDragonHead(GameObject item, DragonBase dragon_base)
    {
        return PluginMM.dragon.model.GetChDragon(dragon_base.id);
    }

    // 装备格上的套装标记: 装备属于以这只神兽为目标的套装时显示; 标记的子控件名不在代码里
    public static void SetEquipSuitFlag(GameObject go, EquipBase equip_base, int dragon_id)
    {
    }
}
