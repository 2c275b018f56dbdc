/*
 * Static helpers for the game's shop and mall. They compute prices that rise with each purchase,
 * work out remaining purchase limits, check buy conditions against role level, gang level and
 * owned city, filter and sort the items a shop tab shows, fill menu and item cells, and run the
 * buy dialog. A purchase starts in BuyShopItem or ShowByMoney, which load the item config and the
 * character's buy-count record and call showCommonBuy. showCommonBuy asks juadeBuyCond for a
 * verdict, which uses getmoney_num, GetPrice and GetMaxNum. If allowed, it opens a number-input
 * panel whose tip callback prices the chosen count with getNeedMoney and whose confirm callback
 * sends the purchase. No state is kept here; everything is read from DB tables and PluginMM models
 * on each call.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using entity;

//商城相关的公用方法
public static class ShopUtils
{
    //打折物品相关
    public static bool isItem_rebase(MallItem info,out float rebase_rate,out int rebase_itemnum)
    {
        // Returns true for either of two discounts: a timed gold rebate, or a rebate voucher item
        // the player owns at least one of. Only the voucher path fills the out values, so callers
        // can tell the two apart by rebase_itemnum.
        int curtime = TimeUtils.GetServerTimeSec();
        bool isrebaseflag = false;
        rebase_rate = 0;
        rebase_itemnum = 0;
        // The time window is exclusive at both ends, so at exactly rebate_start or rebate_end the
        // timed rebate is off. On this path both out values stay 0, which sends GetMallItemPrice
        // into its rebate_gold branch.
        if(info.rebate_gold>0 && curtime>info.rebate_start && curtime<info.rebate_end)
        {
            isrebaseflag = true;
        }else{
            if(info.rebate_equip_id>0)
            {
                // The rate and owned count are written out even when the count is 0 and the method
                // returns false.
                EquipBase baseinfo = DB.EquipBaseMap[info.rebate_equip_id];
                rebase_rate = baseinfo.rebate_rate;
                rebase_itemnum = PluginMM.packageControl.model.GetEquipNumberByID(info.rebate_equip_id,false);
                if(rebase_itemnum>0)
                {
                   isrebaseflag = true; 
                }else{
                    isrebaseflag = false;
                }
            }else{
                isrebaseflag = false;
            }
            
        }
        
        return isrebaseflag;
    }
    public static string getItemPriceStr(MallItem info,int price,bool buyflag)
    {
        // use_voucher_gold equal to 1 selects the 302 key and any other value the 301 key; the key
        // is concatenated as is with the price and the buy tip text.
        string priceStr = "";
        bool todailflag = false;
        if(info.use_voucher_gold==1)
        {
            todailflag = true;
        }else{
            todailflag = false;
        }
        if(!todailflag)
        {
            priceStr = "A_SHOP_TIP_301"+price+TipsUtils.GetBuyTip(buyflag);
        }else{
            priceStr = "A_SHOP_TIP_302"+price+TipsUtils.GetBuyTip(buyflag);
        }

        
        return priceStr;
    }
    //获取道具的价格
    public static int GetMallItemPrice(MallItem info,int want_buynum,bool rebaseflag,float rebaserate,int rebase_itemnum)
    {
        // The branch depends on rebase_itemnum. With no voucher items, rebaseflag picks
        // rebate_gold over buy_gold. With fewer vouchers than wanted, the full buy_gold applies.
        // With enough vouchers, buy_gold times the rate is floored and returned at once. Example:
        // buy_gold 100, rate 0.8, 5 vouchers, want 3 gives 80.
        int price = 0;
        if(rebase_itemnum<=0)
        {
            if(rebaseflag)
            {
                price = info.rebate_gold;
            }else{
                price = info.buy_gold;
            }
        }else if(rebase_itemnum<want_buynum)
        {
            price = info.buy_gold;
        }else{
            if(rebaseflag)
            {
                price = Mathf.FloorToInt(info.buy_gold*rebaserate);
            }else{
                price = info.buy_gold;
            }
            // This early return means the voucher-discounted price never gets the buy_gold_add
            // increment below.
            return price;
        }
        // Example: buy_gold 100, buy_gold_add 10, limit 5, ch_buy_cnt 1. Wanting 2 gives 3 < 5, so
        // 100 + (1+2-1)*10 = 120. Wanting 4 gives 5, not below 5, so the capped 100 + 5*10 = 150.
        if(want_buynum+info.ch_buy_cnt<info.buy_gold_add_times_limit)
        {
            price+= (info.ch_buy_cnt+want_buynum-1)*info.buy_gold_add;
        }else{
           price+=info.buy_gold_add_times_limit*info.buy_gold_add;
        }
        int rprice = price;
        return rprice;
    }
    
    //获取当前道具的最大购买个数
    public static int GetMaxNum(ShopEquip shopInfo,ChShopBuyCntObj chShoptinfo,int moneynum)
    {
        int writenum  = 0;
        int limitnum = 0;
        // Limit types 1 and 2 give the remaining count, clamped at 0. Example: a cap of 10 with 7
        // bought gives 3. Type 0 counts as unlimited, and any other type falls through with 0.
        if(shopInfo.limit_type == 1 || shopInfo.limit_type == 2)
        {
            writenum = get_limitnum(shopInfo)-chShoptinfo.num;
            if(writenum<=0)
            {
                writenum = 0;
            }
        }else if(shopInfo.limit_type == 0)
        {
            writenum = 99999;
        }
        limitnum = writenum;
        return limitnum;
    }
    //获取当前商店最大的限制个数
    public static int get_limitnum(ShopEquip shopInfo)//商店限制购买个数(包含vip等级加成购买次数)
    {
        // A nonzero limit_2_vip_funcid replaces limit_num with the VIP function's default
        // parameter, truncated to int by the cast.
        int limitnum =0;
        if(shopInfo.limit_2_vip_funcid == 0)
        {
            limitnum = shopInfo.limit_num;
        }else
        {
            limitnum = (int)PluginMM.vip.GetVipFuncDefaultParam(shopInfo.limit_2_vip_funcid);
        }
        return limitnum;
    }
    //获得当前购买次数对应的单价
    public static int GetPrice(ShopEquip shopInfo,ChShopBuyCntObj chinfo,int buynum)
    {
        // Prices the buynum-th purchase from now at index chinfo.num+buynum-1, capped at
        // price_add_times. Example: equip_price 50, add 10, 2 bought, buynum 3, cap 3: index 4
        // becomes 3, giving 80. A buynum of 0 or less gives the base price.
        int pricenum = 0;
        int currbuynum = 0;
        if(buynum>0)
        {
            currbuynum = chinfo.num+buynum-1;
            if(currbuynum>shopInfo.price_add_times)
            {
                currbuynum = shopInfo.price_add_times;
            }
            pricenum = shopInfo.equip_price+currbuynum*shopInfo.equip_price_add;
        }else{
            pricenum = shopInfo.equip_price;
        }
        return pricenum;
    }
    //获得当前道具需要的价格(总价格)
    public static int getNeedMoney(ShopEquip shopInfo,ChShopBuyCntObj chinfo,int buynum)
    {
        // Sums GetPrice for buynum, buynum-1, ..., 1, which is the unit price of each of the next
        // buynum purchases. Example: equip_price 50, add 10, none bought, buynum 3 gives 70+60+50
        // = 180. A buynum of 0 or less returns one base price, not 0.
        int pricenum = 0;
        bool buyflag = true;
        if(buynum>0)
        {
            while(buyflag)
            {
                pricenum = pricenum+GetPrice(shopInfo,chinfo,buynum);
                buynum--;
                buyflag = buynum>0;
            }
        }else{
            pricenum = shopInfo.equip_price;
        }
        
        return pricenum;
    }
    //获得当前物品最大购买个数(经过钱数限制)
    public static int money_MaxNum(ShopEquip shopInfo,ChShopBuyCntObj chinfo,int moneynum)
    {
        // Counts how many units the money covers, ignoring purchase limits. Without a price
        // increment it is plain integer division, so equip_price must be nonzero. Otherwise the
        // count rises until the running total exceeds the money and then steps back one. Example:
        // 175 money with prices 50, 60, 70 gives totals 50, 110 and 180, so the result is 2. Each
        // step recomputes the whole sum, so the cost grows quadratically with the count.
        int willpricenum = 0;
        int lastnum = 0;
        int bugnum = 0;
        bool buyflag = false;
        if(moneynum>0)
        {
            if(shopInfo.equip_price_add==0)
            {
                lastnum = moneynum/shopInfo.equip_price;
            }else{
                buyflag = true;
                while(buyflag)
                {
                    bugnum++;
                    willpricenum = getNeedMoney(shopInfo,chinfo,bugnum);
                    if(willpricenum > moneynum)
                    {
                        bugnum--;
                        buyflag = false;
                    }
                }
                lastnum = bugnum;
            }
        }else{
            lastnum = 0;
        }
        return lastnum;
    }
    //是否可以购买道具
    public static  bool isItemcanBuy(ShopEquip iteminfo,int shoptype)
    {
        // The checks run in order (remaining count, role level, gang level, city) and the first
        // failure returns false. The count check uses limit_num directly rather than get_limitnum,
        // so the VIP-based cap does not apply here.
        EquipBase equipinfo = DB.EquipBaseMap[iteminfo.equip_id];
        ChShopBuyCntObj chitemshopinfo = PluginMM.shop.model.GetItemShopinfoByid(shoptype,iteminfo.id);
        int num = 0;
        int level = 0;
        int ownCityId = 0;
        int gangLvl = 0;
        bool canbuyflag = false;
        if(iteminfo.limit_type == 1 || iteminfo.limit_type == 2)//限制购买类型
        {
            num = iteminfo.limit_num-chitemshopinfo.num;
            if(num<=0)
            {
                canbuyflag = false;
                return canbuyflag;
            }
        }
        //人物等级
        level = PluginMM.role.model.role.level;
        // Level is read through HashtableUtils.GetInt, while gang_level and city below use a
        // direct (int) unbox, which needs the stored value to be a boxed int.
        if(iteminfo.buy_open_cond.ContainsKey("level"))
        {
            if(level<HashtableUtils.GetInt(iteminfo.buy_open_cond,"level"))
            {
                canbuyflag = false;
                return canbuyflag;
            }
        }
        if(iteminfo.buy_open_cond.ContainsKey("gang_level"))
        {
            int gangOpenCond = (int)iteminfo.buy_open_cond["gang_level"];
            gangLvl = PluginMM.gang.model.GangInfo.level;
            if(gangLvl<gangOpenCond)
            {
                canbuyflag = false;
                return canbuyflag;
            }
        }
        if (iteminfo.buy_open_cond.ContainsKey("city"))
        {
            ownCityId = (int)iteminfo.buy_open_cond["city"];

            // The owned city must equal the configured id exactly; no ranking between cities is
            // applied.
            if (PluginMM.shop.model.own_city != ownCityId)
            {
                canbuyflag = false;
                return canbuyflag;

            }
        }
        canbuyflag = true;
        return canbuyflag;
    }
    public static int GetItemMaxNum_Gold(int equipid)//获取当前物品最大购买个数
    {
        int canbuynum = 0;
        
        // Looks the item up in shop type 3 by equipment id and returns GetMaxNum's count, which is
        // 0 or more.
        ShopEquip iteminfo = PluginMM.shop.model.GetShopEquipByid(3,equipid);
        ChShopBuyCntObj chitemshopinfo = PluginMM.shop.model.GetItemShopinfoByid(3,iteminfo.id);
        canbuynum = GetMaxNum(iteminfo, chitemshopinfo, PluginMM.role.model.role.gold);
        if(canbuynum>0)
        {
            return canbuynum;
        }else{
            return 0;
        }
    }
    //获取商城可显示物品列表
    public static List<ShopEquip> GetShowShopItems(int shopchild_id)
    {
        // Keeps the DB order and drops items in three cases. Type 2 items with no purchases left
        // are hidden, while type 1 items stay visible and are shown disabled by updateShopItem.
        // Items whose function is not open are hidden. In child 13, items missing from
        // active_open_list are hidden, and id 60006 is also hidden unless shenbing reports open.
        List<ShopEquip> showlist = new List<ShopEquip>();
        List<ShopEquip> templist = DB.ShopEquipDic[shopchild_id];
        for(int i=0;i<templist.Count;++i)
        {
            ShopEquip shopinfo = templist[i];
            if(shopinfo.limit_type == 2)
            {
                ChShopBuyCntObj tempinfo = PluginMM.shop.model.GetItemShopinfoByid(shopinfo.shop_type,shopinfo.id);
                int num = get_limitnum(shopinfo) - tempinfo.num;
                if(num<=0)
                {
                    continue;
                }
            }
            if(shopinfo.open_func_id!=0)//如果配置的功能ID!=0 则需要处理是否显示该功能
            {
                if(!PluginMM.func_open.IsFuncOpen(shopinfo.open_func_id))
                {
                    continue;
                }
            }
            
            if(shopchild_id == 13)//神兵特殊处理
            {
                if(!PluginMM.shop.model.active_open_list.Contains(shopinfo.id))
                {
                    continue;
                }else{
                    if(shopinfo.id == 60006)
                    {
                        if(!PluginMM.shenbing.IsOpen()) continue;
                    }
                }
            }
            showlist.Add(shopinfo);
        }
        return showlist;
    }
    public static int sortitem(ShopEquip itema,ShopEquip itemb)
    {
        // A Comparison for List.Sort: buyable items come first, and ties sort by order_by
        // descending because itemb is subtracted from the other way round. Each comparison calls
        // isItemcanBuy twice, re-reading the models every time.
        int selectnum = 0;
        bool lastbuyflag = false;
        bool now_buyflag = false;
        //可购买的商品放前面

        lastbuyflag = ShopUtils.isItemcanBuy(itema,itema.shop_type);
        now_buyflag = ShopUtils.isItemcanBuy(itemb,itemb.shop_type);
        if(lastbuyflag!=now_buyflag)
        {
            if(lastbuyflag)
            {
                selectnum = -1 ;
            }else{
                selectnum = 1;
            }
        }else{
            selectnum = itemb.order_by-itema.order_by;
        }
        return selectnum;
    }
    /**更新菜单**/
    public static void updateShopMenuItem(GameObject item, ShopChildType info)
    {
        // Names the object "menu_item" plus the child type id and attaches info as the object's
        // data.
        mygui_ext.SetText(mygui_ext.FindChild(item, "title"), info.title);
        mygui_ext.SetSprite(mygui_ext.FindChild(item, "image"), info.pic_id);
        item.name = "menu_item"+info.id;
        mygui_ext.SetData(item, info);
        return;
    }
    public static void updateShopMenu(UnityEngine.UI.List menuList, int shoptype)
    {
        // Rebuilds the menu from scratch with one entry per ShopChildType whose shop_type matches,
        // in DB list order.
        menuList.RemoveAllItems(false);
        GameObject go;
        foreach(var info in DB.ShopChildTypeList)
        {
            if (info.shop_type == shoptype)
            {
                go = menuList.AddItem();
                ShopUtils.updateShopMenuItem(go, info);
            }
        }
    }
    //更新子菜单对应格子
    public static void updateShopItem(GameObject item,ShopEquip iteminfo,int shoptype)
    {
        Text title_text = null;
        Text limit_text = null;
        Text item_price = null;
        GameObject itemicon = null;
        GameObject condicon = null;
        GameObject buyicon = null;
        int lastbuynum = 0;
        int level = 0;
        int needlevel = 0;
        int ownCityId = 0;
        int gangLvl = 0;
        int gangOpenCond = 0;
        // Fills one shop cell. The buy button is enabled first, and every later check can only
        // disable it, so it ends enabled only if the count, level, gang and city checks all pass.
        EquipBase itemEquipinfo = DB.EquipBaseMap[iteminfo.equip_id];
        ChShopBuyCntObj chitemshopinfo = PluginMM.shop.model.GetItemShopinfoByid(shoptype,iteminfo.id);
        itemicon = mygui_ext.FindChild(item, "EquipBox");
        equip_ext.SetEquipBoxUI(itemicon, iteminfo.equip_id, 0, 0, 2, true, false, true);//设置物品
        mygui_ext.SetText(mygui_ext.FindChild<Text>(item,"title/title_text"), itemEquipinfo.intro);
        title_text = mygui_ext.FindChild<Text>(item,"title/titletext");
        limit_text = mygui_ext.FindChild<Text>(item,"limit_text");
        condicon = mygui_ext.FindChild(item, "cond_tip");

        buyicon = mygui_ext.FindChild(item, "img_bg_xianshilibao002");
        ((Button)buyicon.GetComponent<Button>()).interactable = true;
        // Child type 11 or an empty info string shows only the plain title; other items pass title
        // and info through string.Format.
        if(iteminfo.shop_child_type == 11 || iteminfo.info == "")
        {
            mygui_ext.SetText(title_text, itemEquipinfo.title);
        }else{
            mygui_ext.SetText(title_text, string.Format("A_COMMON_TEXT_W", itemEquipinfo.title, iteminfo.info));
        }
        title_text.color = PackageUtils.GetColorByQuality(itemEquipinfo.quality);
        condicon.SetActive(false);
        if (iteminfo.limit_type==1 || iteminfo.limit_type==2)//限制购买类型
        {
            // Unlike isItemcanBuy, this uses get_limitnum, so the VIP-based cap counts here. The
            // remaining number is shown as computed, even if it is negative: white text for type 1
            // and green for type 2.
            lastbuynum = get_limitnum(iteminfo)-chitemshopinfo.num;
            if(iteminfo.limit_type==1)
            {
                mygui_ext.SetText(limit_text, Lang.GetString("A_PACKAGE_CONST3",lastbuynum));
                limit_text.color = TextStyleUtils.GetColor(TextStyleId.WHITE_501);
            }else{
                mygui_ext.SetText(limit_text, Lang.GetString("A_ACTIVITY_TEXT208",lastbuynum));
                limit_text.color = TextStyleUtils.GetColor(TextStyleId.GREEN_701);
            }
            //剩余购买次数不足的不能买
            if(lastbuynum>0)
            {
                ((Button)buyicon.GetComponent<Button>()).interactable = true;
            }else{
                ((Button)buyicon.GetComponent<Button>()).interactable = false;
            }
        }else{
            mygui_ext.SetText(limit_text, "");
        }
        item_price = mygui_ext.FindChild<Text>(buyicon,"Text");
        buyicon.SetActive(true);
        // Only shop types 1, 2, 4, 5 and 7 set a price label; for other types the Text is not
        // written in this call.
        if(shoptype == 2)
        {
            mygui_ext.SetText(item_price, "A_SHOP_PRICE_2"+iteminfo.equip_price);
        }else if(shoptype == 1)
        {
            mygui_ext.SetText(item_price, "A_SHOP_PRICE_1"+iteminfo.equip_price);
        }else if(shoptype == 4)
        {
            mygui_ext.SetText(item_price, "A_SHOP_PRICE_4"+iteminfo.equip_price);
        }else if(shoptype == 5)
        {
            mygui_ext.SetText(item_price, "A_SHOP_PRICE_5"+iteminfo.equip_price);
        }else if(shoptype == 7)
        {
            mygui_ext.SetText(item_price, "A_SHOP_PRICE_7"+iteminfo.equip_price);
        }
        mygui_ext.SetData(buyicon,iteminfo);
        level = PluginMM.role.model.role.level;
        // The level badge is hidden first and shown with the needed level only when the role is
        // below it.
        mygui_ext.FindChild(buyicon, "action_num").SetActive(false);
        //等级限制购买
        if(iteminfo.buy_open_cond.ContainsKey("level"))
        {
            needlevel = HashtableUtils.GetInt(iteminfo.buy_open_cond,"level");
            if(level<needlevel)
            {
                ((Button)buyicon.GetComponent<Button>()).interactable = false;
                mygui_ext.FindChild(buyicon, "action_num").SetActive(true);
                mygui_ext.SetTextByArgs(mygui_ext.FindChild(buyicon, "action_num"), new object[]{needlevel});
            }
        }
        //战盟等级限制购买
        if(iteminfo.buy_open_cond.ContainsKey("gang_level"))
        {
            gangOpenCond = (int)iteminfo.buy_open_cond["gang_level"];
            gangLvl = PluginMM.gang.model.GangInfo.level;
            // A gang level below the condition turns the limit text red and reveals the condition
            // tip with the required gang level.
            if(gangLvl<gangOpenCond)
            {
                ((Button)buyicon.GetComponent<Button>()).interactable = false;
                limit_text.color = TextStyleUtils.GetColor(TextStyleId.RED_601);
                condicon.SetActive(true);
                mygui_ext.SetText(condicon, Lang.GetString("A_SHOP_TIP_309",gangOpenCond));
            }
        }
        //城市限制购买
        if(iteminfo.buy_open_cond.ContainsKey("city"))
        {
            ownCityId = (int)iteminfo.buy_open_cond["city"];
            // A city mismatch only disables the button; no tip or badge is shown for it.
            if(PluginMM.shop.model.own_city != ownCityId)
            {
                ((Button)buyicon.GetComponent<Button>()).interactable = false;
            }
        }
    }
    //设置商品名称及限购信息，返回剩余可购买次数
    public static int SetMallItemName(GameObject itemGo,MallItem info,EquipBase equipinfo)
    {
        // For limited items, the remaining count is GetRoleLimitNum minus ch_buy_cnt. If the
        // role's VIP meets vip_level, the title shows that count in parentheses, or "0" when none
        // are left. Otherwise it shows the limit GetRoleLimitNum gives at the required VIP level.
        // The return value is the remaining count at the current level, 0 for unlimited items, and
        // may be negative.
        string limitStr = "";
        int lasthavebuynum = 0;//剩余购买次数
        int sumbuynum = 0;//购买的总数
        int vipsumbuynum = 0;
        bool maxgetflag = false;
        if(info.ch_limit_type != 0)
        {
            sumbuynum = PluginMM.mall.GetRoleLimitNum(info);
            lasthavebuynum = sumbuynum - info.ch_buy_cnt;
            if(PluginMM.role.model.role.vip>=info.vip_level)
            {
                maxgetflag = true;
            }else{
                maxgetflag = false;
            }
            if(maxgetflag)
            {
                if(lasthavebuynum>0)
                {
                    limitStr =  Lang.GetString("A_PACKAGE_TEXT505"," ("+lasthavebuynum+")");
                }else{
                    limitStr =  Lang.GetString("A_PACKAGE_TEXT505","0");
                }
            }else{
                vipsumbuynum = PluginMM.mall.GetRoleLimitNum(info,info.vip_level);
                limitStr =  Lang.GetString("A_PACKAGE_TEXT505","("+vipsumbuynum+")");
            }
        }
        mygui_ext.SetText(itemGo, equipinfo.title+" "+limitStr);
        equip_ext.SetEquipTitleByQuality(itemGo, equipinfo.quality);
        return lasthavebuynum;
    }
    public static void ShowByMoney(int equip_id)
    {
        // Uses shop type 3. A result of 1 or 2 shows the limit tip, 0 means the dialog opened, and
        // 3 returns quietly because juadeBuyCond already showed its own prompt.
        EquipBase equipinfo = DB.EquipBaseMap[equip_id];
        ShopEquip iteminfo = PluginMM.shop.model.GetShopEquipByid(3,equip_id);
        ChShopBuyCntObj chitemshopinfo = PluginMM.shop.model.GetItemShopinfoByid(3,iteminfo.id);
        int buyflag = showCommonBuy(iteminfo,equipinfo,chitemshopinfo);
        if(buyflag==2)
        {
            BaseMM.notice.ShowTip(Lang.GetString("A_SHOP_TIP_301"),false,false);
        }else if(buyflag==1)
        {
            BaseMM.notice.ShowTip(Lang.GetString("A_SHOP_TIP_301"),false,false);
        }
        else 
        {
            return;
        }
    }
    public static int getmoney_num(ShopEquip shopiteminfo)
    {
        int lastnum = 0;
        // Maps shop types to a currency field on the role; any type not listed, such as 3 or 6,
        // uses gold.
        switch(shopiteminfo.shop_type)
        {
            case 5:lastnum = PluginMM.role.model.role.dragonshard;break;
            case 1:lastnum = PluginMM.role.model.role.contribute;break;
            case 2:lastnum = PluginMM.role.model.role.honour;break;
            case 4:lastnum = PluginMM.role.model.role.invite_score;break;
            case 7:lastnum = PluginMM.role.model.role.rotary_jifen_left;break;
            default:lastnum = PluginMM.role.model.role.gold;break;
        }
        return lastnum;
    }
    public static int juadeBuyCond(ShopEquip shopiteminfo,ChShopBuyCntObj chitemshopinfo,out int maxnum,int getitemid)
    {
        int ret = 0;//0可以购买 1、2购买次数已达上限(按vip等级区分) 3货币不足
        // Only one unit at the next price is checked against the money, while maxnum comes from
        // the purchase limit alone, up to 99999 for unlimited items. Enough money with no
        // purchases left returns 2 below VIP 12 and 1 from VIP 12 up. Too little money returns 3,
        // after opening the item-get view when getitemid is nonzero or else showing a tip naming
        // the currency.
        int needmoney = getmoney_num(shopiteminfo);
        string pricename=Lang.GetString("TYPE_ITEM_VALUE_0"+shopiteminfo.shop_type);
        int price = GetPrice(shopiteminfo,chitemshopinfo,1);
        maxnum = GetMaxNum(shopiteminfo,chitemshopinfo,needmoney);
        if(needmoney >= price)
        {
            if(maxnum>0)
            {
                ret = 0;
            }else{
                if(PluginMM.role.model.role.vip<12)
                {
                    ret = 2;
                }else{
                    ret = 1;
                }
            }
        }
        else
        {
            if(getitemid!=0)
            {
                PluginMM.packageControl.ShowItemGet(getitemid);
            }else{
                BaseMM.notice.ShowTip(Lang.GetString("A_SHOP_TIP_302",pricename),false,false);
            }
            ret = 3;
        }
        return ret;
    }
    //显示选择对话框
    public static int showCommonBuy(ShopEquip shopiteminfo,EquipBase equipinfo,ChShopBuyCntObj chitemshopinfo,int getitemid=0)
    {
        // When a purchase grants more than one unit, the dialog title is appended with
        // once_equip_num.
        string pricename=Lang.GetString("TYPE_ITEM_VALUE_0"+shopiteminfo.shop_type);
        string secondname = Lang.GetString("A_SHOP_TIP_304");
        string titlename = Lang.GetString("A_SHOP_TIP_303",equipinfo.title);
        if(shopiteminfo.once_equip_num>1)
        {
            titlename = Lang.GetString("A_SHOP_TIP_303",equipinfo.title+"A_PACKAGE_DAO_JU_SHUANGBEI"+shopiteminfo.once_equip_num);
        }
        int max_num = 0;
        int buyflag = juadeBuyCond(shopiteminfo,chitemshopinfo,out max_num,getitemid);
        // Any nonzero verdict returns without opening the dialog, leaving the caller to react.
        if(buyflag>0)
        {
            return buyflag;
        }
        Action<int> increaseNumHandler = (int input_value)=>{
            // The chosen count is sent along with the base equip_price, not the summed total shown
            // in the tip.
            PluginMM.shop.model.SendBuyItem(shopiteminfo.shop_type,shopiteminfo.id,shopiteminfo.equip_id,input_value,shopiteminfo.equip_price);
        };

        Action<int,CommonNumberInputPanel> updateTipHandler = (value, panel) =>
            {
                string str_tip = "";
                // Runs each time the chosen value changes and re-sums the price for that count.
                // Shop types 3 and 6 show an icon cost, with the remaining max for limited items
                // and a rising-price note when equip_price_add is nonzero; other types show text
                // naming the currency.
                int need_money = getNeedMoney(shopiteminfo, chitemshopinfo, value);

                if (shopiteminfo.shop_type != 6 && shopiteminfo.shop_type != 3)
                {
                    str_tip = Lang.GetString("A_SHOP_TIP_307", pricename, need_money);
                }
                else
                {
                    if (shopiteminfo.limit_type != 0)
                    {
                        str_tip = Lang.GetString("A_SHOP_TIP_306", max_num, TipsUtils.GetConsumeTipsicon(need_money, true));
                    }
                    else
                    {
                        str_tip = Lang.GetString("A_SHOP_TIP_305", TipsUtils.GetConsumeTipsicon(need_money, true));
                    }
                    if(shopiteminfo.equip_price_add != 0)
                    {
                        str_tip = str_tip + "\n" + Lang.GetString("A_SHOP_TIP_308");
                    }
                }
                panel.updateTip(str_tip);
            };
        // The input range runs from 1 to max_num, the limit-based maximum from juadeBuyCond.
        CommonNumberInputPanel.ShowTenUse(titlename, 1,max_num,secondname, increaseNumHandler,updateTipHandler);
        return 0;
    }
    //商店购买
    public static void BuyShopItem(ShopEquip shopiteminfo,int ItemGetid)
    {
        // Works like ShowByMoney, but takes the shop type from the item and forwards ItemGetid, so
        // shortage of money can open the item-get view.
        EquipBase equipinfo = DB.EquipBaseMap[shopiteminfo.equip_id];
        ChShopBuyCntObj chitemshopinfo = PluginMM.shop.model.GetItemShopinfoByid(shopiteminfo.shop_type,shopiteminfo.id);
        int buyflag = showCommonBuy(shopiteminfo,equipinfo,chitemshopinfo,ItemGetid);
        if(buyflag==2)
        {
            BaseMM.notice.ShowTip(Lang.GetString("A_SHOP_TIP_301"),false,false);
        }else if(buyflag==1)
        {
            BaseMM.notice.ShowTip(Lang.GetString("A_SHOP_TIP_301"),false,false);
        }
        else
        {
            return;
        }
    }
}
