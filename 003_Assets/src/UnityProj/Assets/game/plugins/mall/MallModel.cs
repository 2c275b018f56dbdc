/*
 * Keeps a client-side cache of mall catalogs keyed by sort id, filled and updated from the server
 * replies registered in OnAppInit. SendGetMall asks for a catalog and RecvGetMall replaces that
 * catalog's items, while the two count handlers overwrite purchase counts on items already cached.
 * SendBuy stores the pending purchase in fields that RecvBuy later reads, so a buy reply is always
 * applied to the most recent SendBuy. OnMallUpdata fires after global counts arrive or a purchase
 * is confirmed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using entity;
using System.Text;

public class MallModel : Model
{
    public MallControl control;
    /// <summary>
    /// Entries are created only in RecvGetMall; the count handlers and RecvBuy index this
    /// dictionary directly, so they throw KeyNotFoundException for a sort id whose catalog has not
    /// been received.
    /// </summary>
    public Dictionary<int, MallInfo> MallDic = new Dictionary<int, MallInfo>();
    public event Action OnMallUpdata;

    /// <summary>
    /// Pending purchase written by SendBuy and read by RecvBuy; a second SendBuy before the first
    /// reply makes RecvBuy apply the second purchase's item and quantity.
    /// </summary>
    Int32 buyTypeid;
    uint buyitemid;
    int equipid;
    int buynum;



    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_MALL_GET, RecvGetMall, typeof(PackMall.B2C_MALL_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_MALL_GLB_BUY_CNT_GET, RecvGetServerBuyNum, typeof(PackMall.B2C_MALL_GLB_BUY_CNT_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_MALL_CH_BUY_CNT_GET, RecvGetLimitBuyNum, typeof(PackMall.B2C_MALL_CH_BUY_CNT_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_MALL_BUY, RecvBuy, typeof(PackMall.B2C_MALL_BUY));
    }

    public override void OnRestart()
    {
        // Only the catalogs are dropped; the pending purchase fields keep their values.
        MallDic.Clear();
    }

    public void SendGetMall(int malltype, uint updatetime = 0)
    {
        PackMall.C2B_MALL_GET packet = new PackMall.C2B_MALL_GET();
        packet.sort_id = (uint)malltype;
        packet.update_time = updatetime;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_MALL_GET, packet);
    }

    public void RecvGetMall(object obj)
    {
        PackMall.B2C_MALL_GET packet = obj as PackMall.B2C_MALL_GET;

        int id = (int)packet.sort_id;

        MallInfo newa;

        if (!MallDic.TryGetValue(id,out newa))
        {
            newa = new MallInfo();
            MallDic[id] = newa;
        }

        newa.refreshTime = packet.refresh_time;
        newa.updateTime = packet.update_time;
        
        // Both collections are emptied so a reply replaces the catalog instead of merging into it;
        // Itemlist keeps the server's order, and a duplicate item id in one packet makes
        // ItemDic.Add throw.
        newa.ItemDic.Clear();
        newa.Itemlist.Clear();

        if (packet.items != null)
        {
            for (int i = 0; i < packet.items.Count; i++)
            {
                entity.MallItem info = new entity.MallItem();
                ConvertUtils.CopyProbufFields(packet.items[i], info);

                newa.ItemDic.Add((uint)info.id, info);

                newa.Itemlist.Add(info);

                // Fills each zero vip0..vip9 field with the last nonzero value below it, found by
                // reflection: 0,5,0,8,0 becomes 0,5,5,8,8, and leading zeros stay 0 because last
                // starts at 0.
                int last = 0;
                for (int j = 0; j < 10; j++)
                {
                    System.Reflection.FieldInfo field = typeof(entity.MallItem).GetField("vip" + j);

                    int val = (int)field.GetValue(info);
                    if (val != 0)
                    {
                        last = val;
                    }
                    else
                    {
                        field.SetValue(info, last);
                    }
                   
                }
            }
        }
    }


    public  void RecvGetServerBuyNum(object obj)
    {
        PackMall.B2C_MALL_GLB_BUY_CNT_GET packet = obj as PackMall.B2C_MALL_GLB_BUY_CNT_GET;

        int id = (int)packet.sort_id;

        for (int i = 0; i < packet.sale_list.Count; i++)
        {
            uint itemid = packet.sale_list[i].mall_id;

            // Items the cached catalog does not contain are skipped rather than added.
            if(!MallDic[id].ItemDic.ContainsKey(itemid))
            {
                continue;
            }

            MallDic[id].ItemDic[itemid].srv_buy_cnt = (int)packet.sale_list[i].buy_num;

        }

        // Only global counts notify listeners; RecvGetLimitBuyNum updates ch_buy_cnt without
        // raising OnMallUpdata.
        if (OnMallUpdata == null)
        {
            return;
        }

        OnMallUpdata.Invoke();
 
    }


    public void RecvGetLimitBuyNum(object obj)
    {
        PackMall.B2C_MALL_CH_BUY_CNT_GET packet = obj as PackMall.B2C_MALL_CH_BUY_CNT_GET;

        int id = (int)packet.sort_id;

        for (int i = 0; i < packet.sale_list.Count; i++)
        {
            uint itemid = packet.sale_list[i].mall_id;

            if (!MallDic[id].ItemDic.ContainsKey(itemid))
            {
                continue;
            }

            MallDic[id].ItemDic[itemid].ch_buy_cnt = (int)packet.sale_list[i].buy_num;

        }
    }

    public void SendBuy(entity.MallItem info,int num,int rebasenum)
    {
        PackMall.C2B_MALL_BUY packet = new PackMall.C2B_MALL_BUY();
        float fvalue;
        int ivalue;


        
        // The price sent is rebate_gold only when isItem_rebase returns true with ivalue 0; every
        // other case sends buy_gold.
        if (ShopUtils.isItem_rebase(info, out fvalue, out ivalue) && ivalue == 0)//如果是返利
        {
            packet.price = (uint)info.rebate_gold;
        }
        else
        {
            packet.price = (uint)info.buy_gold;
        }
        packet.rebate_equip_num = rebasenum;

        buyTypeid = info.sort_id;
        buyitemid = (uint)info.id;

        equipid = info.equip_id;
        buynum = num;

        packet.buy_num = (uint)num;
        packet.sort_id = (uint)info.sort_id;

        packet.id = (uint)info.id;
        packet.equip_id = (uint)info.equip_id;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_MALL_BUY, packet);

    }


    public void RecvBuy(object obj)
    {
        // The reply packet is not read; the item comes from the fields saved by SendBuy, and the
        // bought quantity is added locally to both ch_buy_cnt and srv_buy_cnt.
        entity.MallItem info = MallDic[buyTypeid].ItemDic[buyitemid];

        info.ch_buy_cnt += buynum;



        info.srv_buy_cnt += buynum;

        PluginMM.shop.model.CheckBoxGift(equipid, buynum);
        BaseMM.notice.ShowTip(Lang.GetString("8802"));
        SoundManager.PlayUISound(50024);
        if (OnMallUpdata == null)
        {
            return;
        }

        OnMallUpdata.Invoke();
    }

}
