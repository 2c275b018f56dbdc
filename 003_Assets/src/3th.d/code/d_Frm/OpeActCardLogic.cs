/*
 * Drives a card-purchase panel with a monthly card and, when the server flag
 * `is_lifelong_card_open` is set, a lifelong card. OnInit subscribes to reward and voucher model
 * events, and OnTerm removes the same handlers; OnShow and every event funnel into UpdateUI. Each
 * card redraw reads a shop item from the voucher model (id 1 or 2), asks the reward model whether
 * its reward key (101 or 201) can be fetched or bought, and stores the shop item and the buy flag
 * on GameObjects with SetData. OnClick reads that stored data back to choose between fetching the
 * reward and charging through the SDK tool.
 */
using mygui2;
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using entity;
using System.Linq;

internal class OpeActCardLogic : UILogic
{
    #region 成员变量 & 属性
    RewardSpecialControl _reward_special_ctrl;
    VoucherControl _voucher_ctrl;
    #endregion

#region 基本方法
    protected override void OnInit()
	{
        // The reward update and month card update events both route to the same redraw handler.
        _reward_special_ctrl.model.RewardUpdateEvent += RewardUpdateEvent;
        _voucher_ctrl.model.OnVouncherUpdate += OnVouncherUpdate;
        _reward_special_ctrl.model.MonthCardUpdateEvent += RewardUpdateEvent;
    }

    protected override void OnTerm()
    {
        // These removals must mirror the OnInit subscriptions, or the models keep calling UpdateUI
        // on this panel after it terminates.
        _reward_special_ctrl.model.RewardUpdateEvent -= RewardUpdateEvent;
        _voucher_ctrl.model.OnVouncherUpdate -= OnVouncherUpdate;
        _reward_special_ctrl.model.MonthCardUpdateEvent -= RewardUpdateEvent;
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnHide()
    {
    }

    #endregion

    protected override void OnClick(string id)
    {
        #region 事件分派
        if (id == "card_frame/btn_buy")
        {
            VoucherMall vipshop_item = null;
            // In the lifelong layout each card has its own buy button, so the shop item comes from
            // the SetData on the clicked button's parent card root. Otherwise only shop item 1
            // applies, and an empty VoucherMall is used when it is missing.
            if (PluginMM.server_info.model.server_info_data.is_lifelong_card_open)
            {
                vipshop_item = mygui_ext.GetData(_cur_sender.transform.parent.gameObject) as VoucherMall;
            }
            else
            {
                int vid = 1;
                vipshop_item = _voucher_ctrl.model.shopitems_dic.ContainsKey(vid) ? _voucher_ctrl.model.shopitems_dic[vid] : new VoucherMall();
            }

            // This flag was stored by SetData(buy_btn, ...) during the redraw. False means the
            // card is owned, so the click fetches the reward instead of charging.
            bool is_buy = System.Convert.ToBoolean(mygui_ext.GetData(_cur_sender));
            if (!is_buy)
            {
                _reward_special_ctrl.model.SendFetchReward(vipshop_item.card_id);
                return;
            }

            PluginMM.sdktool.Charge(vipshop_item, "{'orderId':'");
        }
        else if (id == "Month_Card")
        {
            PackRewardSpecial.M2C_REWARD_SPECIAL_MONTH_CARD_INFO mcard_info = PluginMM.reward_special.model.month_card_info;
            // The month record panel only opens once a month card level above 0 exists.
            bool isOpenmcard = mcard_info != null && mcard_info.mcard_level > 0;//购买了月卡才能查看
            if (isOpenmcard == false)
            {
                BaseMM.notice.ShowTip(Lang.GetString("493044"), false, false);
                return;
            }

            PluginMM.voucher.ShowMonthRecordPanel();
        }
        #endregion
    }

    #region RewardSpecialControl : IRewardSpecialEvent events
    private void RewardUpdateEvent()
    {
        UpdateUI();
    }
    #endregion
    #region VoucherControl : IVoucherEvent events
    private void OnVouncherUpdate()
    {
        UpdateUI();
    }
    #endregion

    #region  * private method

    private void UpdateUI()
    {
        //0.判断是否开启
        bool isOpen = Visible;
        // Events that arrive while the panel is hidden are skipped, because OnShow redraws anyway.
        if (!isOpen) return;

        //1.初始化 月卡 UI
        UpateMonthCardUI();
        //2.初始化 终身价值卡 UI
        UpateLifelongCardUI();
    }
    
    void UpateMonthCardUI()
    {
        GameObject moonth_card_go = FindChild("OpeActCardModel/scroll/month_card", false, true);

        GameObject moonth_info_go = mygui_ext.FindChild(moonth_card_go, "card_frame/frame_first", false, true);

        GameObject buy_btn = null;
        // The two layouts place the month card's buy button differently: under the month card
        // root, or at a panel-wide path.
        if (PluginMM.server_info.model.server_info_data.is_lifelong_card_open)
        {
            buy_btn = mygui_ext.FindChild(moonth_card_go, "card_frame/btn_buy", false, true);
        }
        else
        {
            buy_btn = FindChild("card_frame/btn_buy", false, true);
        }

        int vid = 1;
        int fetch_key = 101;
        int sort_key = 1;
        VoucherMall vipshop_item = _voucher_ctrl.model.shopitems_dic.ContainsKey(vid) ? _voucher_ctrl.model.shopitems_dic[vid] : new VoucherMall();
        entity.ChRewardSpecial fetch_value = null;
        // The call fills fetch_value by ref for reward key 101; the redraw below keys its day math
        // on that value.
        bool isOpen = _reward_special_ctrl.model.isEnFetch(1, fetch_key, ref fetch_value);
        RewardSpecialBase rs_base = DB.RewardSpecialBaseMap[fetch_key];
        mygui_ext.SetData(moonth_card_go, vipshop_item);
        bool isEnBuy = _reward_special_ctrl.model.isEnBuy(fetch_key, fetch_value);

        int day_count = 0;
        // With no active period, or while the card can be bought, day_count is today's day of
        // month (the 12th gives 12). Otherwise it counts days since en_fetch_stime, rounded up:
        // 90000 s elapsed gives 1.04, which becomes 2.
        if (fetch_value == null || fetch_value.period_expire <= 0 || isEnBuy)
        {
            DateTime cs = TimeUtils.GetServerTimeAsDateTime();
            day_count = cs.Day;
        }
        else
        {
            int server_time = TimeUtils.GetServerTimeSec();
            day_count = (int)Mathf.Ceil((server_time - fetch_value.en_fetch_stime) / 86400f);
        }

        int balanced_days = 0;
        // Without an active period, the remaining days run to month end (day 12 of a 30-day month
        // gives 18). Otherwise they are the seconds left until period_expire, rounded up to days:
        // 200000 s gives 2.31, which becomes 3.
        if (fetch_value == null || fetch_value.period_expire <= 0 || isEnBuy)
        {
            DateTime now = TimeUtils.GetServerTimeAsDateTime();
            balanced_days = DateTime.DaysInMonth(now.Year, now.Month) - day_count;
        }
        else
        {
            balanced_days = (int)Mathf.Ceil((fetch_value.period_expire - TimeUtils.GetServerTimeMs() / 1000f) / 86400f);
        }

        string btn_price;
        // Button text priority is the price when buyable, then one string when fetchable, then
        // another.
        if (isEnBuy)
        {
            btn_price = PluginMM.sdktool.GetPrice(vipshop_item);
        }
        else if (isOpen)
        {
            btn_price = Lang.GetString("506316");
        }
        else
        {
            btn_price = Lang.GetString("506315");
        }

        List<EquipItem> reward_arr = EquipUtils.EquipsHtArr2EquipItems(rs_base.reward_equips, null);
        EquipBase equip_base = DB.EquipBaseMap[reward_arr[0].equip_id];
        // Daily gold starts as the first reward item's function_value1 times its stack count, for
        // example 10 × 5 = 50.
        int daily_gold = equip_base.function_value1 * reward_arr[0].stack_num;

        bool is_tw = BaseApp.IsLyTw3th;
        // On IsLyTw3th builds a buyable card shows a fixed label instead of the price.
        mygui_ext.SetText(buy_btn, (is_tw && isEnBuy) ? Lang.GetString("506344") : btn_price);
        mygui_ext.SetData(buy_btn, isEnBuy);
        // The button stays clickable only when a purchase or a fetch is possible.
        buy_btn.GetComponent<Button>().interactable = isEnBuy || isOpen;

        PackRewardSpecial.M2C_REWARD_SPECIAL_MONTH_CARD_INFO month_card_info = PluginMM.reward_special.model.month_card_info;
        GameObject level_go = FindChild("Month_Card", false, true);
        mygui_ext.SetActiveIfNeed(level_go, true);

        int month_card_level = (month_card_info != null && month_card_info.mcard_level > 0) ? month_card_info.mcard_level : 0;
        // A buyable card previews the next level, capped at 12: level 3 shows sprite
        // month_card_lv_4, and level 12 stays 12.
        int show_level = (isEnBuy && month_card_level < 12) ? month_card_level + 1 : month_card_level;
        mygui_ext.SetSprite(level_go, "month_card_lv_" + show_level);

        if (month_card_info != null)
        {
            // When level info exists, the per-level daily gold table replaces the reward-item
            // value, indexed by show_level − 1 (show_level 4 reads index 3).
            daily_gold = month_card_info.mcard_2_daily_golds[show_level - 1];
        }

        // The lifelong layout fills the month card text here and returns, skipping the card_bg
        // swap and the panel-wide btn_donot below.
        if (PluginMM.server_info.model.server_info_data.is_lifelong_card_open)
        {
            GameObject donot_go = mygui_ext.FindChild(moonth_card_go, "card_frame/btn_donot", false, false);
            if (donot_go != null)
            {
                mygui_ext.SetActiveIfNeed(donot_go, !isEnBuy);
                mygui_ext.SetText(donot_go, Lang.GetString("493032"));
            }

            if (!isEnBuy)
            {
                // For an owned card the text shows gold accrued so far (50 × 12 = 600) and the
                // remaining days.
                mygui_ext.SetText(moonth_info_go, Lang.GetString("532817", daily_gold * day_count) + "<br>" + Lang.GetString("532877", balanced_days));
            }
            else
            {
                // For a buyable card the text adds the purchase gold to the accrued daily gold.
                mygui_ext.SetText(moonth_info_go, Lang.GetString("493030", vipshop_item.get_gold + daily_gold * day_count) + "<br>" + Lang.GetString("506308", daily_gold, balanced_days));
            }
            return;
        }

        string intro_text;
        if (is_tw)
        {
            intro_text = Lang.GetString("493028", daily_gold, balanced_days);
        }
        else
        {
            // intro_text is only used in the buyable, non-IsLyTw3th branch further down.
            intro_text = Lang.GetString("532875", vipshop_item.get_gold + daily_gold * day_count) + "<br>" + Lang.GetString("493028", daily_gold, balanced_days);
        }

        GameObject moonth_card_bg = FindChild("OpeActCardModel/scroll/month_card/card_bg", false, true);
        // An owned card shows month_card and hides card_bg; a buyable card does the reverse.
        if (!isEnBuy)
        {
            moonth_card_go.SetActive(true);
            moonth_card_bg.SetActive(false);

            mygui_ext.SetText(moonth_info_go, Lang.GetString("532817", daily_gold * day_count) + "<br>" + Lang.GetString("532877", balanced_days));
        }
        else
        {
            moonth_card_go.SetActive(false);
            moonth_card_bg.SetActive(true);

            GameObject card_frame_go = mygui_ext.FindChild(moonth_card_bg, "card_frame", false, true);
            VoucherMallBase mall_base = DB.VoucherMallBaseMap[1];
            string[] intro_params = mall_base.income_intro_params.Split('|');
            // The total covers the whole span: get_gold 300, daily 50, days 12 + 18 give 300 + 50
            // × 30 = 1800.
            int total_gold = vipshop_item.get_gold + daily_gold * (day_count + balanced_days);
            // The first '|' segment is used only when at least two segments exist; otherwise the
            // text is "0".
            string income_intro = intro_params.Length > 1 ? intro_params[0] : "0";

            mygui_ext.FindChild<ArtNumber>(card_frame_go, "roleid", false, true).Value = total_gold;
            mygui_ext.SetText(mygui_ext.FindChild(card_frame_go, "card_times/card_item_times", false, true), income_intro + "%");

            if (is_tw)
            {
                // Remaining gold is the purchase gold minus the summed gold recorded for sort key
                // 1, with 0 when no entry exists.
                int rest_gold = vipshop_item.get_gold - (_reward_special_ctrl.model.sort2sum_gold_dic.ContainsKey(sort_key) ? _reward_special_ctrl.model.sort2sum_gold_dic[sort_key] : 0);
                mygui_ext.SetText(mygui_ext.FindChild(moonth_card_bg, "card_frame/frame_first", false, true), Lang.GetString("532846", rest_gold, daily_gold, 30));
            }
            else
            {
                mygui_ext.SetText(mygui_ext.FindChild(moonth_card_bg, "card_frame/frame_first", false, true), intro_text + "<br>" + Lang.GetString("493029", vipshop_item.get_gold));
            }
        }

        // Outside the lifelong layout, the panel-wide btn_donot shows only while the card is
        // owned.
        GameObject btn_donot_go = FindChild("card_frame/btn_donot", false, true);
        mygui_ext.SetActiveIfNeed(btn_donot_go, !isEnBuy);
        mygui_ext.SetText(btn_donot_go, Lang.GetString("493032"));
    }

    void UpateLifelongCardUI()
    {
        //是否开启终身价值卡
        if (!PluginMM.server_info.model.server_info_data.is_lifelong_card_open) return;

        GameObject discount_go = FindChild("OpeActCardModel/scroll/discount", false, true);
        // This is the same panel-wide btn_donot path the month card toggles. That redraw returns
        // before touching it in this layout, so this activation stands.
        GameObject offdiscount_go = FindChild("card_frame/btn_donot", false, true);
        discount_go.SetActive(true);
        offdiscount_go.SetActive(true);

        // The label override applies only when IsEurope is true, isEurope2 is false, and the
        // language table has the key.
        if (BaseApp.IsEurope && !BaseApp.isEurope2 && Lang.Contains("506314"))
        {
            mygui_ext.SetText(offdiscount_go, Lang.GetString("506314"));
        }

        GameObject discount_item_prefab = mygui_ext.FindChild(discount_go, "card_frame/frame_first", false, true);
        GameObject buy_btn = mygui_ext.FindChild(discount_go, "card_frame/btn_buy", false, true);

        int vid = 2;
        int fetch_key = 201;
        VoucherMall vipshop_item = _voucher_ctrl.model.shopitems_dic.ContainsKey(vid) ? _voucher_ctrl.model.shopitems_dic[vid] : new VoucherMall();
        entity.ChRewardSpecial fetch_value = null;
        // This follows the month card pattern with category 2 and reward key 201.
        bool isOpen = _reward_special_ctrl.model.isEnFetch(2, fetch_key, ref fetch_value);
        RewardSpecialBase rs_base = DB.RewardSpecialBaseMap[fetch_key];
        mygui_ext.SetData(discount_go, vipshop_item);
        bool isOpenLifeLong = _reward_special_ctrl.model.isEnBuy(fetch_key, fetch_value);

        string btn_price;
        if (isOpenLifeLong)
        {
            btn_price = PluginMM.sdktool.GetPrice(vipshop_item);
        }
        else if (isOpen)
        {
            btn_price = Lang.GetString("506316");
        }
        else
        {
            btn_price = Lang.GetString("506315");
        }

        List<EquipItem> reward_arr = EquipUtils.EquipsHtArr2EquipItems(rs_base.reward_equips, null);
        EquipBase equip_base = DB.EquipBaseMap[reward_arr[0].equip_id];
        // The reward gold comes from the first reward item only, so reward_equips must hold at
        // least one entry.
        int reward_gold = equip_base.function_value1 * reward_arr[0].stack_num;

        mygui_ext.SetText(discount_item_prefab, Lang.GetString("493030", vipshop_item.get_gold) + "<br>" + Lang.GetString("493031", reward_gold));
        mygui_ext.SetText(buy_btn, btn_price);
        // OnClick reads this flag through the button to decide between charging and fetching.
        mygui_ext.SetData(buy_btn, isOpenLifeLong);
        buy_btn.GetComponent<Button>().interactable = isOpenLifeLong || isOpen;

        // The discount card's own btn_donot child is always hidden, unlike the panel-wide one
        // activated above.
        mygui_ext.FindChild(discount_go, "card_frame/btn_donot", false, true).SetActive(false);
    }
    #endregion

}
