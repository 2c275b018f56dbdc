/*
 * A mall purchase dialog. On show it fills in the item's box, title, description and remaining
 * server limit, asks ShopUtils whether a rebate applies, and bounds the quantity input by the
 * per-purchase cap and the remaining limit. Quantity changes recheck the step buttons and reprice
 * the order by summing per-unit prices. Buying checks the quantity and the sale window, works out
 * how many rebate units to use, and sends the order, in the JP build only after a yes/no
 * confirmation. The rebate fields are filled in OnShow and read by every later pricing and buy
 * step, so OnShow must run first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MallBuyPanel : mygui2.MyPanel2
{
    public entity.MallItem ItemInfo;

    UnityEngine.UI.NumberInput m_input;
    int m_price = 0;
    Button m_addbtn;
    Button m_delbtn;
    GameObject m_dicountboxGo;
    GameObject m_discountpriceGo;
    float rebase_rate;
    int rebase_num;
    /// <summary>
    /// Set only when rebase_num is above zero; when it is not null, updateprice writes the line
    /// showing how many rebate units are used.
    /// </summary>
    entity.EquipBase rebase_equipinfo;
    bool rebaseflag;
    /// <summary>
    /// The last total worked out by updateprice: the discounted total when the discount is shown,
    /// otherwise the full total. The JP confirmation text reads it.
    /// </summary>
    int rebase_money;

    protected override void OnInit()
    {
        m_input = FindChild<UnityEngine.UI.NumberInput>("ndSelectNum");
        var add = FindChild("ndUpBtn");
        m_addbtn = add.GetComponent<Button>();
        var del = FindChild("ndDownBtn");
        m_delbtn = del.GetComponent<Button>();
        m_discountpriceGo = FindChild("ndDiscount/ndDiscount/upiconMoney");
        m_dicountboxGo = FindChild("ndDiscount/ndDiscount");

    }

    protected override void OnShow()
    {
        equip_ext.SetEquipBoxNoTips(FindChild("ndIteamBox"), this.ItemInfo.equip_id, this.ItemInfo.once_num, 0, 2, true);//光效
        var num = 0;
        m_price = 0;
        var canbuynum = 1;
        // A nonzero limit type makes num the remaining server stock, e.g. limit 5 with 2 bought
        // gives 3. With type 0, num stays 0, which the cap logic below reads as no server limit.
        if (ItemInfo.srv_limit_type != 0)
        {
            FindChild("ndLimitNum").SetActive(true);
            num = ItemInfo.srv_limit_cnt - ItemInfo.srv_buy_cnt;
            mygui_ext.SetTextByArgs(FindChild("ndLimitNum"), num);
        }
        else
        {
            FindChild("ndLimitNum").SetActive(false);
        }
        var equipinfo = DB.EquipBaseMap[ItemInfo.equip_id];
        equip_ext.SetEquipTitle(FindChild("ndTitle"), equipinfo);
        var cnt = ShopUtils.SetMallItemName(FindChild("ndTitle"), ItemInfo, equipinfo);
        mygui_ext.SetText(FindChild("ndGoodsInfo/ndScro/ndLabInfo"), equipinfo.intro);

        rebaseflag = ShopUtils.isItem_rebase(ItemInfo, out rebase_rate, out rebase_num);
        Log.LogInfo("rebate_equip_id = {0}", ItemInfo.rebate_equip_id);

        // With no rebate units, one price is worked out with rebaseflag as returned and the
        // discount box is hidden. Otherwise the toggle starts on, and the full and rebated
        // one-unit prices are both shown.
        if (rebase_num <= 0)
        {
            m_price = ShopUtils.GetMallItemPrice(ItemInfo, 1, rebaseflag, rebase_rate, rebase_num);
            m_discountpriceGo.SetActive(false);
            m_dicountboxGo.SetActive(false);
        }
        else
        {
            m_price = ShopUtils.GetMallItemPrice(ItemInfo, 1, false, rebase_rate, rebase_num);
            var rebase_price = ShopUtils.GetMallItemPrice(ItemInfo, 1, true, rebase_rate, rebase_num);
            m_discountpriceGo.SetActive(true);
            mygui_ext.SetText(m_discountpriceGo, Lang.GetString("notenough_shop_normal_buy_cutnum_paddingmoney", ShopUtils.getItemPriceStr(ItemInfo, rebase_price, true)));
            m_dicountboxGo.SetActive(true);
            mygui_ext.FindChild(m_dicountboxGo, "ndLevelUp").GetComponent<Toggle>().isOn = true;
            equip_ext.SetEquipBoxUI(mygui_ext.FindChild(m_dicountboxGo, "ndIteamBox"), this.ItemInfo.rebate_equip_id, 1, 0, 2, true, false, true);//光效
            rebase_equipinfo = DB.EquipBaseMap[this.ItemInfo.rebate_equip_id];
        }

        // A zero from either source means that source sets no cap, and the smaller nonzero one
        // wins: cnt 10 and num 3 give 3. If both are zero the cap is 99999. A negative num matches
        // no branch, so the cap stays at 1.
        if (cnt == 0 && num == 0)
        {
            canbuynum = 99999;
        }
        else if (cnt == 0 && num > 0)
        {
            canbuynum = num;
        }
        else if (cnt > 0 && num == 0)
        {
            canbuynum = cnt;
        }
        else if (cnt > 0 && num > 0)
        {
            canbuynum = num > cnt ? cnt : num;
        }
        Log.LogInfo("value = {0}, once = {1} , quote = {2}" , canbuynum, cnt, num);
        m_input.MinValue = 1;
        m_input.MaxValue = canbuynum;
        m_input.Value = 1;
        updateBtnstate();
        updateprice(1);
    }

    /// <summary>
    /// The main price text uses the item's price string only when use_voucher_gold is 1. The
    /// discount text below uses it whenever use_voucher_gold is nonzero.
    /// </summary>
    void updateprice(int num)
    {
        var price = getPrice(num, false);
        rebase_money = price;
        if (ItemInfo.use_voucher_gold != 1)
        {
            mygui_ext.SetText(FindChild("id_text_price"), Lang.GetString("notenough_shop_normal_buy_paddingmoney", TipsUtils.GetConsumeTipsicon(price, true)));
        }
        else
        {
            mygui_ext.SetText(FindChild("id_text_price"), Lang.GetString("notenough_shop_normal_buy_paddingmoney", ShopUtils.getItemPriceStr(ItemInfo, price, true)));
        }

        if (rebase_equipinfo != null)
        {
            // The units that get the rebate are capped by the quantity: 3 rebate units while
            // buying 5 gives 3.
            var cutnum = rebase_num > num ? num : rebase_num;
            mygui_ext.SetText(mygui_ext.FindChild(m_dicountboxGo, "spTextIconIco"), Lang.GetString("shop_normal_buy_cut_num", rebase_equipinfo.title, rebase_num, cutnum));
        }

        // With rebate units the discount follows the toggle. Without them it shows only when
        // rebase_num is exactly 0 and isItem_rebase returned true.
        bool showdiscount;
        if (rebase_num > 0)
        {
            showdiscount = mygui_ext.FindChild(m_dicountboxGo, "ndLevelUp").GetComponent<Toggle>().isOn;
        }
        else
        {
            showdiscount = rebase_num == 0 && rebaseflag;
        }

        if (showdiscount)
        {
            m_discountpriceGo.SetActive(true);
            Log.LogInfo("rebase price = {0}", getPrice(num, true));
            // The discounted total replaces the full one, so the confirmation shows what the
            // player pays.
            rebase_money = getPrice(num, true);
            if (ItemInfo.use_voucher_gold != 0)
            {
                mygui_ext.SetText(m_discountpriceGo, Lang.GetString("notenough_shop_normal_buy_cutnum_paddingmoney", ShopUtils.getItemPriceStr(ItemInfo, rebase_money, true)));
            }
            else
            {
                mygui_ext.SetText(m_discountpriceGo, Lang.GetString("notenough_shop_normal_buy_cutnum_paddingmoney", TipsUtils.GetConsumeTipsicon(rebase_money, true)));
            }
        }
        else
        {
            m_discountpriceGo.SetActive(false);
        }
    }

    void updateBtnstate()
    {
        var num = m_input.Value;
        // The buttons step by 10, so each is disabled when a full step would leave the range: max
        // 25 and value 18 give 28, which disables add.
        m_addbtn.interactable = num + 10 > m_input.MaxValue ? false : true;
        m_delbtn.interactable = num - 10 < m_input.MinValue ? false : true;
    }

    protected override void OnChange(string id)
    {
        if (id == "ndSelectNum")
        {
            var num = m_input.Value;
            updateBtnstate();
            updateprice(num);
        }
        else if (id == "ndLevelUp")
        {
            // _cur_sender is the toggle that raised the event. Only the discount price visibility
            // changes here; rebase_money stays as updateprice last set it.
            var toge = ((Component)_cur_sender).GetComponent<Toggle>();
            m_discountpriceGo.SetActive(toge.isOn);
        }
    }

    /// <param name="num">购买数量</param>
    /// <param name="rebaseflag">是否用reback计算</param>
    int getPrice(int num, bool rebaseflag)
    {
        // Adds GetMallItemPrice for each unit index from 1 to num, so a unit's price may depend on
        // its position. For num 3 the prices at indices 1, 2 and 3 are summed; a num of zero or
        // less gives 0.
        int i = 1;
        int totalprice = 0;
        if (num > 0)
        {
            totalprice = ShopUtils.GetMallItemPrice(ItemInfo, i, rebaseflag, rebase_rate, rebase_num);
            i++;
            while (i <= num)
            {
                totalprice += ShopUtils.GetMallItemPrice(ItemInfo, i, rebaseflag, rebase_rate, rebase_num);
                i++;
            }
            return totalprice;
        }
        else
        {
            return 0;
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "ndUpBtn")
        {
            m_input.Value += 10;
        }
        else if (id == "ndDownBtn")
        {
            m_input.Value -= 10;
        }
        else if (id == "id_btn_buy")
        {
            var buynum = m_input.Value;
            // The quantity is checked against the cap again before sending; a value above it only
            // shows a tip and the panel stays open.
            if (buynum <= m_input.MaxValue)
            {
                Log.LogInfo("sale_start = {0} , sale_end = {1} , now = {2}", ItemInfo.sale_start, ItemInfo.sale_end, TimeUtils.GetServerTimeSec());
                // Times are compared with the server clock in seconds. An item outside its sale
                // window shows a tip, closes the panel and sends nothing.
                if (ItemInfo.sale_start > TimeUtils.GetServerTimeSec() || ItemInfo.sale_end < TimeUtils.GetServerTimeSec())
                {
                    BaseMM.notice.ShowTip(Lang.GetString("shop_buy_failed_notinsaletime"));
                    Hide();
                    return;
                }

                // Rebate units are used only if they exist and the toggle is on. Then the smaller
                // of rebate units and quantity is used: 2 units while buying 5 gives 2.
                var use_rebase_num = 0;
                if (rebase_num <= 0 || mygui_ext.FindChild(m_dicountboxGo, "ndLevelUp").GetComponent<Toggle>().isOn == false)
                {
                    use_rebase_num = 0;
                }
                else
                {
                    use_rebase_num = rebase_num > buynum ? buynum : rebase_num;
                }

                if (BaseApp.IsJP == false)
                {
                    PluginMM.mall.model.SendBuy(ItemInfo, buynum, use_rebase_num);
                }
                else
                {
                    // The closure captures buynum and use_rebase_num, so the order sent on "yes"
                    // matches the values checked here.
                    Action action = () => {
                        PluginMM.mall.model.SendBuy(ItemInfo, buynum, use_rebase_num);
                    };
                    if (ItemInfo.use_voucher_gold != 1)
                    {
                        CommonMessagePanel.ShowYesNo("", Lang.GetString("shop_confirm_buy_desc", TipsUtils.GetConsumeTips(rebase_money, true)), action, null, "sy_ty_qdtyh", 0);
                    }
                    else
                    {
                        CommonMessagePanel.ShowYesNo("", Lang.GetString("shop_confirm_buy_desc", Lang.GetString("common_money_num", rebase_money)), action, null, "sy_ty_qdtyh", 0);
                    }
                }
                // Runs on both paths, so in the JP build the panel closes before the player
                // answers the confirmation.
                Hide();
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("shop_buy_failed_overlimit"));
            }
        }
    }
}
