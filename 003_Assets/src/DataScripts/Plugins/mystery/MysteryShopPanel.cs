/*
 * Lists the mystery-shop offers and a countdown to the shop's end time, and lets the player buy
 * them after a confirmation. OnInit subscribes to the shop model's update event and asks the
 * server for item info when the stored update time has passed. Both OnShow and a matching update
 * event rebuild the list through updateItems, and updates are ignored while hidden. updateItems
 * turns each shown shop entry into an entity.MallItem, so the list can reuse
 * MallLogic.updateShopItem and OnClick can read the same fields. OnTerm removes the event handler.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using mygui2;

public class MysteryShopPanel : MyPanel2
{
    private List m_itemList;

    private ShopModel m_model;

    private Text m_timeoutGoText;

    private MoneyBarLogic _moneybar;

    /// <summary>
    /// Handles every shop update but reacts only to the SHOP_MYSTEERY type while the panel is
    /// visible.
    /// </summary>
    void updatedata(int type)
    {
        if (type != (int)ShopModel.UpdateType.SHOP_MYSTEERY || !Visible)
        {
            return;
        }

        updateItems();
    }

    /// <summary>
    /// Returns the remaining seconds until mystery_endtime, formatted by TimeUtils; it goes
    /// negative once the end time has passed.
    /// </summary>
    string updateActTime(Text text, object data)
    {
        int time_dist = m_model.mystery_endtime - TimeUtils.GetServerTimeSec();
        string str = TimeUtils.Format_Time_By_Seconds(time_dist, true);
        return str;
    }

    protected override void OnInit()
    {
        m_model = PluginMM.shop.model;
        m_model.OnShopUpdate += updatedata;
        m_itemList = FindChild("other/list").GetComponent<List>();
        m_timeoutGoText = FindChild("other/time/text", false, true).GetComponent<Text>();

        ShopDicInfo shopinfo = PluginMM.shop.model.ShopDic[(int)entity.ShopDefs.SHOP_TYPE_MYSTERY_SHOP];
        // Server milliseconds are divided by 1000 so they compare in seconds with updatetime.
        if (TimeUtils.GetServerTimeMs() / 1000 > shopinfo.updatetime)
        {
            PluginMM.shop.model.SendGetIteminfo((int)entity.ShopDefs.SHOP_TYPE_MYSTERY_SHOP);
        }

        // Registers updateActTime as the text source for the countdown label, with a 0.5 second
        // argument.
        mygui_ext.SetDynText(m_timeoutGoText, updateActTime, null, 0.5f);
          
        _moneybar.MoneyMask = (MoneyMask)(MoneyMask.MASK_DIAMOND | MoneyMask.Gold | MoneyMask.MASK_ADD_GOLD|MoneyMask.MASK_ADD_DIAMOND);
    } 

    protected override void OnTerm()
    {
        m_model.OnShopUpdate -= updatedata;
    }

    /// <summary>
    /// Orders items ascending by rebate_gold / buy_gold, with buy_gold &lt;= 0 counting as 0. For
    /// example, 50/100 = 0.5 sorts before 80/100 = 0.8.
    /// </summary>
    int sortitem(entity.MallItem a, entity.MallItem b)
    {
        float RateA,RateB;
        RateA = 0;
        RateB = 0;

        if(a.buy_gold > 0)
        {
            RateA = (float)a.rebate_gold/a.buy_gold;
        }

        if(b.buy_gold > 0)
        {
            RateB = (float)b.rebate_gold/b.buy_gold;
        }

        if(RateA < RateB)
        {
            return -1;
        }

        return 1;
    }

    void updateItems()
    {
        if (!Visible)
        {
            return;
        }

        // The list is cleared before the empty check, so an empty mystery_show leaves no stale
        // rows.
        m_itemList.RemoveAllItems(false);

        if (m_model.mystery_show.Count == 0)
        {
            return;
        }

        List<entity.ShopEquip> EquipList = ShopUtils.GetShowShopItems((int)entity.ShopDefs.SHOP_TYPE_MYSTERY_SHOP);
        List<entity.MallItem> itemlist = new List<entity.MallItem>();

        entity.ShopEquip se = null;
        entity.MallItem item = null;
        for (int i = 0; i < EquipList.Count; i++)
        {
            se = EquipList[i];

            // Only shop entries whose id is in mystery_show are listed.
            bool bExist = m_model.mystery_show.Contains(se.id);
            if (!bExist)
            {
                continue;
            }

            item = new entity.MallItem();
            item.id = se.id;
            item.equip_id = se.equip_id;

            entity.ChShopBuyCntObj cobj = PluginMM.shop.model.GetItemShopinfoByid(8,se.id);
            item.ch_buy_cnt = cobj.num;

            // Sets the thirteen fields vip0 through vip12 to the same limit_num.
            for (int j = 0; j <= 12; ++j)
            {
                ReflectionUtils2.SetFieldValue(item, "vip" + j, se.limit_num);
            }

            item.rebate_end = m_model.mystery_endtime;
            item.rebate_gold = se.equip_price;
            item.buy_gold = se.price_original;
            // A limit type of 1 makes OnClick run the per-role limit check for every item built
            // here.
            item.ch_limit_type = 1;
            item.once_num = se.once_equip_num;
            item.order_by = se.order_by;

            // Sold-out entries are dropped, for example limit_num 3 with ch_buy_cnt 3.
            if (item.ch_buy_cnt >= se.limit_num)
            {
                continue;
            }

            itemlist.Add(item);
        }

        itemlist.Sort(sortitem);
        m_itemList.UpdateItems(itemlist, MallLogic.updateShopItem, 0);
    }

    protected override void OnShow()
    {
        updateview();
    }

    void updateview()
    {
        updateItems();
    }

    protected override void OnClick(string id)
    {
        if (!id.StartsWith("mall"))
        {
            return;
        }

        // The clicked row's data is the MallItem built in updateItems.
        entity.MallItem shopinfo = (mygui_ext.GetData(_cur_sender) as entity.MallItem);

        bool buyRst = false;
        if (shopinfo.ch_limit_type == 0)
        {
            buyRst = true;
        }
        else
        {
            int limitnum = PluginMM.mall.GetRoleLimitNum(shopinfo);
            // A limit of 0 or less means no limit, so the purchase is allowed.
            bool canBuy = limitnum > 0 ? shopinfo.ch_buy_cnt < limitnum : true;
            buyRst = canBuy;

            if (canBuy == false)
            {
                BaseMM.notice.ShowTip(Lang.GetString("LN_ERR_BUY_SHOP_OUTVALUE"));                
            }
        }

        if (buyRst)
        {
            entity.EquipBase eb = DB.EquipBaseMap[shopinfo.equip_id];
            CommonMessagePanel.ShowYesNo("", Lang.GetString("LN_COMFIRM_BUY_SHZD", shopinfo.rebate_gold,eb.title,shopinfo.once_num),delegate() {
                // vip0 holds se.limit_num, as set in updateItems.
                PluginMM.shop.model.SendBuyItem((int)entity.ShopDefs.SHOP_TYPE_MYSTERY_SHOP, shopinfo.id, shopinfo.equip_id, shopinfo.vip0,shopinfo.rebate_gold);
            });
        }
    }
}
