/*
 * Shows time-limited charge gift activities for one menu type, lets the player pick one, and
 * either starts a payment or sends a join request for it. ShowGiftPanel creates and shows the
 * panel. OnShow requests activity data and subscribes updateview to two model events, and OnHide
 * removes those subscriptions. updateview filters and sorts the gifts, fills a tab list when there
 * is more than one, and requests bill info. It then calls UpdateIteminfo to render the selected
 * gift with its price or remaining count, a countdown and its rewards. GetVoucherShopItemid and
 * GetPayPriceForArea pick the platform-specific shop id and price used for display and payment.
 */
using entity;
using mygui2;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LimitedChargeGiftPanel : MyPanel2
{
    /// <summary>
    /// Tab list of gifts, filled only when more than one gift is shown; stays null if the
    /// Panel_charge_gift child is not found.
    /// </summary>
    private List m_menulist;
    /// <summary>
    /// Gift currently rendered; null makes UpdateIteminfo hide the panel and makes the buy button
    /// show a tip.
    /// </summary>
    private OpeActivityItem m_curiteminfo;
    private List _item_list;
    public TopMenuType2 _gift_type;

    public static void ShowGiftPanel(TopMenuType2 type)
    {
        LimitedChargeGiftPanel panel = new LimitedChargeGiftPanel();
        // Set before Show, because OnShow calls updateview, which reads _gift_type.
        panel._gift_type = type;
        panel.Show();
    }

    protected override void OnInit()
    {
        base.OnInit();
        _item_list = base.FindChild<List>("middle/item_list", false, true);
        GameObject gameObject = base.FindChild("second_tops/Panel_charge_gift", false, false);
        if (gameObject != null)
        {
            gameObject.SetActive(true);
            m_menulist = mygui_ext.FindChild(gameObject, "first_tops/charge_list", false, true).GetComponent<List>();
        }
    }

    protected override void OnShow()
    {
        PluginMM.ope_act_comm.model.SendGetOpeActMenus();
        PluginMM.ope_act_comm.model.SendGetOpeActivityAll();
        // The requests above answer later through these events; the direct updateview call below
        // renders whatever the model already holds.
        PluginMM.ope_act_comm.model.OpeActivityBaseGetEvent += new Action(updateview);
        PluginMM.ope_act_comm.model.ChOpeActivityUpEvent += new Action(updateview);
        updateview();
    }

    protected override void OnHide()
    {
        // Removal works with a fresh delegate because delegates to the same method on the same
        // instance compare equal.
        PluginMM.ope_act_comm.model.OpeActivityBaseGetEvent -= new Action(updateview);
        PluginMM.ope_act_comm.model.ChOpeActivityUpEvent -= new Action(updateview);
    }

    private void updateview()
    {
        // Events can still fire while the panel is hidden, so they are ignored then.
        if (!base.Visible)
        {
            return;
        }
        this.m_curiteminfo = null;
        if (this.m_menulist != null)
        {
            this.m_menulist.RemoveAllItems(false);
        }
        List<int> lIMITEDGIFTS = PluginMM.ope_act_comm.GetLimitGiftOpeActivityItemId(_gift_type);
        List<OpeActivityItem> list2 = new List<OpeActivityItem>();
        int serverTimeSec = TimeUtils.GetServerTimeSec();
        for (int i = 0; i < lIMITEDGIFTS.Count; i++)
        {
            OpeActivityItem opeActItemById = PluginMM.ope_act_comm.model.GetOpeActItemById(lIMITEDGIFTS[i]);
            // Activities that this check reports for the current server time are logged and left
            // out of the list.
            if (PluginMM.opeActivity.IsVEndAndUnFetchVoucherAct(lIMITEDGIFTS[i], serverTimeSec))
            {
                Log.LogError("LimitedGiftPanel UpdateView Null == data ActId = {0}", new object[] { lIMITEDGIFTS[i] });
                continue;
            }
            list2.Add(opeActItemById);
        }
        // Ascending by voucher end time, so the soonest-ending gift comes first: end times 200 and
        // 100 give the 100 gift first.
        list2.Sort(delegate (OpeActivityItem a, OpeActivityItem b) {
            return a.c__voucher_etime - b.c__voucher_etime;
        });
        // Returning here leaves m_curiteminfo null and skips UpdateIteminfo.
        if (list2.Count == 0)
        {
            return;
        }
        List<string> shopIdList = new List<string>();
        string vShopItemId = "";
        // A single gift needs no tabs; it becomes the selection directly.
        if (list2.Count == 1)
        {
            this.m_curiteminfo = list2[0];
            vShopItemId = "";
            GetVoucherShopItemid(this.m_curiteminfo.ext_value4, out vShopItemId);
            if (vShopItemId != "")
            {
                shopIdList.Add(vShopItemId);
            }
        }
        else
        {
            for (int k = 0; k < list2.Count; k++)
            {
                // Each tab stores its gift through SetData so OnChange can read it back; the first
                // tab is switched on and selected.
                GameObject obj3 = this.m_menulist.AddItem();
                mygui_ext.SetData(obj3, list2[k]);
                mygui_ext.SetText(mygui_ext.FindChild(obj3, "second_bg/title", false, true), list2[k].title);
                if (k == 0)
                {
                    obj3.GetComponent<Toggle>().isOn = true;
                    this.m_curiteminfo = list2[k];
                }
                else
                {
                    obj3.GetComponent<Toggle>().isOn = false;
                }
                vShopItemId = "";
                GetVoucherShopItemid(list2[k].ext_value4, out vShopItemId);
                if (vShopItemId != "")
                {
                    shopIdList.Add(vShopItemId);
                }
            }
        }
        // Collected shop ids let the voucher model load the bill info that GetGooglePrice reads
        // later.
        PluginMM.voucher.model.GetListBillInfo(shopIdList);
        this.UpdateIteminfo();
    }

    protected override void OnChange(string id)
    {
        if (id == "first_tops/charge_list")
        {
            // The "as" cast yields null if the selected tab holds no OpeActivityItem, which
            // UpdateIteminfo treats as nothing selected.
            this.m_curiteminfo = mygui_ext.GetData(this.m_menulist.GetComponent<ToggleGroup>().GetSelectedItem()) as OpeActivityItem;
            this.UpdateIteminfo();
        }
    }

    private void UpdateIteminfo()
    {
        if (this.m_curiteminfo == null)
        {
            BaseMM.notice.ShowTip(Lang.GetString("yys_J009"), false, false);
            base.Hide();
            return;
        }
        int _voucher_etime = m_curiteminfo.c__voucher_etime;
        base.SetText("left/title_bg/title", m_curiteminfo.title);
        if (!BaseApp.IsLyTw3th)
        {
            base.SetText("right/content/number", Lang.GetString("LimitCharge:r_limit_desc", m_curiteminfo.ext_value1, m_curiteminfo.ext_value3));
        }
        else
        {
            base.SetText("right/content/number", Lang.GetString(@"899298", m_curiteminfo.ext_value3));
        }

        // A count of zero or less means the gift must be bought, which matches the charge branch
        // in OnClick; otherwise the already-bought text is shown and OnClick sends a join.
        if (PluginMM.ope_act_comm.GetEnJoinTimes(m_curiteminfo.id) <= 0)
        {
            base.SetActive("right/buy_bt/text_onlyone", true);
            if (!BaseApp.IsLyTw3th)
            {
                base.SetActive("right/content/Text_num", false);
                string vShopItemId = "";
                GetVoucherShopItemid(this.m_curiteminfo.ext_value4, out vShopItemId);
                base.SetText("left/pay/Text_price", PluginMM.voucher.model.GetGooglePrice(vShopItemId, m_curiteminfo.ext_value2));
            }
            else
            {
                base.SetActive("right/content/Text_num", true);
                int _cur_buy_cnt = 0;
                Dictionary<int, PackOpeActivity.ChOpeActVoucherTotal> pChargeFullMap = PluginMM.ope_act_comm.model.voucher_process_dic;
                if (pChargeFullMap != null && pChargeFullMap.ContainsKey(m_curiteminfo.id))
                {
                    _cur_buy_cnt = pChargeFullMap[m_curiteminfo.id].voucher_total;
                }
                // Remaining purchases are ext_value1 minus the purchases recorded for this gift: a
                // limit of 5 with 2 bought shows 3.
                string str = string.Format("[239bdaff]{0}", m_curiteminfo.ext_value1 - _cur_buy_cnt);
                base.SetText("left/pay/Text_price", Lang.GetString("LimitCharge:r_remain_buy", str));
            }
            // The task name matches the StopTask call below, so switching to an already-bought
            // gift ends the countdown.
            StartTask("_ChargeTime", _UpdateTime(_voucher_etime));
        }
        else
        {
            base.SetActive("right/content/Text_num", false);
            base.SetActive("right/buy_bt/text_onlyone", false);
            StopTask("_ChargeTime");
            base.SetText("left/pay/Text_price", Lang.GetString("LimitCharge:r_youalready_buy"));
        }
        this._item_list.UpdateItems<EquipItem>(this.m_curiteminfo.c__reward_equips, new Action<GameObject, EquipItem>(this.OnInitReward), 0);
    }

    /// <summary>
    /// A value with no comma is returned unchanged and google_shopid stays empty. Otherwise it is
    /// read as comma-separated key=value pairs. Example on a non-iOS "tw" build: "android=a1,tw=t1"
    /// sets google_shopid to a1, then returns t1.
    /// </summary>
    public static string GetVoucherShopItemid(string shop_item_id, out string google_shopid)
    {
        string srcShopItemId = shop_item_id;
        google_shopid = "";
        if (shop_item_id.IndexOf(',') == -1)
        {
            return shop_item_id;
        }
        string[] data = shop_item_id.Split(',');
        for (int i = 0; i < data.Length; i++)
        {
            string[] strArray2 = data[i].Split('=');
            if (BuilderConfig.os_name == "ios")
            {
                if (!BaseApp.isvn)
                {
                    if (strArray2[0] == "ios")
                    {
                        shop_item_id = strArray2[1];
                        break;
                    }
                }
                else if (strArray2[0] == "iosyl")
                {
                    shop_item_id = strArray2[1];
                    break;
                }
            }
            else
            {
                if (strArray2[0] == "android")
                {
                    // No break here, so the scan continues and a region-specific key can still
                    // win.
                    google_shopid = strArray2[1];
                }
                if (BuilderConfig.ly_name == "tw")
                {
                    if (strArray2[0] == "tw")
                    {
                        shop_item_id = strArray2[1];
                        break;
                    }
                }
                else if (BuilderConfig.ly_name == "jp")
                {
                    if (strArray2[0] == "jp")
                    {
                        shop_item_id = strArray2[1];
                        break;
                    }
                }
                else if (BaseApp.IsKoreaOneStore)
                {
                    if (strArray2[0] == "iosonestroe")
                    {
                        shop_item_id = strArray2[1];
                        break;
                    }
                }
                else if (BaseApp.isvn)
                {
                    if (strArray2[0] == "vn")
                    {
                        shop_item_id = strArray2[1];
                        break;
                    }
                }
            }
        }
        // If no region key matched, the id still equals the input, and the android id is used
        // instead. With "android=a1,vn=v1" on a non-iOS build that matches none of the region
        // branches, the result is a1. With no android id, the error is logged and the whole input
        // string is returned. iOS builds never set google_shopid.
        if (string.IsNullOrEmpty(shop_item_id) || shop_item_id == srcShopItemId)
        {
            if (string.IsNullOrEmpty(google_shopid))
            {
                Log.LogError("GetVoucherShopItemid not found, shop_item_id = {0}, src = {1}", new object[] { shop_item_id, srcShopItemId });
            }
            else
            {
                shop_item_id = google_shopid;
            }
        }
        return shop_item_id;
    }

    protected override void OnClick(string id)
    {
        if (id == "right/buy_bt/bt")
        {
            if (m_curiteminfo == null)
            {
                BaseMM.notice.ShowTip(Lang.GetString("yys_J009"), false, false);
            }
            else if (PluginMM.ope_act_comm.GetEnJoinTimes(m_curiteminfo.id) <= 0)
            {
                string iosShopItemId = "";
                // The returned id serves as the pay id for both the price lookup and the charge.
                // The order string joins the gift id and the role's unique key.
                string payId = LimitedChargeGiftPanel.GetVoucherShopItemid(m_curiteminfo.ext_value4, out iosShopItemId);
                PluginMM.sdktool.Charge(
                    m_curiteminfo.title,
                    GetPayPriceForArea(m_curiteminfo, payId),
                    "GiftId" + m_curiteminfo.id + "_RoleId" + PluginMM.role.model.role.unique_key,
                    payId);
            }
            else
            {
                // When a join is available, the gift is claimed once through the activity instead
                // of being charged.
                PluginMM.ope_act_comm.model.SendJoin(m_curiteminfo.activity_id, m_curiteminfo.id, 1);
            }

            // The panel hides after any buy-button press, including the null-item tip.
            Hide();
        }
        else if (id == "right/Panel_Close_button")
        {
            Hide();
        }
    }

    /// <summary>
    /// The price defaults to ext_value2. On "kr" builds, every VoucherMallBase row is scanned, and
    /// the first row whose google_play_id equals the shop id supplies voucher_amount_huawei. If no
    /// row matches, ext_value2 is kept.
    /// </summary>
    public static int GetPayPriceForArea(entity.OpeActivityItem item, string vshop_item_id)
    {
        CsvDataCache<int, VoucherMallBase> voucherMallBaseMap = DB.VoucherMallBaseMap;

        int chargePrice = item.ext_value2;
        if (BuilderConfig.ly_name == "kr")
        {
            int[] datalist = voucherMallBaseMap.GetAllKeys();
            for (int i = 0; i < datalist.Length; i++)
            {
                var csvInfo = voucherMallBaseMap[datalist[i]];
                if (csvInfo.google_play_id == vshop_item_id)
                {
                    chargePrice = csvInfo.voucher_amount_huawei;
                    break;
                }
            }
        }
        return chargePrice;
    }

    /// <summary>
    /// Loops until the task is stopped, recomputing the remaining seconds from server time on each
    /// pass. The yielded 500 is passed to the task runner between refreshes.
    /// </summary>
    private IEnumerator _UpdateTime(int e_time)
    {
        while (true)
        {
            int calc_time = e_time - TimeUtils.GetServerTimeSec();
            if (calc_time > 0)
            {
                SetText("left/title_bg/remain_time", TimeUtils.Format_Time_By_Seconds(calc_time, true));
            }
            else
            {
                SetText("left/title_bg/remain_time", "LimitCharge:limit_time_over");
            }
            yield return 500;
        }
    }

    /// <summary>
    /// Fills one reward cell with the equipment id and stack count.
    /// </summary>
    private void OnInitReward(GameObject item, EquipItem equip_info)
    {
        equip_ext.SetEquipBoxUI(item, equip_info.equip_id, equip_info.stack_num, 0, 2, true, false, true, -1);
    }
}
