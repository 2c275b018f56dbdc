/*
 * Keeps the client's shop state and exchanges shop packets with the server. OnAppInit registers a
 * receive handler for each server reply and creates one ShopDicInfo for each shop type from 1 to
 * 8. Each Send method builds one request and passes it to PluginApp.network. The matching Recv
 * handler writes the reply into ShopDic or the plain fields, then raises OnShopUpdate,
 * OnShiZhuangUpdate or OnShiZhuangSelfUpdate so listeners can read the new state. Buy counts are
 * kept per shop, keyed by shop item id; a full reply replaces a shop's set, while a single update
 * merges one entry.
 */
using UnityEngine;
using System.Collections.Generic;
using entity;
using PackShop;
using PackMineralWar;
using PackShiZhuangShop;
using System;
using System.Runtime.CompilerServices;

class ShopModel : Model
{
    // OnShopUpdate 的参数: 商店类型, 或下面这些固定值
    public enum UpdateType
    {
        SHOP_SCORE = 4,     // 积分商店 (ShopDefs.SHOP_PARENT_TYPE_INVITE_SCORE)
        SHOP_MYSTEERY = 8,  // RecvMysteryInfo
    }

    /// <summary>
    /// Used only by RecvMysteryInfo, with no null check, to show the mystery opening, so it must be
    /// assigned before a first-time mystery reply can arrive in the main city.
    /// </summary>
    public ShopControl control;

    /// <summary>
    /// Keyed by shop type and filled once in OnAppInit with keys 1 to 8; the Recv handlers and
    /// GetShopDic index it directly, so a shop type outside those keys throws KeyNotFoundException.
    /// </summary>
    public Dictionary<int, ShopDicInfo> ShopDic = new Dictionary<int, ShopDicInfo>();

    /// <summary>
    /// City id from the latest mineral war reply; it starts at 0 and RecvCityinfo raises an update
    /// only when the id changes.
    /// </summary>
    public int own_city;

    /// <summary>
    /// End time in server seconds, compared with TimeUtils.GetServerTimeSec() to decide whether the
    /// mystery shop menu entry is opened.
    /// </summary>
    public int mystery_endtime;

    /// <summary>
    /// Holds the list reference from the last mystery reply and is null until that reply arrives.
    /// </summary>
    public List<int> mystery_show;

    /// <summary>
    /// True when a first-time mystery reply came outside the main city or newcomer scene, so the
    /// opening panel was not shown yet; set back to false when the panel is shown from here.
    /// </summary>
    public bool showMysteryPanel;

    /// <summary>
    /// Starts empty and is replaced wholesale by each active shop reply.
    /// </summary>
    public List<int> active_open_list = new List<int>();

    /// <summary>
    /// Null until the first global ShiZhuang reply.
    /// </summary>
    public List<int> shizhuangitems;

    public List<int> shizhuangBuyItems;

    public bool haveMonthCard;

    /// <summary>
    /// Taken from the reply's nextSec alongside next_itemid.
    /// </summary>
    public int next_item_time;

    public int next_itemid;

    public int monthcard_expiretime;

    public int monthcard_num;

    /// <summary>
    /// The argument is a shop type after buy-count replies, or one of the fixed codes 5 (city), 6
    /// (active shops) or 8 (mystery).
    /// </summary>
    public event Action<int> OnShopUpdate;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        // Each opcode is paired with its packet type, so the handler receives an object of that
        // type and casts it back with `as`.
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHOP_BUY, new OpcodeMap.NetPackProbufCallback(this.RecvBuyItem), typeof(M2C_SHOP_BUY));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHOP_GET_BUY_CNT, new OpcodeMap.NetPackProbufCallback(this.RecvGetIteminfo), typeof(M2C_SHOP_GET_BUY_CNT));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHOP_UPDATE_BUY_CNT, new OpcodeMap.NetPackProbufCallback(this.RecvUpdateIteminfo), typeof(M2C_SHOP_UPDATE_BUY_CNT));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_MINERAL_WAR_GET_OWN_CITY, new OpcodeMap.NetPackProbufCallback(this.RecvCityinfo), typeof(M2C_MINERAL_WAR_GET_OWN_CITY));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_SHOP_GET_ACTIVE_SHOP_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvGetActiveshopInfo), typeof(B2C_SHOP_GET_ACTIVE_SHOP_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_SHIZHUANGSHOP_GLOBAL, new OpcodeMap.NetPackProbufCallback(this.RecvShiZhuangInfo), typeof(B2C_SHIZHUANGSHOP_GLOBAL));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHIZHUANGSHOP_SELF, new OpcodeMap.NetPackProbufCallback(this.RecvShiZhuangSelf), typeof(M2C_SHIZHUANGSHOP_SELF));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_MYSTERY_SHOP_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvMysteryInfo), typeof(M2C_MYSTERY_SHOP_INFO));
        // ShopDic.Add throws on a repeated key, so OnAppInit must run only once on a given model.
        this.initShop(2);
        this.initShop(1);
        this.initShop(3);
        this.initShop(4);
        this.initShop(5);
        this.initShop(6);
        this.initShop(7);
        this.initShop(8);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool is_active_shopOpen()
    {
        return PluginMM.func_open.IsFuncOpen(178);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GoActiveShopTip(int equipid)
    {
        // Looks up the equip base for the id and forwards to the overload that builds the dialog.
        this.GoActiveShopTip(DB.EquipBaseMap[equipid]);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GoActiveShopTip(EquipBase iteminfo)
    {
        // The item title is inserted into the localized question; choosing yes opens the shop
        // panel with the captured item's id.
        CommonMessagePanel.ShowYesNo("", Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(564416), new object[]
        {
            iteminfo.title
        }), delegate
        {
            PluginMM.shop.ShowPanel(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(67680), iteminfo.id);
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void initShop(int shoptype)
    {
        // Starts each shop with an empty item set and a zero update time.
        ShopDicInfo shopDicInfo = new ShopDicInfo();
        shopDicInfo.shoptype = shoptype;
        this.ShopDic.Add(shoptype, shopDicInfo);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnRestart()
    {
        // Only the update times are reset to 0; the cached buy counts stay until the next full
        // reply replaces them.
        foreach (KeyValuePair<int, ShopDicInfo> current in this.ShopDic)
        {
            current.Value.updatetime = 0L;
        }
        // Hides the mystery shop entry until a later mystery reply with a future end time opens it
        // again.
        PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.mysteryshop, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnDayChange()
    {
        // Sends one buy-count request for each shop in ShopDic, eight in all; each reply arrives
        // through RecvGetIteminfo.
        foreach (KeyValuePair<int, ShopDicInfo> current in this.ShopDic)
        {
            PluginMM.shop.model.SendGetIteminfo(current.Value.shoptype);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CheckBoxGift(int itemid, int itemnum)
    {
        // Two parallel one-entry lists are built: list feeds the reward display and boxItems feeds
        // the later use calls.
        List<EquipItem> list = new List<EquipItem>();
        List<PackageEquipInfo> boxItems = new List<PackageEquipInfo>();
        if (PluginMM.packageControl.model.isBox(itemid))
        {
            PackageEquipInfo packageEquipInfo = new PackageEquipInfo();
            packageEquipInfo.chInfo = PluginMM.packageControl.model.GetItemByEquipid(itemid);
            packageEquipInfo.num = itemnum;
            boxItems.Add(packageEquipInfo);
            EquipItem equipItem = new EquipItem();
            equipItem.equip_id = itemid;
            equipItem.stack_num = itemnum;
            list.Add(equipItem);
        }
        // This return is reached only when the item is not a box, so non-box purchases show no
        // panel.
        if (boxItems.Count <= 0)
        {
            return;
        }
        // On confirm, each box is used with its bought count; for example, buying 3 of a box item
        // calls UseEquip with that item's info, 3 and 0.
        CommonRewardPanel.ShowRewardPanel("", list, "", Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(456454)), true, delegate
        {
            for (int i = 0; i < boxItems.Count; i++)
            {
                PluginMM.packageControl.model.UseEquip(boxItems[i].chInfo, boxItems[i].num, 0);
            }
        }, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private Dictionary<int, ChShopBuyCntObj> GetShopDic(int shoptype)
    {
        // Throws if the shop type was not created in OnAppInit.
        return this.ShopDic[shoptype].items;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ChShopBuyCntObj GetItemShopinfoByid(int shoptype, int shopitemid)
    {
        // Callers never get null: when no count is recorded, a new empty ChShopBuyCntObj is
        // returned, and it is not stored in the dictionary.
        Dictionary<int, ChShopBuyCntObj> shopDic = this.GetShopDic(shoptype);
        ChShopBuyCntObj result = null;
        if (shopDic.ContainsKey(shopitemid))
        {
            result = shopDic[shopitemid];
        }
        else
        {
            result = new ChShopBuyCntObj();
        }
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BuyItem(int shoptype, ShopEquip shopinfo, int num)
    {
        // Sends the price from the shop configuration entry, not a value supplied by the caller.
        this.SendBuyItem(shoptype, shopinfo.id, shopinfo.equip_id, num, shopinfo.equip_price);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Buyitem(int shoptype, int itemid, int num)
    {
        // Scans the shop's configured list for the first entry with this equip id; if none
        // matches, nothing is sent.
        List<ShopEquip> list = DB.ShopEquipDic[shoptype];
        int i = 0;
        while (i < list.Count)
        {
            ShopEquip shopEquip = list[i];
            if (list[i].equip_id == itemid)
            {
                this.BuyItem(shoptype, shopEquip, num);
                break;
            }
            i++;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ShopEquip GetShopEquipByid(int shoptype, int itemid)
    {
        // Matches on both equip id and shop type across the flat list; when nothing matches it
        // logs an error and returns null, which callers must handle.
        ShopEquip shopEquip = DB.ShopEquipList.Find((ShopEquip x) => x.equip_id == itemid && x.shop_type == shoptype);
        if (shopEquip == null)
        {
            Log.LogError("商店中没有该装备 shop_type = {0} , itemid ={1}", new object[]
            {
                shoptype,
                itemid
            });
        }
        return shopEquip;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendBuyVit(int buy_num)
    {
        C2M_SHOP_BUY_VIT c2M_SHOP_BUY_VIT = new C2M_SHOP_BUY_VIT();
        c2M_SHOP_BUY_VIT.buy_num = buy_num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHOP_BUY_VIT, c2M_SHOP_BUY_VIT);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendBuyEndurance(int buy_num)
    {
        C2M_SHOP_BUY_ENDURANCE c2M_SHOP_BUY_ENDURANCE = new C2M_SHOP_BUY_ENDURANCE();
        c2M_SHOP_BUY_ENDURANCE.buy_num = buy_num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHOP_BUY_ENDURANCE, c2M_SHOP_BUY_ENDURANCE);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendBuyItem(int type, int id, int equipid, int num, int price)
    {
        C2B_SHOP_BUY c2B_SHOP_BUY = new C2B_SHOP_BUY();
        // All five values are cast to uint, so a negative argument wraps; for example, -1 becomes
        // 4294967295.
        c2B_SHOP_BUY.shop_type = (uint)type;
        c2B_SHOP_BUY.id = (uint)id;
        c2B_SHOP_BUY.equip_id = (uint)equipid;
        c2B_SHOP_BUY.equip_num = (uint)num;
        c2B_SHOP_BUY.equip_price = (uint)price;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_SHOP_BUY, c2B_SHOP_BUY);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvBuyItem(object obj)
    {
        M2C_SHOP_BUY m2C_SHOP_BUY = obj as M2C_SHOP_BUY;
        // The notice is built from client tables: the equip title comes from EquipBaseMap and the
        // unit price from ShopEquipMap by the shop item id in the reply.
        int equip_id = (int)m2C_SHOP_BUY.equip_id;
        int num = (int)m2C_SHOP_BUY.equip_num;
        string title = DB.EquipBaseMap[equip_id].title;
        ShopEquip shopEquip = DB.ShopEquipMap[(int)m2C_SHOP_BUY.id];
        // For example, a unit price of 20 and a count of 3 give a shown cost of 60.
        int cost = shopEquip.equip_price * num;
        // Shop types 1, 2 and 4 share the same arguments but use different texts; type 6 names the
        // gift item instead; types 3, 5, 7 and 8 show one fixed text; any other type shows no tip.
        switch (m2C_SHOP_BUY.shop_type)
        {
            case 1u:
                BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(564502), new object[]
                {
                    cost,
                    title,
                    num
                }), false, false);
                break;
            case 2u:
                BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(564554), new object[]
                {
                    cost,
                    title,
                    num
                }), false, false);
                break;
            case 4u:
                BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(564602), new object[]
                {
                    cost,
                    title,
                    num
                }), false, false);
                break;
            case 6u:
                {
                    // For shop 6 the tip names the configured gift item and the count, not the
                    // bought item or its cost.
                    EquipBase equipBase = DB.EquipBaseMap[shopEquip.gift_equip_id];
                    BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(564696), new object[]
                    {
                        equipBase.title,
                        num
                    }), false, false);
                    break;
                }
            case 3u:
            case 5u:
            case 7u:
            case 8u:
                BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(564652)), false, false);
                break;
        }
        // The sound and the box check run for every shop type, including types that showed no tip.
        SoundManager.PlayUISound(50024, false, false);
        this.CheckBoxGift(equip_id, num);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendGetCityinfo()
    {
        C2M_MINERAL_WAR_GET_OWN_CITY packet = new C2M_MINERAL_WAR_GET_OWN_CITY();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_MINERAL_WAR_GET_OWN_CITY, packet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvCityinfo(object obj)
    {
        M2C_MINERAL_WAR_GET_OWN_CITY cityinfo = obj as M2C_MINERAL_WAR_GET_OWN_CITY;
        // A repeated city id ends here without raising the event.
        if (this.own_city == cityinfo.city_id)
        {
            return;
        }
        this.own_city = cityinfo.city_id;
        if (this.OnShopUpdate == null)
        {
            return;
        }
        // Raised with the fixed code 5 rather than a shop type.
        this.OnShopUpdate(5);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendMysteryOpen(int node)
    {
        C2M_MYSTERY_SHOP_OPEN c2M_MYSTERY_SHOP_OPEN = new C2M_MYSTERY_SHOP_OPEN();
        c2M_MYSTERY_SHOP_OPEN.node = node;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_MYSTERY_SHOP_OPEN, c2M_MYSTERY_SHOP_OPEN);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvMysteryInfo(object obj)
    {
        M2C_MYSTERY_SHOP_INFO m2C_MYSTERY_SHOP_INFO = obj as M2C_MYSTERY_SHOP_INFO;
        // The end time and list are stored before the function check, so they are kept even while
        // the mystery shop is closed.
        this.mystery_endtime = m2C_MYSTERY_SHOP_INFO.end_time;
        this.mystery_show = m2C_MYSTERY_SHOP_INFO.active_shop_ids;
        if (!PluginMM.func_open.IsFuncOpen(272))
        {
            PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.mysteryshop, false);
            return;
        }
        if (m2C_MYSTERY_SHOP_INFO.is_first)
        {
            // A first-time reply shows the opening now in the main city or newcomer scene;
            // anywhere else it only sets the flag.
            if (PluginMM.scene.IsMainCityOrNewCommer)
            {
                this.control.ShowMysterOpen();
                this.showMysteryPanel = false;
            }
            else
            {
                this.showMysteryPanel = true;
            }
        }
        // The entry is opened only while the end time is in the future; an expired time does not
        // close it here.
        if (this.mystery_endtime > TimeUtils.GetServerTimeSec())
        {
            PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.mysteryshop, true);
        }
        if (this.OnShopUpdate == null)
        {
            return;
        }
        this.OnShopUpdate(8);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendGetIteminfo(int shoptype)
    {
        C2M_SHOP_GET_BUY_CNT c2M_SHOP_GET_BUY_CNT = new C2M_SHOP_GET_BUY_CNT
        {
            shop_type = (uint)shoptype
        };
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHOP_GET_BUY_CNT, c2M_SHOP_GET_BUY_CNT);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvGetIteminfo(object obj)
    {
        M2C_SHOP_GET_BUY_CNT m2C_SHOP_GET_BUY_CNT = obj as M2C_SHOP_GET_BUY_CNT;
        ShopDicInfo shopDicInfo = this.ShopDic[(int)m2C_SHOP_GET_BUY_CNT.shop_type];
        // Clearing first makes this reply the full set, so every updateShopItem call below adds a
        // new entry, and objects handed out earlier are no longer in the dictionary.
        shopDicInfo.items.Clear();
        using (List<shop_buy_cnt>.Enumerator enumerator = m2C_SHOP_GET_BUY_CNT.cnts.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                shop_buy_cnt current = enumerator.Current;
                this.updateShopItem(shopDicInfo.items, current);
            }
        }
        // The update time is stored only after all counts are rebuilt, just before listeners are
        // told.
        shopDicInfo.updatetime = m2C_SHOP_GET_BUY_CNT.update_time;
        if (this.OnShopUpdate == null)
        {
            return;
        }
        this.OnShopUpdate((int)m2C_SHOP_GET_BUY_CNT.shop_type);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateShopItem(Dictionary<int, ChShopBuyCntObj> itemdic, shop_buy_cnt iteminfo)
    {
        // An existing entry is updated in place by copying fields, so references held by callers
        // see the new values; an unknown id gets a new object.
        int num = (int)iteminfo.id;
        if (itemdic.ContainsKey(num))
        {
            ConvertUtils.CopyProbufFields<shop_buy_cnt, ChShopBuyCntObj>(iteminfo, itemdic[num]);
            return;
        }
        ChShopBuyCntObj chShopBuyCntObj = new ChShopBuyCntObj();
        ConvertUtils.CopyProbufFields<shop_buy_cnt, ChShopBuyCntObj>(iteminfo, chShopBuyCntObj);
        itemdic.Add(num, chShopBuyCntObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvUpdateIteminfo(object obj)
    {
        M2C_SHOP_UPDATE_BUY_CNT m2C_SHOP_UPDATE_BUY_CNT = obj as M2C_SHOP_UPDATE_BUY_CNT;
        ShopDicInfo shopDicInfo = this.ShopDic[(int)m2C_SHOP_UPDATE_BUY_CNT.shop_type];
        // Merges a single count into the shop's set without clearing the others.
        this.updateShopItem(shopDicInfo.items, m2C_SHOP_UPDATE_BUY_CNT.cnt);
        if (this.OnShopUpdate == null)
        {
            return;
        }
        this.OnShopUpdate((int)m2C_SHOP_UPDATE_BUY_CNT.shop_type);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendGetActiveshopInfo()
    {
        C2B_SHOP_GET_ACTIVE_SHOP_INFO packet = new C2B_SHOP_GET_ACTIVE_SHOP_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_SHOP_GET_ACTIVE_SHOP_INFO, packet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvGetActiveshopInfo(object obj)
    {
        B2C_SHOP_GET_ACTIVE_SHOP_INFO b2C_SHOP_GET_ACTIVE_SHOP_INFO = obj as B2C_SHOP_GET_ACTIVE_SHOP_INFO;
        // Replaces the list reference; raised with the fixed code 6.
        this.active_open_list = b2C_SHOP_GET_ACTIVE_SHOP_INFO.active_shop_ids;
        if (this.OnShopUpdate == null)
        {
            return;
        }
        this.OnShopUpdate(6);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendDirectBuyEquip(int equip_id, int buy_num)
    {
        C2M_SHOP_DIRECT_BUY_EQUIP c2M_SHOP_DIRECT_BUY_EQUIP = new C2M_SHOP_DIRECT_BUY_EQUIP();
        c2M_SHOP_DIRECT_BUY_EQUIP.equip_id = equip_id;
        c2M_SHOP_DIRECT_BUY_EQUIP.buy_num = buy_num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHOP_DIRECT_BUY_EQUIP, c2M_SHOP_DIRECT_BUY_EQUIP);
    }

    /// <summary>
    /// Both ShiZhuang events carry no arguments; listeners read the fields set just before they are
    /// raised.
    /// </summary>
    public event Action OnShiZhuangUpdate;

    public event Action OnShiZhuangSelfUpdate;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendGetShizhuangInfo()
    {
        C2B_SHIZHUANGSHOP_GLOBAL packet = new C2B_SHIZHUANGSHOP_GLOBAL();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_SHIZHUANGSHOP_GLOBAL, packet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvShiZhuangInfo(object obj)
    {
        B2C_SHIZHUANGSHOP_GLOBAL b2C_SHIZHUANGSHOP_GLOBAL = obj as B2C_SHIZHUANGSHOP_GLOBAL;
        // The next item id, its time and the current item list are all stored before
        // OnShiZhuangUpdate is raised.
        this.next_itemid = b2C_SHIZHUANGSHOP_GLOBAL.nextItemId;
        this.next_item_time = b2C_SHIZHUANGSHOP_GLOBAL.nextSec;
        this.shizhuangitems = b2C_SHIZHUANGSHOP_GLOBAL.shopItemIds;
        if (this.OnShiZhuangUpdate == null)
        {
            return;
        }
        this.OnShiZhuangUpdate();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendGetShizhuangSelf()
    {
        C2M_SHIZHUANGSHOP_SELF packet = new C2M_SHIZHUANGSHOP_SELF();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHIZHUANGSHOP_SELF, packet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvShiZhuangSelf(object obj)
    {
        M2C_SHIZHUANGSHOP_SELF m2C_SHIZHUANGSHOP_SELF = obj as M2C_SHIZHUANGSHOP_SELF;
        // Month card status, expiry, bought item ids and buy times are stored together before
        // OnShiZhuangSelfUpdate is raised.
        this.haveMonthCard = m2C_SHIZHUANGSHOP_SELF.hasMonthCard;
        this.monthcard_expiretime = m2C_SHIZHUANGSHOP_SELF.expire_sec;
        this.shizhuangBuyItems = m2C_SHIZHUANGSHOP_SELF.had_buy_itemIds;
        this.monthcard_num = m2C_SHIZHUANGSHOP_SELF.buy_times;
        if (this.OnShiZhuangSelfUpdate == null)
        {
            return;
        }
        this.OnShiZhuangSelfUpdate();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendShiZhuangBuy(int itemid)
    {
        C2M_SHIZHUANGSHOP_BUY c2M_SHIZHUANGSHOP_BUY = new C2M_SHIZHUANGSHOP_BUY();
        // Only sends the request; no state in this model changes here.
        c2M_SHIZHUANGSHOP_BUY.buy_itemId = itemid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHIZHUANGSHOP_BUY, c2M_SHIZHUANGSHOP_BUY);
    }
}
