/*
 * Keeps the client's copy of the local player's equipment bar slots and their strengthening
 * records, filled and patched from server packets and read by UI queries. OnAppInit registers five
 * packet handlers, and SendGetChItemBar requests a full snapshot. RecvGetChItemBar rebuilds both
 * slot-keyed dictionaries from that snapshot, pads missing slots and raises the info events. Later
 * packets patch a single slot or the global strengthening counters and raise the matching events,
 * while OnRestart empties the state. Query methods filter the bar dictionary by slot ranges and
 * sort the results, or hand off to the other-role model when the gcid is not the local player's.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

class EquipBarModel : Model
{
    /// <summary>
    /// RecvItemUpdate calls ShowChangePanel on this, so it must be assigned before any single-slot
    /// update for slots 1 to 10 arrives.
    /// </summary>
    public EquipBarControl control;


    /// <summary>
    /// 获取BAR信息
    /// </summary>
    public event Action OnGetEquipBarInfo;
    /// <summary>
    /// 道具栏道具更新 参数是更新的道具条
    /// </summary>
    public event Action<entity.ChItemBar> OnEquipBarItemUpdate;
    /// <summary>
    /// 强化装道具更新 参数是更新的强化装备
    /// </summary>
    public event Action<entity.ChItemStrong> OnEquipBarItemStrongUpdate;
    /// <summary>
    /// 获取BAR强化信息
    /// </summary>
    public event Action OnGetEquipBarStrongInfo;
    /// <summary>
    /// 强化等级升级
    /// </summary>
    public event Action<entity.ChItemStrong> OnEquipBarItemStrongUpdateLevel;


    /// <summary>
    /// 道具栏列表
    /// </summary>
    public Dictionary<int, entity.ChItemBar> chItemBarDic = new Dictionary<int, entity.ChItemBar>();

    /// <summary>
    /// 强化道具栏列表
    /// </summary>
    public Dictionary<int, entity.ChItemStrong> chItemStrongDic = new Dictionary<int, entity.ChItemStrong>();

    /// <summary>
    /// 强化系统全局数据
    /// </summary>
    private entity.ChItemStrongsInfo _ch_item_strong_info;
    /// <summary>
    /// Read-only view of the global strengthening counters. The snapshot and restart paths replace
    /// or refill the object, and RecvItemBarStrongInfoUpdate patches its fields in place.
    /// </summary>
    public entity.ChItemStrongsInfo ChItemStrongInfo { get { return _ch_item_strong_info; } }

    //专用  type为完美折射 对应的tip类型
    private Dictionary<int, Dictionary<int, entity.FullReachNotice>> _full_reach_notice_info;

    /// <summary>
    /// 初始化数据
    /// </summary>
    public override void OnAppInit()
    {
        // Each registration pairs a server opcode with its handler and the protobuf type the
        // packet is decoded into. The handler then receives that object and casts it back with as.
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_BAR_GET, new OpcodeMap.NetPackProbufCallback(RecvGetChItemBar), typeof(PackChItemBar.M2C_CHITEM_BAR_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_BAR_ITEM_UPDATE, new OpcodeMap.NetPackProbufCallback(RecvItemUpdate), typeof(PackChItemBar.M2C_CHITEM_BAR_ITEM_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_BAR_STRONG_UPDATE, new OpcodeMap.NetPackProbufCallback(RecvItemStrongUpdate), typeof(PackChItemBar.M2C_CHITEM_BAR_STRONG_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_BAR_ITEM_STRONG_INFO_UPDATE, new OpcodeMap.NetPackProbufCallback(RecvItemBarStrongInfoUpdate), typeof(PackChItemBar.M2C_CHITEM_BAR_ITEM_STRONG_INFO_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_BAR_FULL_REACH_NOTICE, new OpcodeMap.NetPackProbufCallback(RecvFullReachNotice), typeof(PackChItemBar.M2C_CHITEM_BAR_FULL_REACH_NOTICE));
    }

    /// <summary>
    /// Returns the model to an empty state between sessions. The strong info gets a fresh object
    /// rather than null, so readers of ChItemStrongInfo still get a non-null value.
    /// </summary>
    public override void OnRestart()
    {
        chItemBarDic.Clear();
        chItemStrongDic.Clear();
        _ch_item_strong_info = new entity.ChItemStrongsInfo();
        _full_reach_notice_info = null;
    }

    /// <summary>
    /// 发送获取装备栏
    /// </summary>
    public void SendGetChItemBar(byte item_type)
    {
        // The reply arrives asynchronously through RecvGetChItemBar, which is registered in
        // OnAppInit.
        PackChItemBar.C2M_CHITEM_BAR_GET send = new PackChItemBar.C2M_CHITEM_BAR_GET();
        send.item_type = item_type;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_GET, send);
    }

    /// <summary>
    /// 获取装备栏信息返回
    /// </summary>
    void RecvGetChItemBar(object obj)
    {
        PackChItemBar.M2C_CHITEM_BAR_GET probuf = obj as PackChItemBar.M2C_CHITEM_BAR_GET;
        Dictionary<int, int> equipDic;
        entity.ChItemBar chItemBar;
        PackChItemBar.ChItemBar item;
        PackChItemBar.ChItemStrong itemStrong;
        entity.ChItemStrong strong;

        // The snapshot's top-level fields are copied into the strong info object before the slot
        // lists are processed.
        _ch_item_strong_info = ConvertUtils.CopyProbufFields(probuf, _ch_item_strong_info);
        // Both dictionaries are cleared because this packet is a full snapshot. Slots missing from
        // it end up as blank placeholders rather than keeping stale data.
        chItemBarDic.Clear();
        chItemStrongDic.Clear();
        // Collects equipment that the equip model does not yet know, keyed ch_equip_id → equip_id.
        // It is fetched in one GetEquipsInfo call after both lists are processed.
        equipDic = new Dictionary<int, int>();

        // 道具栏
        if (probuf.items != null)
        {
            for (int ii = 0; ii < probuf.items.Count; ii++)
            {
                item = probuf.items[ii];
                chItemBar = ConvertUtils.CopyProbufFields(item, new entity.ChItemBar());
                // Dictionary.Add throws on a repeated key, so two items with the same order_by in
                // one snapshot would abort the handler before any event fires.
                chItemBarDic.Add(chItemBar.order_by, chItemBar);
                // Only bars holding a character equipment id unknown to the equip model are
                // queued. Empty bars (ch_equip_id 0) and already-loaded equipment are skipped. A
                // repeated ch_equip_id would also throw on Add.
                if (chItemBar.ch_equip_id != 0 && !PluginMM.equipControl.model.ChEquipDic.ContainsKey(chItemBar.ch_equip_id))
                    equipDic.Add(chItemBar.ch_equip_id, chItemBar.equip_id);
            }
        }
        // 强化
        if (probuf.item_strongs != null)
        {
            for (int ii = 0; ii < probuf.item_strongs.Count; ii++)
            {
                itemStrong = probuf.item_strongs[ii];
                strong = ConvertUtils.CopyProbufFields(itemStrong, new entity.ChItemStrong());
                // hole_poss is assigned separately from the field copy on the line above.
                strong.hole_poss = itemStrong.hole_poss;
                // 附魔
                if (itemStrong.fumo != null)
                {
                    // Enchant entries are rebuilt one by one. Their nested effects and new_effects
                    // objects are created only when the packet carries them, so either can stay
                    // null on an entry.
                    strong.fumo = new List<entity.chItemBarFumo>();
                    for (int jj = 0; jj < itemStrong.fumo.Count; jj++)
                    {
                        entity.chItemBarFumo fumo = new entity.chItemBarFumo();
                        ConvertUtils.CopyProbufFields(itemStrong.fumo[jj], fumo);
                        if (itemStrong.fumo[jj].effects != null)
                        {
                            fumo.effects = new entity.Effects();
                            ConvertUtils.CopyProbufFields(itemStrong.fumo[jj].effects, fumo.effects);
                        }
                        if (itemStrong.fumo[jj].new_effects != null)
                        {
                            fumo.new_effects = new entity.Effects();
                            ConvertUtils.CopyProbufFields(itemStrong.fumo[jj].new_effects, fumo.new_effects);
                        }
                        strong.fumo.Add(fumo);
                    }
                }
                else
                {
                    // A strong record with no enchant list in the packet gets a null fumo, not an
                    // empty list, so readers must check for null.
                    strong.fumo = null;
                }
                chItemStrongDic.Add(strong.order_by, strong);
            }
        }

        // 补全空的道具栏和强化栏
        for (int i = 1; i <= probuf.size; i++)
        {
            if (!chItemBarDic.ContainsKey(i))
            {
                chItemBarDic[i] = new entity.ChItemBar();
                chItemBarDic[i].order_by = i;
            }
            if (!chItemStrongDic.ContainsKey(i))
            {
                chItemStrongDic[i] = new entity.ChItemStrong();
                chItemStrongDic[i].order_by = i;
                chItemStrongDic[i].level = 0;
            }
        }

        // These slots get blank strong records whenever the snapshot omits them, regardless of
        // size: slot 30 here, then 51 to 68, 81 to 96 and 31 to 33. As a result, GetItemStrong
        // finds a record for them instead of returning null.
        if (!chItemStrongDic.ContainsKey(30))
        {
            chItemStrongDic[30] = new entity.ChItemStrong();
            chItemStrongDic[30].order_by = 30;
            chItemStrongDic[30].level = 0;
        }

        for (int i = 51; i <= 68; i++)
        {
            if (!chItemStrongDic.ContainsKey(i))
            {
                chItemStrongDic[i] = new entity.ChItemStrong();
                chItemStrongDic[i].order_by = i;
                chItemStrongDic[i].level = 0;
            }
        }

        for (int i = 81; i <= 96; i++)
        {
            if (!chItemStrongDic.ContainsKey(i))
            {
                chItemStrongDic[i] = new entity.ChItemStrong();
                chItemStrongDic[i].order_by = i;
                chItemStrongDic[i].level = 0;
            }
        }

        for (int i = 31; i <= 33; i++)
        {
            if (!chItemStrongDic.ContainsKey(i))
            {
                chItemStrongDic[i] = new entity.ChItemStrong();
                chItemStrongDic[i].order_by = i;
                chItemStrongDic[i].level = 0;
                // Only the padded records for slots 31 to 33 start with tupo_level 20. Records
                // that came from the packet keep their own value.
                chItemStrongDic[i].tupo_level = 20;
            }
        }

        // Missing equipment is requested only when there is something to fetch. This happens
        // before the events, so listeners run after the request has been issued.
        if (equipDic.Count != 0)
            PluginMM.equipControl.model.GetEquipsInfo(equipDic);

        // Both events fire only after both dictionaries are fully rebuilt, bar info first and then
        // strong info.
        if (OnGetEquipBarInfo != null)
            OnGetEquipBarInfo();

        if (OnGetEquipBarStrongInfo != null)
            OnGetEquipBarStrongInfo();
    }

    /// <summary>
    /// 道具栏 道具更新  (不包括强化)
    /// </summary>
    void RecvItemUpdate(object obj)
    {
        PackChItemBar.M2C_CHITEM_BAR_ITEM_UPDATE probuf = obj as PackChItemBar.M2C_CHITEM_BAR_ITEM_UPDATE;
        // Starts as a blank bar, so an update to a slot that did not exist yet is shown as a
        // change from an empty slot.
        entity.ChItemBar oldItem = new entity.ChItemBar();
        bool isChange;

        isChange = chItemBarDic.ContainsKey(probuf.order_by);
        //旧装备
        if (isChange)
        {
            ConvertUtils.CopyProbufFields(chItemBarDic[probuf.order_by], oldItem);
        }
        else
        {
            // A placeholder is stored first so the copy below has an instance to write into.
            chItemBarDic[probuf.order_by] = new entity.ChItemBar();
        }

        chItemBarDic[probuf.order_by] = ConvertUtils.CopyProbufFields(probuf, chItemBarDic[probuf.order_by]);

        // Listeners are notified for every slot, including those outside 1 to 10 that skip the
        // change panel below.
        if (OnEquipBarItemUpdate != null)
            OnEquipBarItemUpdate(chItemBarDic[probuf.order_by]);

        // Only slots 1 to 10 show the change panel. For example, order_by 12 or 0 returns right
        // after the event.
        bool isChangeStyle = probuf.order_by < 1 || probuf.order_by > 10;
        if (isChangeStyle)
            return;

        //换装成功提示
        control.ShowChangePanel(oldItem, chItemBarDic[probuf.order_by]);
    }

    /// <summary>
    /// 道具栏 道具 强化更新
    /// </summary>
    void RecvItemStrongUpdate(object obj)
    {
        PackChItemBar.M2C_CHITEM_BAR_STRONG_UPDATE probuf = obj as PackChItemBar.M2C_CHITEM_BAR_STRONG_UPDATE;
        entity.ChItemStrong oldstrong;
        int old_level;
        entity.chItemBarFumo fumo;
        entity.ChItemStrong newstrong;

        // Creates the record if this slot has none, so the copy below always has a target.
        if (!chItemStrongDic.ContainsKey(probuf.item_strong.order_by))
        {
            chItemStrongDic[probuf.item_strong.order_by] = new entity.ChItemStrong();
        }

        //旧装备
        oldstrong = chItemStrongDic[probuf.item_strong.order_by];
        old_level = oldstrong.level;

        chItemStrongDic[probuf.item_strong.order_by] = ConvertUtils.CopyProbufFields(probuf.item_strong, oldstrong);

        // 附魔
        if (probuf.item_strong.fumo != null)
        {
            chItemStrongDic[probuf.item_strong.order_by].fumo = new List<entity.chItemBarFumo>();
            for (int i = 0; i < probuf.item_strong.fumo.Count; i++)
            {
                fumo = new entity.chItemBarFumo();
                ConvertUtils.CopyProbufFields(probuf.item_strong.fumo[i], fumo);
                if (probuf.item_strong.fumo[i].effects != null)
                {
                    fumo.effects = new entity.Effects();
                    ConvertUtils.CopyProbufFields(probuf.item_strong.fumo[i].effects, fumo.effects);
                }
                if (probuf.item_strong.fumo[i].new_effects != null)
                {
                    fumo.new_effects = new entity.Effects();
                    ConvertUtils.CopyProbufFields(probuf.item_strong.fumo[i].new_effects, fumo.new_effects);
                }
                chItemStrongDic[probuf.item_strong.order_by].fumo.Add(fumo);
            }
        }


        // This event fires on every strong update, before the level check below.
        if (OnEquipBarItemStrongUpdate != null)
            OnEquipBarItemStrongUpdate(chItemStrongDic[probuf.item_strong.order_by]);

        newstrong = chItemStrongDic[probuf.item_strong.order_by];

        //强化等级提升时才通知
        if (newstrong.level <= old_level)
            return;

        if (OnEquipBarItemStrongUpdateLevel != null)
            OnEquipBarItemStrongUpdateLevel(newstrong);
    }

    /// <summary>
    /// 强化等级变化
    /// </summary>
    void RecvItemBarStrongInfoUpdate(object obj)
    {
        // A partial update: each counter is nullable, and only those present in the packet
        // overwrite the stored value. The rest keep their previous numbers.
        PackChItemBar.M2C_CHITEM_BAR_ITEM_STRONG_INFO_UPDATE probuf = obj as PackChItemBar.M2C_CHITEM_BAR_ITEM_STRONG_INFO_UPDATE;

        if (probuf.next_strong_lev_cnt != null)
            _ch_item_strong_info.next_strong_lev_cnt = probuf.next_strong_lev_cnt.Value;
        if (probuf.next_jl_lev_cnt != null)
            _ch_item_strong_info.next_jl_lev_cnt = probuf.next_jl_lev_cnt.Value;
        if(probuf.next_jewel_lev_cnt != null)
            _ch_item_strong_info.next_jewel_lev_cnt = probuf.next_jewel_lev_cnt.Value;

        if (probuf.reach_strong_lev != null)
        {
            _ch_item_strong_info.reach_strong_lev = probuf.reach_strong_lev.Value;
        }
        if (probuf.reach_jl_lev != null)
        {
            _ch_item_strong_info.reach_jl_lev = probuf.reach_jl_lev.Value;
        }
        if (probuf.reach_jewel_lev != null)
        {
            _ch_item_strong_info.reach_jewel_lev = probuf.reach_jewel_lev.Value;
        }

        // Reuses the strong-info event, so listeners react the same way to a partial update as to
        // a full snapshot.
        if (OnGetEquipBarStrongInfo != null)
            OnGetEquipBarStrongInfo();
    }

    /// <summary>
    /// 发送装备物品是否穿上道具栏
    /// </summary>
    public void SendDressEquip(int packageOrderby, byte item_type, int? itembar_order_by = null, entity.ChItemBar from_item = null)
    {
        // Asks the server to move a bag item into the equipment bar. The result comes back through
        // RecvItemUpdate.
        PackChItemBar.C2M_CHITEM_BAR_DRESS send = new PackChItemBar.C2M_CHITEM_BAR_DRESS();
        send.item_type = item_type;
        // The bag position is narrowed to short, so values outside the short range wrap.
        send.package_order_by = (short)packageOrderby;
        // Both null and -1 leave the target slot unset in the request.
        if (itembar_order_by != null && itembar_order_by.Value != -1)
            send.itembar_order_by = itembar_order_by;
        // When a source bar is given, its slot, equip id and character equip id are sent along
        // with the request.
        if (from_item != null)
        {
            send.from_itembar_order_by = from_item.order_by;
            send.from_equip_id = from_item.equip_id;
            send.from_ch_equip_id = from_item.ch_equip_id;
        }
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_BAR_DRESS, send);
    }

    //【道具栏从1开始】
    /// <summary>
    /// 获取道具栏数据  gcid默认为0为自己的
    /// </summary>
    public entity.ChItemBar GetItemBar(int order_by, ulong gcid = 0)
    {
        // Slots 1 to 28 are 1-based; order_by 0 is not in that range.
        bool needCreate;
        entity.ChItemBar item;
        // 他人道具栏信息
        if (!ObjUtils.IsSelfRole(gcid))
        {
            // For another role the lookup goes to the other-role model and never touches this
            // model's dictionary.
            item = PluginMM.other_role.model.GetOtherChItem(gcid, order_by);
            return item;
        }

        // Slots 1 to 28, dragon slots and PK slots are created on demand. A blank bar is stored in
        // chItemBarDic, so the lookup also grows the dictionary.
        needCreate = order_by >= 1 && order_by <= 28;
        needCreate = needCreate || ItemBarUtils.IsDragonBar(order_by);
        needCreate = needCreate || ItemBarUtils.isPKBar(order_by);

        if (needCreate)
        {
            if (!chItemBarDic.ContainsKey(order_by))
            {
                item = new entity.ChItemBar();
                item.order_by = order_by;
                chItemBarDic[order_by] = item;
            }
            else
            {
                item = chItemBarDic[order_by];
            }
        }
        else
        {
            // Any other slot returns null even when chItemBarDic holds an entry for it, such as
            // one delivered by a snapshot.
            item = null;
        }

        return item;
    }


    /// <summary>
    /// 获取龙装备栏 posm
    /// </summary>
    /// <returns></returns>
    public entity.ChItemBar GetDragonItemBar(int dragonid, int pos, ulong gcid = 0)
    {
        // Finds the slot number by reflection on a constant named from the arguments. For example,
        // dragonid 2 and pos 3 read the field "EQUIPBAR_POS_DRAGON_2_3". The value is unboxed as
        // int and passed to GetItemBar.
        Type type = typeof(entity.ChItemDefs);
        int order_by = (int)TypeUtils.GetFieldEx(type, "EQUIPBAR_POS_DRAGON_" + dragonid + "_" + pos).GetValue(null);
        return GetItemBar(order_by, gcid);
    }

    /// <summary>
    /// 获取二星大师装备栏
    /// </summary>
    /// <param name="pettype"></param>
    /// <param name="equipsortid"></param>
    /// <returns></returns>
    public entity.ChItemBar GetTwoStarItembar(int pettype, int equipsortid)
    {
        //二星大师
        return null;
    }

    /// <summary>
    /// 获取坐骑栏 gcid默认为0为自己的
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, entity.ChItemBar> GetHorseItemBars(ulong gcid = 0)
    {
        // 他人道具栏信息
        if (!ObjUtils.IsSelfRole(gcid))
        {
            return PluginMM.other_role.model.GetOtherHorseItems(gcid);
        }

        // Always returns four entries, slots 19 to 22. The blank bars made for empty slots live
        // only in the returned dictionary and are not stored in chItemBarDic.
        Dictionary<int, entity.ChItemBar> items = new Dictionary<int, entity.ChItemBar>();

        for (int i = 19; i <= 22; i++)
        {
            if (chItemBarDic.ContainsKey(i))
                items.Add(i, chItemBarDic[i]);
            else
            {
                entity.ChItemBar item = new entity.ChItemBar();
                item.order_by = i;
                items.Add(i, item);
            }
        }

        return items;
    }

    /// <summary>
    /// 获取强化装备栏 has level 需要尝试判断的
    /// </summary>
    public entity.ChItemStrong GetItemStrong(int order_by, ulong gcid = 0)
    {
        entity.ChItemStrong item;
        // 他人道具栏强化信息
        if (!ObjUtils.IsSelfRole(gcid))
        {
            item = PluginMM.other_role.model.GetOtherChItemStrong(gcid, order_by);
            return item;
        }

        // Only slots 1 to 28 are created on demand and stored. Other slots return their stored
        // record or null, which is why the snapshot handler pre-fills several ranges.
        bool needCreate = order_by >= 1 && order_by <= 28;

        if (needCreate)
        {
            if (!chItemStrongDic.ContainsKey(order_by))
            {
                item = new entity.ChItemStrong();
                item.order_by = order_by;
                chItemStrongDic[order_by] = item;
            }
            else
            {
                item = chItemStrongDic[order_by];
            }
        }
        else
        {
            // 其他栏位可能为空
            if (!chItemStrongDic.ContainsKey(order_by))
                return null;

            item = chItemStrongDic[order_by];
        }

        return item;
    }

    /// <summary>
    /// 得到列表(不能为空)
    /// </summary>
    /// <returns></returns>
    public List<entity.ChItemBar> GetNoEmptyBarItems(bool is_get_noopen_strong = false)
    {
        List<entity.ChItemBar> allItems;
        entity.ChItemBar item;
        allItems = new List<entity.ChItemBar>();
        // A bar counts as non-empty only when both equip_id and ch_equip_id are positive. By
        // default only slots up to 10 are included; is_get_noopen_strong lifts that limit.
        foreach (int k in chItemBarDic.Keys)
        {
            item = chItemBarDic[k];
            //同时有装备id和强化id的才算非空
            if (item.equip_id > 0 && item.ch_equip_id > 0 && (is_get_noopen_strong || item.order_by <= 10))
                allItems.Add(item);
        }

        // Sorted by ZhbeiSortCmp, so higher-weighted slots come first.
        SortUtils.InsertionSort(allItems, ZhbeiSortCmp);

        return allItems;
    }
    /// <summary>
    /// 得到能打开pk界面的信息
    /// </summary>
    /// <returns>非空的PK道具栏列表</returns>
    public List<entity.ChItemBar> GetPkItembars()
    {
        List<entity.ChItemBar> allItems;
        entity.ChItemBar item;
        allItems = new List<entity.ChItemBar>();
        foreach (int k in chItemBarDic.Keys)
        {
            item = chItemBarDic[k];
            // The same non-empty test is applied, limited to slots ItemBarUtils.isPKBar accepts.
            if (item.equip_id > 0 && item.ch_equip_id > 0 && ItemBarUtils.isPKBar(item.order_by))
            {
                allItems.Add(item);
            }
        }

        SortUtils.InsertionSort(allItems, ZhbeiSortCmp);
        return allItems;
    }

    /// <summary>
    /// PK的功能是否可以打开
    /// </summary>
    /// <returns></returns>
    public bool IsPkOpen()
    {
        List<entity.ChItemBar> Itembars;
        bool bOpen = false;
        // PK counts as open only when function 312 is open and at least one non-empty PK bar
        // exists. When the function is closed, the method returns false without scanning.
        if (PluginMM.func_open.IsFuncOpen(312))
        {
            Itembars = PluginMM.equipBarControl.model.GetPkItembars();
            if (Itembars.Count > 0)
                bOpen = true;
            else
                bOpen = false;
        }
        return bOpen;
    }



    /// <summary>
    /// 得到坐骑
    /// </summary>
    /// <returns></returns>
    public List<entity.ChItemBar> GetNoEmptyHorseBarItems()
    {
        List<entity.ChItemBar> allItems;
        entity.ChItemBar item;
        allItems = new List<entity.ChItemBar>();
        foreach (int k in chItemBarDic.Keys)
        {
            item = chItemBarDic[k];
            //19~22的坐骑装备栏
            if (item.equip_id > 0 && item.ch_equip_id > 0 && item.order_by >= 19 && item.order_by <= 22)
                allItems.Add(item);
        }

        SortUtils.InsertionSort(allItems, ZhbeiSortCmp);

        return allItems;
    }

    /// <summary>
    /// 二星大师主装备
    /// </summary>
    /// <returns></returns>
    public List<entity.ChItemBar> GetTowStarMainBarItems()
    {
        List<entity.ChItemBar> allItems;
        entity.ChItemBar item;
        allItems = new List<entity.ChItemBar>();
        foreach (int k in chItemBarDic.Keys)
        {
            item = chItemBarDic[k];
            //2星大师物品装备栏主属性
            if (item.equip_id > 0 && item.ch_equip_id > 0 && TwostarModel.getStartype(item.order_by) == 1050)
                allItems.Add(item);
        }

        SortUtils.InsertionSort(allItems, ZhbeiSortCmp);

        return allItems;
    }
    /// <summary>
    /// 龙装备
    /// </summary>
    /// <returns></returns>
    public List<entity.ChItemBar> GetDragonBarItems()
    {
        List<entity.ChItemBar> allItems;
        entity.ChItemBar item;
        allItems = new List<entity.ChItemBar>();
        foreach (int k in chItemBarDic.Keys)
        {
            item = chItemBarDic[k];
            if (item.equip_id > 0 && item.ch_equip_id > 0 && ItemBarUtils.IsDragonBar(item.order_by))
                allItems.Add(item);
        }

        //按order_by排序
        SortUtils.InsertionSort(allItems, (a, b) => a.order_by - b.order_by);

        return allItems;
    }


    /// <summary>
    /// 二星大师橙装
    /// </summary>
    /// <returns></returns>
    public List<entity.ChItemBar> GetTowStarSecondBarItems()
    {
        List<entity.ChItemBar> allItems;
        entity.ChItemBar item;
        allItems = new List<entity.ChItemBar>();
        foreach (int k in chItemBarDic.Keys)
        {
            item = chItemBarDic[k];
            //2星大师橙装备栏主属性
            if (item.equip_id > 0 && item.ch_equip_id > 0 && TwostarModel.getStartype(item.order_by) == 1051)
                allItems.Add(item);
        }

        SortUtils.InsertionSort(allItems, ZhbeiSortCmp);

        return allItems;
    }

    /// <summary>
    /// 得到战备装备  11 - 17 + 翅膀
    /// </summary>
    /// <returns></returns>
    public List<entity.ChItemBar> GetNoEmptyOtherBarItems()
    {
        List<entity.ChItemBar> allItems;
        int itemOrderBy;
        entity.ChItemBar item;
        entity.ChEquip equipInfo;
        entity.ChItemStrong strongInfo;
        //翅膀
        entity.ChWing wing;
        int figureId;
        entity.ChWingFigureBase cFigure;
        allItems = new List<entity.ChItemBar>();
        foreach (int k in chItemBarDic.Keys)
        {
            item = chItemBarDic[k];
            itemOrderBy = item.order_by;
            if (item.equip_id > 0 && item.ch_equip_id > 0 && (
                itemOrderBy == 11  //披风
                || itemOrderBy == 12 //盔甲
                || itemOrderBy == 13 //腰带
                || itemOrderBy == 14 //靴子
                || itemOrderBy == 15 //护手
                || itemOrderBy == 16 //项链
                || itemOrderBy == 17)) //戒指
            {
                // Equipment that can expire, and slot 12 always, is checked against the equip
                // model. Other slots in 11 to 17 are added directly.
                if (EquipUtils.IsHasExpireZhBeiByOrderBy(itemOrderBy) || itemOrderBy == 12)
                {
                    equipInfo = PluginMM.equipControl.model.GetEquipInfo(item.ch_equip_id, item.equip_id);
                    // An expired item is still listed if its strong record has at least one
                    // embedded jewel. Otherwise it is dropped.
                    if (!PluginMM.equipControl.model.isExpire(equipInfo))
                    {
                        allItems.Add(item);
                    }
                    else
                    {
                        //盔甲是不会过期的装备，只用来判断镶嵌宝石是否过期
                        if (chItemStrongDic.ContainsKey(itemOrderBy))
                        {
                            strongInfo = chItemStrongDic[itemOrderBy];
                            if (HasEmbedJewel(strongInfo))
                                allItems.Add(item);
                        }
                    }
                }
                else
                    allItems.Add(item);
            }
        }

        //翅膀
        wing = PluginMM.wing.model.RoleWingInfo;
        // A synthetic bar for the wing is added with order_by 30. Its equip_id holds the figure's
        // source_pic and its ch_equip_id holds the figure's quality. This bar is not stored in
        // chItemBarDic.
        if (wing != null && PluginMM.wing.model.HasWing())
        {
            item = new entity.ChItemBar();
            item.order_by = 30;
            figureId = WingUtils.getMyfigure(wing).id;
            // DB.WingFigureMap is indexed directly by the id of the figure WingUtils.getMyfigure
            // returns.
            cFigure = DB.WingFigureMap[figureId];
            item.equip_id = cFigure.source_pic;
            item.ch_equip_id = cFigure.quality;
            allItems.Add(item);
        }

        SortUtils.InsertionSort(allItems, ZhbeiSortCmp);

        return allItems;
    }

    /// <summary>
    /// 战备装备排序规则
    /// (坐骑＞战装＞龙装备＞飞黄＞翅膀)
    /// </summary>
    private int ZhbeiSortCmp(entity.ChItemBar a, entity.ChItemBar b)
    {
        // Orders by descending weight. For example, weights 5 for a and 3 for b return -1, so a is
        // placed before b. Equal weights return 0.
        int value1 = EquipUtils.GetZhbeiSortWeigth(a.order_by);
        int value2 = EquipUtils.GetZhbeiSortWeigth(b.order_by);
        if (value1 > value2)
        {
            return -1;
        }
        else if (value1 < value2)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
    
    /// <summary>
    /// 是否有镶嵌宝石
    /// </summary>
    private bool HasEmbedJewel(entity.ChItemStrong item_strong)
    {
        bool hasEmbedJewel;
        // True as soon as any jewel id is positive. For example, [0, 0, 7] is true, while [0, 0]
        // or an empty or null list is false.
        if (item_strong.embed_jewel_ids == null  || item_strong.embed_jewel_ids.Count == 0)
        {
            hasEmbedJewel = false;
        }
        else
        {
            hasEmbedJewel = false;
            foreach (int jewelId in item_strong.embed_jewel_ids)
            {
                if (jewelId > 0)
                {
                    hasEmbedJewel = true;
                    break;
                }
            }
        }
        return hasEmbedJewel;
    }
    
     /// <summary>
    /// 根据装备id获取道具栏数据   背包使用
    /// </summary>
    public entity.ChItemBar GetItemBarByEuqipId(int equip_id)
    {
        KeyValuePair<int, entity.ChItemBar>[] itemarr;
        int i;
        entity.ChItemBar itembar;
        itembar = null;
        // Scans a snapshot of the dictionary and returns the first bar whose equip_id matches, or
        // null. Passing 0 can match a blank placeholder bar.
        itemarr = chItemBarDic.ToArray();
        for (i = 0; i < itemarr.Length; i++)
        {
            if (itemarr[i].Value.equip_id == equip_id)
            {
                itembar = itemarr[i].Value;
                break;
            }
        }
        return itembar;
    }

    /// <summary>
    /// 根据强化id获取道具栏数据
    /// </summary>
    public entity.ChItemBar GetItemBarByChEquipId(int ch_equip_id)
    {
        KeyValuePair<int, entity.ChItemBar>[] itemarr;
        int i;
        entity.ChItemBar itembar;
        itembar = null;
        // Same first-match scan as above, on ch_equip_id instead of equip_id.
        itemarr = chItemBarDic.ToArray();
        for (i = 0; i < itemarr.Length; i++)
        {
            if (itemarr[i].Value.ch_equip_id == ch_equip_id)
            {
                itembar = itemarr[i].Value;
                break;
            }
        }
        return itembar;
    }

    /// <summary>
    /// 根据最小品质获取混沌数量
    /// </summary>
    public int GetChaosNumByMinQuality(int min_quality)
    {
        int num;
        Dictionary<int, entity.ChEquip> dic;
        SafeDictionary<int, entity.EquipBase> baseDic;
        entity.ChEquip chEquip;
        entity.EquipBase equip_base;
        List<entity.EquipAttrEffect>.Enumerator icorrsEnumerator;
        KeyValuePair<string, int> equipicCorrs;
        int addQuality;
        num = 0;
        dic = PluginMM.equipControl.model.ChEquipDic;
        baseDic = DB.EquipBaseMap;
        // Counts additional effects across equipped items. Bars without a character equip id, or
        // whose equipment the equip model lacks, are skipped.
        foreach (int k in chItemBarDic.Keys)
        {
            entity.ChItemBar item = chItemBarDic[k];
            if (item.ch_equip_id > 0)
            {
                if (!dic.TryGetValue(item.ch_equip_id, out chEquip))
                    continue;
                if (chEquip.addi_effect_values != null)
                {
                    equip_base = baseDic[chEquip.equip_id];
                    // Only equipment whose base quality is at least 7 is examined. Each additional
                    // effect's quality is derived from its first non-zero key/value pair and the
                    // base quality.
                    if (equip_base.quality >= 7)
                    {
                        icorrsEnumerator = chEquip.addi_effect_values.GetEnumerator();
                        while (icorrsEnumerator.MoveNext())
                        {
                            equipicCorrs = EntityUtils.GetEntityFirstNo0KV(icorrsEnumerator.Current);
                            addQuality = EquipUtils.GetAddiEffectQuality(equipicCorrs.Key, equipicCorrs.Value, equip_base.quality);
                            // Each effect at or above min_quality adds one. For example, effects
                            // of quality 6, 8 and 9 with min_quality 8 count 2.
                            if (addQuality >= min_quality)
                            {
                                num++;
                            }
                        }
                    }
                }
            }
        }
        return num;
    }

    void RecvFullReachNotice(object obj)
    {
        var data = obj as PackChItemBar.M2C_CHITEM_BAR_FULL_REACH_NOTICE;
        // Showing the panel is deferred to a coroutine run through SceneTask rather than done
        // inside the packet handler.
        SceneTask.Run(_DelayShowReachPanel(data));
    }

    IEnumerator _DelayShowReachPanel(PackChItemBar.M2C_CHITEM_BAR_FULL_REACH_NOTICE data)
    {
        // The coroutine yields once with the value 1000 before building the panel from the packet
        // data.
        yield return 1000;
        CommonEnhancePanel panel = new CommonEnhancePanel();
        panel.EnhanceData = data;
        panel.Show();
    }

    /// <summary>
    /// 根据配置表获取属性升级信息
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    public entity.FullReachNotice GetNoticeData(int type, int value)
    {
        // The index is built on first use from DB.FullReachNoticeList. A later entry with the same
        // type and value overwrites an earlier one.
        if (_full_reach_notice_info == null)
        {
            _full_reach_notice_info = new Dictionary<int, Dictionary<int, entity.FullReachNotice>>();
            foreach (var data in DB.FullReachNoticeList)
            {
                if (!_full_reach_notice_info.ContainsKey(data.type))
                    _full_reach_notice_info[data.type] = new Dictionary<int, entity.FullReachNotice>();
                _full_reach_notice_info[data.type][data.value] = data;
            }
        }

        // Returns null when either the type or the value has no entry.
        if (_full_reach_notice_info.ContainsKey(type))
        {
            return _full_reach_notice_info[type].ContainsKey(value) ? _full_reach_notice_info[type][value] : null;
        }

        return null;
    }
}
