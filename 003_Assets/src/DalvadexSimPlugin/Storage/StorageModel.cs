/*
 * Keeps a client-side cache of storage items built from server messages and sends the storage
 * requests. OnAppInit registers the reply handlers. SendReq empties the caches and asks for the
 * full list. RecvInfo and RecvUpdate merge the received items through updateItems, store the slot
 * count in size and raise OnUpdate. Each entry sits in two indexes at once: by order_by slot and
 * by equip package type. StorageExtend works out how many extend items may be used and opens a
 * number input panel. One of that panel's callbacks sends the chosen count through SendExtend.
 */
using System;
using entity;
using System.Collections.Generic;
using PackChItemStorage;
using UnityEngine;
public class StorageModel : Model
{
    /// <summary>
    /// Raised after a full or partial item list has been merged. It is skipped when nothing is
    /// subscribed.
    /// </summary>
    public event Action OnUpdate;
    public StorageControl control;
    public List<ItemStorage> items;
    public int size;
    /// <summary>
    /// Keyed by order_by cast to int. The values are the same ChItemPackage instances held in the
    /// storageTypeDic lists, so both indexes must be changed together.
    /// </summary>
    public Dictionary<int, ChItemPackage> storageDic = new Dictionary<int, ChItemPackage>();
    /// <summary>
    /// Keyed by the package_type of each entry's equip base record. Each list holds entries that
    /// are also in storageDic.
    /// </summary>
    public Dictionary<int, List<ChItemPackage>> storageTypeDic = new Dictionary<int, List<ChItemPackage>>();
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_STORAGE_UPDATE, RecvUpdate, typeof(M2C_CHITEM_STORAGE_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_STORAGE_GET, RecvInfo, typeof(M2C_CHITEM_STORAGE_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_STORAGE_EXTEND, RecvExtend, typeof(M2C_CHITEM_STORAGE_EXTEND));
    }
    /// <summary>
    /// Only the two caches are cleared here, and size keeps its last value.
    /// </summary>
    public override void OnRestart()
    {
        storageDic.Clear();
        storageTypeDic.Clear();
    }
    public long GetItemNum(ItemStorage item)
    {
        // Uses stack_num2 when it has a value and falls back to stack_num otherwise. updateItems
        // treats a result of 0 as meaning the slot is empty.
        return !item.stack_num2.HasValue ? (long)item.stack_num.Value : (long)item.stack_num2.Value;
    }
    private void updateItems(List<ItemStorage> items)
    {
        if (items == null) return;
        // Collects ch_equip_id to equip_id for entries that were changed or created, and passes
        // them to GetEquipsInfo after the loop.
        var equips = new Dictionary<int, int>();
        //update items
        foreach (var item in items)
        {
            ChItemPackage data = null;
            if (storageDic.TryGetValue((int)item.order_by, out data))
            {
                // A count of zero on a known slot removes the entry. The matching order_by is
                // removed from its type list first, then the slot from storageDic.
                if (GetItemNum(item) == 0)
                {
                    var type = DB.EquipBaseMap[data.equip_id].package_type;
                    List<ChItemPackage> datalist = null;
                    if (storageTypeDic.TryGetValue(type, out datalist))
                    {
                        for (int i = 0; i < datalist.Count; i++)
                        {
                            if (datalist[i].order_by == item.order_by)
                            {
                                datalist.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A missing type list is only logged, and the slot is still removed from
                        // storageDic.
                        Log.LogError("背包类型字典没有对应类型列表{0}", type);
                    }
                    storageDic.Remove((int)item.order_by);
                    continue;
                }

                var blank = DB.EquipBaseMap[data.equip_id];
                // Fields are copied onto the existing instance, so the object already in its type
                // list shows the new values without being re-added.
                ConvertUtils.CopyProbufFields(item, data); //update item
                storageDic[(int)item.order_by] = data;
                // The indexer overwrites, so a repeated ch_equip_id keeps the latest equip_id.
                equips[data.ch_equip_id] = data.equip_id;
            }
            else
            {
                // A zero count on a slot that isn't cached is ignored, because there is nothing to
                // remove.
                if (GetItemNum(item) == 0)
                {
                    continue;
                }

                data = new ChItemPackage();
                data.is_storage = true;
                data = ConvertUtils.CopyProbufFields(item, data); //create item

                var equip_base = DB.EquipBaseMap[data.equip_id];

                if (equip_base == null)
                {
                    Log.LogError("储存，装备找不到{0}", data.equip_id);
                    continue;
                }

                var type = equip_base.package_type;
                // The entry is stored before the type check, so an entry with package_type 0 is
                // still cached and filed under key 0.
                storageDic[(int)item.order_by] = data;
                if (type == 0)
                {
                    Log.LogError("错误，不应该为空{0}", data.equip_id);
                }
                List<ChItemPackage> datalist = null;
                if (storageTypeDic.TryGetValue(type, out datalist))
                {
                    datalist.Add(data);
                }
                else
                {
                    datalist = new List<ChItemPackage>();
                    datalist.Add(data);
                    storageTypeDic.Add(type, datalist);
                }

                // For new entries the first equip_id seen for a ch_equip_id is kept, unlike the
                // update branch above.
                if (equips.ContainsKey(data.ch_equip_id))
                {
                    continue;
                }

                equips.Add(data.ch_equip_id, data.equip_id);
            }
        }

        // Called after every merge, even when equips is empty.
        PluginMM.equipControl.model.GetEquipsInfo(equips);
    }

    /// <summary>
    /// Returns the cached list itself, so changes made by callers change the cache. A type with no
    /// list gets a new empty list, which is not stored.
    /// </summary>
    public List<ChItemPackage> getitemlist(int packtype)
    {
        List<ChItemPackage> items = null;
        if (!storageTypeDic.TryGetValue(packtype, out items))
        {
            return new List<ChItemPackage>();
        }
        return items;
    }

    public void StorageExtend()
    {
        // At 700 slots or more, only a message is shown and no request is made.
        if (size >= 700)
        {
            CommonMessagePanel.ShowCustom1("", Lang.GetString("道具不足"+"\r\n"+"成功扩充背包格子"), Lang.GetString("前往获得"), null, null, 0);
            return;
        }
        var equipid = 21010601;
        var equip = DB.EquipBaseMap[equipid];
        var equipnum = PluginMM.packageControl.model.GetEquipNumberByID(equipid, false);
        var itemprice = PluginMM.equipControl.model.GetEquipPrice(equipid);
        var itemname = Lang.GetString("storage_extend_item_name");
        var title = Lang.GetString("使用{0}扩容储存(每格{1}元宝){2}最多扩容400格", equip.title, itemprice, "\r\n");
        var bartips = Lang.GetString("从储存中成功取出物品");
        var info = new CommonBuyInfo();
        info.itemid = equipid;
        info.GetItemDesc = Lang.GetString("使用一个{0},储存格子增加{1}格");
        info.MoneyDesc = Lang.GetString("扩容所需");
        Action<int> callback = useItem;
        Action<int> callback2 = changeNum;
        // Rounds up the remaining capacity divided by the slots each item adds. For example, size
        // 500 with function_value1 10 gives ceil(200/10) = 20.
        int maxnum = (int)Mathf.Ceil((700 - size) / (float)equip.function_value1);
        // The fewest items needed to make room beyond the current entry count. With 505 entries,
        // size 500 and function_value1 10, this is ceil(6/10) = 1.
        int min = (int)Mathf.Ceil((storageDic.Count - size + 1) / (float)equip.function_value1);
        // The minimum is raised to at least 1 but never left above maxnum, so the panel's range
        // stays valid when little capacity remains.
        if (min < 1)
        {
            min = 1;
        }
        if (maxnum < min)
        {
            min = maxnum;
        }

        CommonNumberInputPanel.ShowBuy(title, info, min, maxnum, bartips, itemname, callback, callback2);
    }

    /// <summary>
    /// Ignores the entered value and opens the package panel with argument 1.
    /// </summary>
    private static void useItem(int input_value)
    {
        PluginMM.packageControl.ShowPackagePanel(1);
    }
    private void changeNum(int input_value)
    {
        // Forwards the chosen item count to the server unchanged.
        SendExtend(input_value);
    }

    /// <summary>
    /// 发送查询请求
    /// </summary>
    public void SendReq()
    {
        // Both caches are emptied before the request so that RecvInfo rebuilds them from the reply
        // alone. Without this, slots missing from the reply would stay cached.
        if (storageTypeDic.Count!=0)
        {
            storageTypeDic.Clear();
        }
        if (storageDic.Count!=0)
        {
            storageDic.Clear();
        }
        C2M_CHITEM_STORAGE_GET get = new C2M_CHITEM_STORAGE_GET();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_STORAGE_GET, get);
    }
    /// <summary>
    /// 接受查询返回
    /// </summary>
    /// <param name="obj"></param>
    private void RecvInfo(object obj)
    {
        M2C_CHITEM_STORAGE_GET get = obj as M2C_CHITEM_STORAGE_GET;
        updateItems(get.items);
        // The full reply always replaces size, after the items are merged.
        size = get.size;
        if (OnUpdate != null)
        {
            OnUpdate();
        }
    }
    /// <summary>
    /// 接受update接受
    /// </summary>
    /// <param name="obj"></param>
    private void RecvUpdate(object obj)
    {
        M2C_CHITEM_STORAGE_UPDATE update = obj as M2C_CHITEM_STORAGE_UPDATE;
        updateItems(update.items);
        // A partial update replaces size only when the message carries one.
        if (update.size != null)
        {
            size = (int)update.size;
        }

        if (OnUpdate != null)
        {
            OnUpdate();
        }

    }
    /// <summary>
    /// 储存扩展发送协议
    /// </summary>
    public void SendExtend(int useequipnum)
    {
        C2M_CHITEM_STORAGE_EXTEND checkitem = new C2M_CHITEM_STORAGE_EXTEND();
        checkitem.use_equip_num = useequipnum;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_STORAGE_EXTEND, checkitem);

    }
    /// <summary>
    /// 储存扩展返回
    /// </summary>
    /// <param name="obj"></param>
    private void RecvExtend(object obj)
    {
        M2C_CHITEM_STORAGE_EXTEND update = obj as M2C_CHITEM_STORAGE_EXTEND;

    }
    /// <summary>
    /// 取出物品发送协议
    /// </summary>
    /// <param name="equipid"></param>
    /// <param name="cheuqipid"></param>
    public void SendFetchitem(int equipid, int cheuqipid)
    {
        C2M_CHITEM_STORAGE_FETCH get = new C2M_CHITEM_STORAGE_FETCH();
        get.equip_id = equipid;
        get.ch_equip_id = cheuqipid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_STORAGE_FETCH, get);
    }
    /// <summary>
    /// 取出全部物品
    /// </summary>
    /// <param name="packtype"></param>
    public void SendOnekeyFetchitem(int packtype)
    {
        var fetch = new C2M_CHITEM_STORAGE_FETCH_AUTO();

        // Builds two parallel lists, in the same order, from the cached entries of this type. A
        // type with no cache sends empty lists.
        List<ChItemPackage> items = getitemlist(packtype); //获取背包类型
        List<int> ch_lists = new List<int>();
        List<int> eq_lists = new List<int>();
        for (int i = 0; i < items.Count; i++)
        {
            ch_lists.Add(items[i].ch_equip_id);
            eq_lists.Add(items[i].equip_id);
        }
        fetch.ch_equip_ids = ch_lists;
        fetch.equip_ids = eq_lists;
        fetch.package_type = packtype;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_STORAGE_FETCH_AUTO, fetch);
    }
    /// <summary>
    /// 全部放入发送
    /// </summary>
    public void SendPut(List<int> ids,List<int> chequipids)
    {
        C2M_CHITEM_STORAGE_PUTIN put = new C2M_CHITEM_STORAGE_PUTIN();
        // The parameters are assigned in the opposite order to their declaration, and callers must
        // pass index-aligned lists.
        put.ch_equip_ids = chequipids;
        put.equip_ids =ids;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_STORAGE_PUTIN, put);
    }
}
