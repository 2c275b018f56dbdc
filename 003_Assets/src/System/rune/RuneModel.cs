/*
 * Keeps the client's copy of the player's rune bars: 13 bars, keyed 0 to 12, each holding one slot
 * per equip sort id from 1070 to 1075. OnAppInit builds this empty grid and registers handlers for
 * four server replies. Send methods build and send requests; the receive handlers rewrite slots
 * and then raise events. A full info reply rebuilds the grid, then passes the equipped items to
 * the equipment model. Helper methods answer auto-select settings and slot lookups.
 */
using System;
using System.Collections;
using System.Collections.Generic;


using GamePlugins;
using entity;




public class RuneModel : Model
{
    public RuneControl control;
    /// <summary>
    /// Outer key is the bar id and inner key is the equip sort id. Every slot is filled in advance,
    /// so code that indexes a slot never meets a missing key while the grid is built.
    /// </summary>
    private Dictionary<int, Dictionary<int, entity.RuneItem>> _rune_item_bars_dic = new Dictionary<int, Dictionary<int, entity.RuneItem>>();
    public Dictionary<int, Dictionary<int, entity.RuneItem>> rune_item_bars_dic { get { return _rune_item_bars_dic; } }

    public event Action RuneItemsGetEvent;//符文信息获取事件
    public event Action RuneItemUpdateEvent;//符文刷新事件
    public event Action<string, float> RuneUpgradeOKEvent;//符文升级成功事件

    public override void OnAppInit()
    {
        // The grid exists before any reply arrives, so RecvUpdateRuneItem and
        // GetRuneItemByBidAndEsort can index it straight away.
        InitRuneItemBars(_rune_item_bars_dic);

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_RUNE_GET_INFO, RecvGetRuneInfo, typeof(PackRune.M2C_RUNE_GET_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_RUNE_ITEM_UPDATE, RecvUpdateRuneItem, typeof(PackRune.M2C_RUNE_ITEM_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_RUNE_DRESS, RecvDressRune, typeof(PackRune.M2C_RUNE_DRESS));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_RUNE_UPGRADE, RecvUpgradeRune, typeof(PackRune.M2C_RUNE_UPGRADE));
    }

    public override void OnRestart()
    {
        // This empties the grid completely. Until InitRuneItemBars runs again, for example from
        // RecvGetRuneInfo, indexing a bar throws KeyNotFoundException.
        _rune_item_bars_dic.Clear();
    }

    /// <summary>
    /// Clears the given dictionary and refills it with 13 × 6 = 78 placeholder items that have only
    /// equip_sort_id set. Being static, it works on any dictionary passed in, not only this
    /// model's.
    /// </summary>
    public static void InitRuneItemBars(Dictionary<int, Dictionary<int, entity.RuneItem>> rune_item_bars_dic)
    {
        //清理
        rune_item_bars_dic.Clear();

        //实例化
        for (int i = 0; i <= 12; i++)
        {
            Dictionary<int, entity.RuneItem> rune_items = new Dictionary<int, entity.RuneItem>();
            rune_item_bars_dic[i] = rune_items;

            for (int k = 1070; k <= 1075; k++)
            {
                entity.RuneItem rune_item = new entity.RuneItem();
                rune_item.equip_sort_id = k;

                rune_items[k] = rune_item;
            }
        }
    }

    /// <summary>
    /// 请求获取符文信息
    /// </summary>
    public void SendGetRuneInfo()
    {
        PackRune.C2M_RUNE_GET_INFO ask = new PackRune.C2M_RUNE_GET_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_RUNE_GET_INFO, ask);
    }

    /// <summary>
    /// 接受获取符文信息
    /// </summary>
    private void RecvGetRuneInfo(object obj)
    {
        PackRune.M2C_RUNE_GET_INFO ack = obj as PackRune.M2C_RUNE_GET_INFO;

        // The reset runs first, so any slot missing from the reply goes back to an empty
        // placeholder instead of keeping old data.
        InitRuneItemBars(_rune_item_bars_dic);

        Dictionary<int, int> equip_dic = new Dictionary<int, int>();

        foreach(PackRune.RuneItemBar item_bar in ack.itembars)
        {
            // The server's bar_id must be from 0 to 12, or the indexer throws.
            Dictionary<int, entity.RuneItem> rune_dic = _rune_item_bars_dic[item_bar.bar_id];

            foreach(PackRune.RuneItem pr in item_bar.items)
            {
                entity.RuneItem rune = new entity.RuneItem();
                ConvertUtils.CopyProbufFields(pr, rune);
                // Records only slots that hold equipment. If a ch_equip_id appears twice, the last
                // equip_id wins.
                if(rune.ch_equip_id > 0)
                {
                    equip_dic[rune.ch_equip_id] = rune.equip_id;
                }

                // The slot now holds a new object, so references to the old placeholder are stale.
                // A sort id outside 1070 to 1075 adds a new key.
                rune_dic[pr.equip_sort_id] = rune;
            }
        }

        // The equipment model is called only when at least one rune is equipped.
        if(equip_dic.Count != 0)
        {
            PluginMM.equipControl.model.GetEquipsInfo(equip_dic);
        }

        if (null == RuneItemsGetEvent)
            return;

        RuneItemsGetEvent();
    }

    private void RecvUpdateRuneItem(object obj)
    {
        PackRune.M2C_RUNE_ITEM_UPDATE ack = obj as PackRune.M2C_RUNE_ITEM_UPDATE;

        Dictionary<int, entity.RuneItem> rune_items = _rune_item_bars_dic[ack.bar_id];
        // This copies into the existing object in place, so both keys must already exist or
        // KeyNotFoundException is thrown.
        entity.RuneItem rune_item = rune_items[ack.item.equip_sort_id];

        ConvertUtils.CopyProbufFields(ack.item, rune_item);

        if (null == RuneItemUpdateEvent)
            return;

        RuneItemUpdateEvent();
    }

    /// <summary>
    /// 请求穿戴符文
    /// </summary>
    public void SendDressRune(int bar_id, int equip_id, int ch_equip_id)
    {
        PackRune.C2M_RUNE_DRESS ask = new PackRune.C2M_RUNE_DRESS();

        ask.bar_id = bar_id;
        ask.equip_id = equip_id;
        ask.ch_equip_id = ch_equip_id;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_RUNE_DRESS, ask);
    }

    private void RecvDressRune(object obj)
    {
        PackRune.M2C_RUNE_DRESS ack = obj as PackRune.M2C_RUNE_DRESS;
   }

    /// <summary>
    /// 请求升级符文
    /// </summary>
    public void SendUpgradeRune(int bar_id, entity.RuneItem rune_item, entity.EquipBase equip_base, List<int> eat_ch_equip_ids)
    {
        PackRune.C2M_RUNE_UPGRADE ask = new PackRune.C2M_RUNE_UPGRADE();
        
        ask.bar_id = bar_id;
        // The sort id comes from equip_base, but both equipment ids come from the slot's current
        // rune_item.
        ask.equip_sort_id = equip_base.equip_sort_id;
        ask.equip_id = rune_item.equip_id;
        ask.ch_equip_id = rune_item.ch_equip_id;
        ask.eat_ch_equip_ids = eat_ch_equip_ids;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_RUNE_UPGRADE, ask);
    }

    private void RecvUpgradeRune(object obj)
    {
        PackRune.M2C_RUNE_UPGRADE ack = obj as PackRune.M2C_RUNE_UPGRADE;

        if (null == RuneUpgradeOKEvent)
            return;

        // Missing effect fields default to "" and 0.
        RuneUpgradeOKEvent(ack.get_effect_type ?? "", ack.get_effect_value ?? 0);
    }

    /// <summary>
    /// 是否自动选择符文配置
    /// </summary>
    public bool IsAutoSelSetRune(entity.EquipBase equip_base)
    {
        // This compares the equipment's id, not its sort id.
        int equip_id = equip_base.id;
        List<int> rune_upgrade_set = PluginMM.system.model.sys_config.rune_upgrade_set;
        if (null == rune_upgrade_set)
            return false;

        foreach (DictionaryEntry kv in entity.RuneConfig.auto_sel_set_items)
        {
            Hashtable equip_table = kv.Value as Hashtable;
            // The config's "index" is 1-based: index 3 reads rune_upgrade_set[2]. Only a value of
            // 1 enables that entry.
            int item_index = System.Convert.ToInt32(equip_table["index"]) - 1;
            if (rune_upgrade_set[item_index] != 1)
                continue;

            // An enabled entry matches by an explicit id list, or by quality when the sort id
            // counts as a rune. The first match returns true.
            if (equip_table.ContainsKey("equipIds") && (equip_table["equipIds"] as Hashtable).ContainsValue(equip_id))
            {
                return true;
            }

            if (EquipUtils.IsRune(equip_base.equip_sort_id)
                && equip_table.ContainsKey("quality")
                && (equip_table["quality"] as Hashtable).ContainsValue(equip_base.quality))
            {
                return true;
            }
        }

        return false;
    }

    public bool isEnAutoEatEquip(entity.EquipBase equip_base)
    {
        return IsAutoSelSetRune(equip_base);
    }

    /// <summary>
    /// 通过装备ID查看是否被装备到符文里
    /// </summary>
    public int getBarIdByCheid(int ch_equip_id, ulong gcid = 0)
    {
        // Both 0 (no equipment) and "not found" give -1.
        if (ch_equip_id == 0) return -1;
        // This reads the bars from the other_role model for the given gcid, not this model's
        // field, which the local variable hides. The scan goes by bar, then by sort id, so the
        // lowest matching bar id is returned.
        Dictionary<int, Dictionary<int, entity.RuneItem>> _rune_item_bars_dic = PluginMM.other_role.model.GetRuneItemBars(gcid, true);

        for (int bar_id = 0; bar_id <= 12; bar_id++)
        {
            Dictionary<int, entity.RuneItem> rune_items = _rune_item_bars_dic[bar_id];
            for (int sort_id = 1070; sort_id <= 1075; sort_id++)
            {
                entity.RuneItem rune_item = rune_items[sort_id];
                if (rune_item.ch_equip_id == ch_equip_id)
                {
                    return bar_id;
                }
            }
        }
        return -1;
    }

    public entity.RuneItem GetRuneItemByBidAndEsort(int bar_id, int equip_sort_id)
    {
        // A negative bar_id, such as -1 from getBarIdByCheid, gives null. Keys that are missing
        // still throw.
        if (bar_id >= 0)
        {
            Dictionary<int, entity.RuneItem> rune_items = _rune_item_bars_dic[bar_id];
            entity.RuneItem rune_item = rune_items[equip_sort_id];
            return rune_item;
        }
        else
        {
            return null;
        }
    }
}
