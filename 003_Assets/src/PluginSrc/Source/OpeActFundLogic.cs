/*
 * Drives a fund offer panel that sells one voucher mall item and lists reward tiers the player can
 * claim after buying it. OnInit subscribes to update events on the reward and voucher models, and
 * OnTerm removes the same handlers. Showing the panel or either event leads to UpdateUI. UpdateUI
 * refreshes the charge button and texts, rebuilds the sorted tier list, scrolls the list and
 * highlights the first claimable tier. Clicking the charge button starts a charge for the mall
 * entry bound to it. Toggling a tier sends a fetch request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;

using entity;
using mygui2;
using UnityEngine.UI;


//一元基金
internal class OpeActFundLogic
    : mygui2.UILogic
{
    /// <summary>
    /// Supplies buy and fetch checks, per-sort gold totals and the fetch request, and raises the
    /// reward update event.
    /// </summary>
    private RewardSpecialControl _reward_special_ctrl;
    private VoucherControl _voucher_ctrl;

    /// <summary>
    /// Each handler added here must be removed in OnTerm, or the models keep calling into a
    /// terminated panel.
    /// </summary>
    protected override void OnInit()
    {
        _reward_special_ctrl.model.RewardUpdateEvent += RewardUpdateEvent;
        _voucher_ctrl.model.OnVouncherUpdate += OnVouncherUpdate;
    }

    protected override void OnTerm()
    {
        _reward_special_ctrl.model.RewardUpdateEvent -= RewardUpdateEvent;
        _voucher_ctrl.model.OnVouncherUpdate -= OnVouncherUpdate;
    }
    protected override void OnShow()
    {
        UpdateUI();
    }
    protected override void OnHide()
    {
    }

    protected override void OnClick(string id)
    {
        if (id != "btn_charge")
            return;

        // This is the VoucherMall bound in UpdateUI. It may be a newly constructed one if the shop
        // dictionary had no fund card entry.
        VoucherMall voucher_mall = _cur_sender.GetData() as VoucherMall;

        PluginMM.sdktool.Charge(voucher_mall, "fund");
    }

    protected override void OnChange(string id)
    {
        if (id == "reward_item")
        {
            // Only tiers whose toggle is enabled can raise this, and SetRewardItemData enables
            // just the fetchable ones.
            RewardSpecialBase reward_special_base = _cur_event_data.item.GetData() as RewardSpecialBase;
            _reward_special_ctrl.model.SendFetchReward(reward_special_base.id);
        }
    }

    private void RewardUpdateEvent()
    {
        UpdateUI();
    }

    private void OnVouncherUpdate()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        // Events that arrive while the panel is hidden are ignored. OnShow redraws when it appears
        // again.
        if (!base.Visible)
            return;

        // The leave callback set in PlayEffectFundEnAccept clears the effect from the previously
        // highlighted item before another highlight starts.
        base.StopTask("PlayEffectFundEnAccept");

        GameObject go_up, go_btn, go_target_l, go_periodical_int;

        go_up = base.FindChild("panel_up/gear_reward_up");
        go_target_l = base.FindChild("panel_down/flows_decription");
        go_btn = go_up.FindChild("btn_charge");
        go_periodical_int = go_btn.FindChild("go_periodical_int");

        int shop_id = VoucherMallDefs.VOUCHER_MALL_ID_FUND_CARD;
        // Both are fixed keys for the reward model. check_sort also selects the tier list and the
        // gold total entry.
        int buy_type = 1;
        int check_sort = 3;

        bool is_lytw = BaseApp.IsLyTw3th;  //是否台湾

        VoucherMall vm;
        if (_voucher_ctrl.model.shopitems_dic.ContainsKey(shop_id))
        {
            vm = _voucher_ctrl.model.shopitems_dic[shop_id];
        }
        else
        {
            vm = new VoucherMall();
        }

        VoucherMallBase vm_base = DB.VoucherMallBaseMap[VoucherMallDefs.VOUCHER_MALL_ID_FUND_CARD];

        bool is_ch_buy = _reward_special_ctrl.model.isEnBuy(buy_type, null);

        // The first two parts are always read, so at least two are required. A third part is
        // optional and used for the periodical text.
        string[] inner_params = vm_base.income_intro_params.Split('|');

        string target_str = Lang.GetString("UI_FUND_MODULE_DOWN_SHOW_TARGET_NEW", inner_params[0], inner_params[1], vm.get_gold);

        if (is_lytw)
        {
            // Example: get_gold 600 and a stored total of 200 for sort 3 give 400. With no entry
            // the result is 600.
            int sort_total_gold = vm.get_gold - (_reward_special_ctrl.model.sort2sum_gold_dic.ContainsKey(check_sort) ? _reward_special_ctrl.model.sort2sum_gold_dic[check_sort] : 0); //与之前的充值总和(作为底数)

            if (!is_ch_buy)
            {
                target_str = Lang.GetString("UI_FUND_MODULE_UP_NAME", inner_params[0], inner_params[1]);
            }
            else
            {
                target_str = Lang.GetString("UI_FUND_MODULE_UP_SHOW_TARGET", sort_total_gold, inner_params[1]);
            }
        }

        // When buying is not allowed, the button is greyed and disabled, the price label is hidden
        // and rmb_target is shown instead.
        ugui_ext.SetGray(go_btn.GetComponent<Image>(), !is_ch_buy);
        go_btn.GetComponent<Button>().interactable = is_ch_buy;
        go_btn.SetData(vm);

        //货币
        go_periodical_int.SetText(is_lytw
            ? Lang.GetString("UI_SERVER_LIST_NEW_2001")
            : PluginMM.sdktool.GetPrice(vm));
        go_periodical_int.SetActive(is_ch_buy);

        go_btn.FindChild("rmb_target").SetActive(!is_ch_buy);

        go_target_l.SetText(target_str);

        go_up.FindChild("periodical_int_target").SetText(inner_params.Length >= 3
            ? inner_params[2] + Lang.GetString("UI_FUND_MODULE_DOWN_SHOW_TARGET")
            : Lang.GetString("UI_FUND_MODULE_RANDOMSHOPAC_DESCRIPTION"));

        GameObject go_panel_group = base.FindChild("panel_group/List");
        List list = go_panel_group.FindChild<List>("reward_item");

        List<RewardSpecialBase> list_data = RewardSpecialUtils.GetRewardSpecialBasesBySort(check_sort);
        // Sorted ascending by cond_v1 so tiers appear in order of their condition value.
        list_data.Sort(_cmp);    //排序
        list.UpdateItems(list_data, SetRewardItemData);

        // This is the scroll target kept when no tier is fetchable.
        GameObject item = list.GetItem(2);

        bool is_found = false;
        int index = 0;

        for (int i = 0; i < list_data.Count; i++)
        {
            RewardSpecialBase reward_special_base = list_data[i];

            //全活动详情里的奖励是否可领
            if (_reward_special_ctrl.model.isEnFetch(check_sort, reward_special_base.id))
            {
                item = list.GetItem(i);
                is_found = true;
                index = i;
                break;
            }
        }

        // Example with 5 tiers: a fetchable index of 3 or 4 scrolls to item 2 instead of the tier
        // itself. With nothing found, index stays 0 and the default item 2 is used.
        if (index >= list_data.Count - 2)
        {
            go_panel_group.GetComponent<ScrollRect>().MoveToTarget(list.GetItem(2), true);
        }
        else
        {
            go_panel_group.GetComponent<ScrollRect>().MoveToTarget(item, true);
        }

        if (is_found)
        {
            StartTask("PlayEffectFundEnAccept", PlayEffectFundEnAccept(item));
        }
    }

    /// <summary>
    /// Returns -1, 0 or 1 by comparing cond_v1, so equal values compare as 0.
    /// </summary>
    private int _cmp(RewardSpecialBase a, RewardSpecialBase b)
    {
        if (a.cond_v1 >= b.cond_v1)
        {
            if (a.cond_v1 <= b.cond_v1)
                return 0;

            return 1;
        }

        return -1;
    }


    IEnumerator PlayEffectFundEnAccept(GameObject go_item)
    {
        // The callback runs when the task ends, so the effect is removed from this item when
        // UpdateUI stops the task.
        Task.SetLeave(delegate ()
        {
            ClearEffect(go_item);
        });

        PlayEffect("ui_ad_effect", go_item, Vector2.zero, 0f, -5);

        yield return 1800000;
    }

    private void SetRewardItemData(GameObject go_item, RewardSpecialBase reward_special_base)
    {
        go_item.SetData(reward_special_base);

        List<EquipItem> equip_items = EquipUtils.EquipsHtArr2EquipItems(reward_special_base.reward_equips);

        // Only the first reward equip is displayed, so each tier needs at least one.
        int equip_id = equip_items[0].equip_id; //显示道具
        int stack_num = equip_items[0].stack_num;

        EquipBase eb = DB.EquipBaseMap[equip_id];

        // Example: function_value1 10 and stack_num 5 give 50, shown in the description text.
        int _reflect_equal_num = eb.function_value1 * stack_num;  //消耗元宝等于反馈数量

        equip_ext.SetEquipBoxNoTips(go_item.FindChild("panel_icon_k/go_fundmodule_icon"), equip_id, stack_num, 0, 2, true);

        GameObject go_over = go_item.FindChild("btn_r");

        //可领状态
        ChRewardSpecial ch_rs = null;
        bool b = _reward_special_ctrl.model.isEnFetch(3, reward_special_base.id, ref ch_rs);
        // A tier counts as claimed only when a record exists, it is not fetchable and its status
        // is already-fetched.
        bool bOver = (ch_rs != null && !b && ch_rs.status == RewardSpecialDefs.REWARD_SPECIAL_STATUS_ALREADY_FETCH); //已领取

        go_over.SetActive(bOver);

        go_item.GetComponent<Toggle>().enabled = b;

        //描述文本
        go_item.FindChild("bg_basic/tx_fundmodule_describe").SetText(!bOver
            ? Lang.GetString("UI_FUND_MODULE_2", _reflect_equal_num, reward_special_base.cond_v1)
            : Lang.GetString("UI_FUND_MODULE_3"));

        int multi = 0;

        //计算额外奖励
        VoucherMallBase vm_base = DB.VoucherMallBaseMap[VoucherMallDefs.VOUCHER_MALL_ID_FUND_CARD];
        // The extra multiplier is keyed by the tier id as a string. A missing key leaves multi at
        // 0 and hides the badge.
        if (vm_base.show_reward_multis != null && vm_base.show_reward_multis.ContainsKey(reward_special_base.id.ToString()))
        {
            multi = System.Convert.ToInt32(vm_base.show_reward_multis[reward_special_base.id.ToString()]);
        }

        GameObject go_multi = go_item.FindChild("panel_icon_k/go_fundmodule_icon/item_num_number");
        go_multi.SetActiveIfNeed(multi > 0);
        // The text is set even when the badge is hidden.
        go_multi.SetText(Lang.GetString("UI_FUND_MODULE_1", multi));
    }
}
