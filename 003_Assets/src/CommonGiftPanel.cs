/*
 * Drives a Unity panel for one voucher gift, picked by sort id from the voucher model's gift list.
 * ShowPanel stores that gift's data before calling Show. OnShow then subscribes to the model's
 * award event and does a full UpdateUI, which builds the progress milestones, the reward list and
 * the buy or free-claim button. Each award event reloads the gift from the model and either hides
 * the panel, when the voucher plugin reports everything collected, or redraws it. OnClick turns
 * button ids into gift operations 1, 2 or 3 sent through the model, or into an SDK charge.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class CommonGiftPanel : mygui2.MyPanel2
{
    private VoucherModel _model;

    /// <summary>
    /// Key into the model's gift list; kept so HandleOnReceiveOldPlayAward can fetch a fresh copy
    /// of the gift after each award event.
    /// </summary>
    int sort_id;
    /// <summary>
    /// Current snapshot of this panel's gift; ShowPanel must assign it before Show, because OnShow
    /// reads it straight away.
    /// </summary>
    PackGift.B2C_GIFT_INFO sort_gift_info;

    protected override void OnInit()
    {
        _model = PluginMM.voucher.model;
    }
    protected override void OnTerm()
    {
    }

    /// <summary>
    /// Subscribes here and unsubscribes in OnHide, so award events only redraw the panel while it
    /// is shown.
    /// </summary>
    protected override void OnShow()
    {
        _model.OnReceiveOldPlayAward += HandleOnReceiveOldPlayAward;
        UpdateUI(true);
    }

    /// <summary>
    /// Passing true also restarts the named countdown task; event-driven refreshes pass false and
    /// keep the countdown already running.
    /// </summary>
    void UpdateUI(bool is_update_all = false)
    {
        if (!Visible)
        {
            return;
        }

        if (is_update_all)
        {
            StartTask("gift_end_count_down", ShowCountDown(sort_gift_info.end_time));
        }

        // The tips line shows the held count of item 21011421 when it is above zero, or that
        // item's price otherwise; the receive branch of OnClick reads the same two values.
        int day = PluginMM.packageControl.model.GetEquipNumberByID(21011421, false);
        int voucher_price = PluginMM.equipControl.model.GetEquipPrice(21011421);
        if (day <= 0)
        {
            mygui_ext.SetText(FindChild("tips", false), Lang.GetString("voucher_maigtong_has_buy_text", voucher_price));
        }
        else
        {
            mygui_ext.SetText(FindChild("tips", false), Lang.GetString("voucher_maigtong_remain", day));
        }

        List<PackGift.ActGiftInfo> gift_info = sort_gift_info.gift_info;
        // Only gifts with exactly one ActGiftInfo are drawn; otherwise the panel keeps only its
        // tips text and countdown.
        if (gift_info.Count != 1)
        {
            return;
        }

        PackGift.ActGiftInfo giftinfo = gift_info[0];
        entity.GiftBase gift_data = DB.GiftBaseList.Find(x => x.id == giftinfo.gift_id);
        if (gift_data == null)
        {
            UnityEngine.Debug.LogError("没有礼包编号为" + giftinfo.gift_id + "的数据");
            return;
        }

        entity.GiftProgress giftProgress = DB.GiftProgressList.Find(x => x.id == sort_gift_info.progress_id);

        if (giftProgress == null)
        {
            UnityEngine.Debug.LogError("没有进度条编号为" + gift_data.progress_id + "的数据");
            return;
        }

        UnityEngine.GameObject progress_go = FindChild("DJ/Scroll View", false);
        UnityEngine.Rect rect = progress_go.GetComponent<UnityEngine.RectTransform>().rect;
        float width = rect.width;
        UnityEngine.UI.List list = progress_go.GetComponent<UnityEngine.UI.List>();
        list.RemoveAllItems(false);

        List<ProgressEquip> progress_equip_list = new List<ProgressEquip>();
        int progress_need_num = 0;

        // Each key of the progress table is a milestone threshold and each value is a list of
        // [equip_id, stack_num] pairs. The largest key becomes progress_need_num, which scales
        // both the marker positions and the bar.
        foreach (DictionaryEntry item in giftProgress.equips)
        {
            ProgressEquip pe = new ProgressEquip();
            pe.index = Int32.Parse(item.Key.ToString());
            if (pe.index > progress_need_num)
            {
                progress_need_num = pe.index;
            }

            // A milestone counts as received when its index appears in progress_award; any number
            // of matches gives the same result.
            bool is_received = false;
            if (sort_gift_info.progress_award != null)
            {
                for (int cur = 0; cur < sort_gift_info.progress_award.Count; cur++)
                {
                    if (sort_gift_info.progress_award[cur] == pe.index)
                    {
                        is_received = true;
                    }
                }
            }

            // Status 1 means the threshold is not reached, 2 means reached but unclaimed, 3 means
            // claimed. For example, with voucher_amount 300, progress_award [100] and keys 100,
            // 300, 500, the statuses are 3, 2 and 1.
            if (pe.index <= sort_gift_info.voucher_amount)
            {
                pe.getstatus = is_received ? 3 : 2;
            }
            else
            {
                pe.getstatus = 1;
            }

            ArrayList arr;
            for (int cur = 0; cur < (item.Value as ArrayList).Count; cur++)
            {
                arr = (ArrayList)(item.Value as ArrayList)[cur];
                entity.EquipItem equipitem = new entity.EquipItem();
                equipitem.equip_id = Int32.Parse(arr[0].ToString());
                equipitem.stack_num = Int32.Parse(arr[1].ToString());
                pe.equiplist.Add(equipitem);
            }

            progress_equip_list.Add(pe);
        }

        // The table's iteration order is not relied on, so the entries are sorted by threshold
        // before markers are added.
        progress_equip_list.Sort((a, b) => {
            return a.index.CompareTo(b.index);
        });

        for (int cur = 0; cur < progress_equip_list.Count; cur++)
        {
            UnityEngine.GameObject item_go = list.AddItem();
            mygui_ext.SetData(item_go, progress_equip_list[cur]);
            mygui_ext.SetText(mygui_ext.FindChild(item_go, "num_text", false), progress_equip_list[cur].index.ToString());

            // Unreached and claimable markers both show the refund button; only claimable ones
            // (status 2) also get the award effect. Claimed markers show the state icon.
            if (progress_equip_list[cur].getstatus == 1)
            {
                mygui_ext.FindChild(item_go, "refund", false).SetActive(true);
                mygui_ext.FindChild(item_go, "state_icon", false).SetActive(false);
            }
            else if (progress_equip_list[cur].getstatus == 2)
            {
                mygui_ext.FindChild(item_go, "refund", false).SetActive(true);
                mygui_ext.FindChild(item_go, "state_icon", false).SetActive(false);
                PlayEffect("ui_effect_award", mygui_ext.FindChild(item_go, "refund", false), UnityEngine.Vector2.zero, 1800f, -5);
            }
            else
            {
                mygui_ext.FindChild(item_go, "refund", false).SetActive(false);
                mygui_ext.FindChild(item_go, "state_icon", false).SetActive(true);
            }

            // Markers sit in proportion to their threshold: with a width of 600 and a largest
            // threshold of 500, the markers at 100, 300 and 500 land at x = 120, 360 and 600.
            item_go.GetComponent<UnityEngine.RectTransform>().anchoredPosition = new UnityEngine.Vector3(width * progress_equip_list[cur].index / progress_need_num, 0);
        }

        UnityEngine.UI.ClipSlider clip_slider = FindChild<UnityEngine.UI.ClipSlider>("DJ/ProgressBar");
        // Fill ratio is voucher_amount over the largest threshold, for example 300 / 500 = 0.6.
        clip_slider.Value = 1.0f * sort_gift_info.voucher_amount / progress_need_num;

        List<entity.EquipItem> reward_item = new List<entity.EquipItem>();
        for (int cur = 0; cur < gift_data.equips.Count; cur++)
        {
            ArrayList gift_arr = (ArrayList)gift_data.equips[cur];
            entity.EquipItem reward = new entity.EquipItem();
            reward.equip_id = Int32.Parse(gift_arr[0].ToString());
            reward.stack_num = Int32.Parse(gift_arr[1].ToString());
            reward_item.Add(reward);
        }
        UnityEngine.UI.List reward_list = FindChild<UnityEngine.UI.List>("Gift/Scroll View");
        reward_list.UpdateItems<entity.EquipItem>(reward_item, UpdateRewardList, 0);

        // Award type 2 is a free claim, and its red point stays lit until reward_time is set.
        // Every other type shows the buy button, which reads "got" once rewarded, "bought" once
        // purchased, and otherwise the SDK price for the gift's voucher amount.
        if (gift_data.award_type == 2)
        {
            FindChild("free_get", false).SetActive(true);
            FindChild("buy", false).SetActive(false);
            if (giftinfo.reward_time.GetValueOrDefault() <= 0)
            {
                mygui_ext.SetText(FindChild("free_get/text", false), Lang.GetString("voucher_donot_has_get_award"));
                FindChild("free_get/red_point", false).SetActive(true);
            }
            else
            {
                mygui_ext.SetText(FindChild("free_get/text", false), Lang.GetString("voucher_get_over"));
                FindChild("free_get/red_point", false).SetActive(false);
            }
        }
        else
        {
            FindChild("free_get", false).SetActive(false);
            FindChild("buy", false).SetActive(true);
            if (giftinfo.reward_time.GetValueOrDefault() > 0)
            {
                mygui_ext.SetText(FindChild("buy/text", false), Lang.GetString("voucher_get_over"));
            }
            else if (giftinfo.purchased_time.GetValueOrDefault() > 0)
            {
                mygui_ext.SetText(FindChild("buy/text", false), Lang.GetString("voucher_has_buy_text"));
            }
            else
            {
                entity.VoucherMall voucher_mall = new entity.VoucherMall();
                voucher_mall.voucher_amount = giftinfo.voucher_amount.GetValueOrDefault();
                mygui_ext.SetText(FindChild("buy/text", false), PluginMM.sdktool.GetPrice(voucher_mall));
            }
        }
    }

    protected override void OnHide()
    {
        _model.OnReceiveOldPlayAward -= HandleOnReceiveOldPlayAward;
    }



    /// <summary>
    /// Reloads the gift by sort_id because the model's list holds the updated award state, and
    /// closes the panel once CheckAllHasGet accepts it.
    /// </summary>
    void HandleOnReceiveOldPlayAward()
    {
        sort_gift_info = PluginMM.voucher.model._gift_info.Find(x => x.sort_id == sort_id);
        if (PluginMM.voucher.CheckAllHasGet(sort_gift_info))
        {
            Hide();
            return;
        }
        UpdateUI(false);
    }

    /// <summary>
    /// Every action first needs a single-entry gift. The time-limited actions compare the server
    /// time in seconds against end_time, and a time exactly equal to end_time still counts as open.
    /// </summary>
    protected override void OnClick(string id)
    {

        List<PackGift.ActGiftInfo> gift_info = sort_gift_info.gift_info;

        if (gift_info.Count != 1)
        {
            return;
        }

        PackGift.ActGiftInfo info = gift_info[0];
        entity.GiftBase gift_data = DB.GiftBaseList.Find(x => x.id == info.gift_id);
        int now_time = TimeUtils.GetServerTimeSec();

        if (id == "free_get")
        {
            if (now_time <= sort_gift_info.end_time)
            {
                _model.SendC2B_GIFT_OP(sort_gift_info.gift_info[0].gift_id, sort_gift_info.sort_id, 1, 0);
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("voucher_time_out"));
            }
        }
        else if (id == "buy")
        {
            bool is_can_buy = now_time <= sort_gift_info.end_time;
            if (!is_can_buy)
            {
                BaseMM.notice.ShowTip(Lang.GetString("voucher_time_out"));
                return;
            }
            // An unpurchased gift goes to the SDK charge with a config id of the form
            // "voucher_<sort_id>_<gift_id>|<role unique_key>". A purchased gift instead sends op
            // 1, the same op the free claim uses.
            if (info.purchased_time.GetValueOrDefault() <= 0)
            {
                string shop_config_id = "voucher_" + sort_gift_info.sort_id + "_" + info.gift_id + "|" + PluginMM.role.model.role.unique_key;
                PluginMM.sdktool.Charge(gift_data.intro, gift_data.voucher_amount, shop_config_id, GetVoucherShopItemid(gift_data.ext_value1));
            }
            else
            {
                _model.SendC2B_GIFT_OP(sort_gift_info.gift_info[0].gift_id, sort_gift_info.sort_id, 1, 0);
            }
        }
        else if (id == "receive")
        {
            bool is_can_buy = now_time <= sort_gift_info.end_time;
            if (!is_can_buy)
            {
                BaseMM.notice.ShowTip(Lang.GetString("voucher_time_out"));
                return;
            }

            // Type 2 allows a refund only after the reward was taken. Types other than 1 and 2
            // always allow it. Type 1 allows it when not purchased, or when purchased and already
            // rewarded.
            bool is_can_refund;
            if (gift_data.award_type == 2)
            {
                is_can_refund = info.reward_time.GetValueOrDefault() != 0;
            }
            else if (gift_data.award_type != 1)
            {
                is_can_refund = true;
            }
            else if (info.purchased_time.GetValueOrDefault() <= 0)
            {
                is_can_refund = true;
            }
            else
            {
                is_can_refund = info.reward_time.GetValueOrDefault() != 0;
            }

            if (!is_can_refund)
            {
                BaseMM.notice.ShowTip(Lang.GetString("voucher_can_not_refund"));
                return;
            }

            int day = PluginMM.packageControl.model.GetEquipNumberByID(21011421, false);
            int voucher_price = PluginMM.equipControl.model.GetEquipPrice(21011421);
            // With a positive item count, op 2 is sent at once; otherwise the player first
            // confirms a dialog that quotes the item's price.
            if (day > 0)
            {
                _model.SendC2B_GIFT_OP(sort_gift_info.gift_info[0].gift_id, sort_gift_info.sort_id, 2, 0);
                return;
            }

            CommonGiftPanel cgp = this;
            string text = Lang.GetString("voucher_check_to_refund", voucher_price);
            int giftid = sort_gift_info.gift_info[0].gift_id;
            CommonMessagePanel.ShowYesNo("", text, () =>
            {
                cgp._model.SendC2B_GIFT_OP(giftid, cgp.sort_gift_info.sort_id, 2, 0);
            });
        }
        else if (id == "refund")
        {
            CommonGiftPanel cgp = this;
            ProgressEquip no_open_data = (ProgressEquip)mygui_ext.GetData(_cur_sender.transform.parent.gameObject);
            List<entity.EquipItem> equiplist = no_open_data.equiplist;
            string text = Lang.GetString("voucher_check_to_receive_award", no_open_data.index);
            int giftid = sort_gift_info.gift_info[0].gift_id;

            // Confirming sends op 3 with the milestone threshold, but only for status 2 markers.
            // The deadline check uses now_time captured at click time, not at the moment the
            // player confirms.
            CommonRewardPanel.ShowSimplePanel("", equiplist, () =>
            {
                bool is_can_buy = now_time <= cgp.sort_gift_info.end_time;
                if (!is_can_buy)
                {
                    BaseMM.notice.ShowTip(Lang.GetString("voucher_time_out"));
                    return;
                }
                cgp._model.SendC2B_GIFT_OP(giftid, cgp.sort_gift_info.sort_id, 3, no_open_data.index);
            }, (no_open_data.getstatus == 2), text, mygui2.PanelDepth.COMMON_ACHIEVEMENT);
        }
        else if (id == "award_show")
        {
            ProgressEquip p = (ProgressEquip)mygui_ext.GetData(_cur_sender.transform.parent.gameObject);
            string gift_content = Lang.GetString("voucher_check_to_receive_award", p.index);
            List<entity.EquipItem> equiplist = p.equiplist;

            CommonRewardPanel.ShowRewardPanel("", equiplist, gift_content, Lang.GetString("ok_common_button"), false, () =>
            {
            }, true);
        }
    }

    /// <summary>
    /// Takes a comma-separated list of key=value pairs and returns the value whose key suits the
    /// current build. Input without a comma is returned unchanged. On the android_chinatest build
    /// the key is idMobile when isvn is set, otherwise itemId. Other builds check for a
    /// store-specific key and also remember the sdkApp.meid3pp value as a fallback.
    /// </summary>
    public static string GetVoucherShopItemid(string shop_item_id)
    {
        string[] arr_ext_value1, arr_ext_value1_temp;
        string origin_shop_item_id = shop_item_id;
        string default_shop_item_id = "";
        if (shop_item_id.IndexOf(',') == -1)
        {
            return shop_item_id;
        }
        arr_ext_value1 = shop_item_id.Split(',');
        string ext_value1_str = "";
        for (int index = 0; index < arr_ext_value1.Length; index++)
        {

            ext_value1_str = arr_ext_value1[index];
            arr_ext_value1_temp = ext_value1_str.Split('=');

            if (BuilderConfig.os_name == "android_chinatest")
            {
                if (BaseApp.isvn)
                {
                    if (arr_ext_value1_temp[0] == "idMobile")
                    {
                        shop_item_id = arr_ext_value1_temp[1];
                        break;
                    }
                }
                else if (arr_ext_value1_temp[0] == "itemId")
                {
                    shop_item_id = arr_ext_value1_temp[1];
                    break;
                }
                continue;
            }

            // The fallback is recorded only for pairs seen before the loop breaks, so a
            // store-specific match earlier in the list leaves it empty.
            if (arr_ext_value1_temp[0] == "sdkApp.meid3pp")
            {
                default_shop_item_id = arr_ext_value1_temp[1];
            }

            if (BuilderConfig.ly_name == "android_baidu")
            {
                if (arr_ext_value1_temp[0] == "android_baidu")
                {
                    shop_item_id = arr_ext_value1_temp[1];
                    break;
                }
            }
            else if (BuilderConfig.ly_name == "android_sendo")
            {
                if (arr_ext_value1_temp[0] == "android_sendo")
                {
                    shop_item_id = arr_ext_value1_temp[1];
                    break;
                }
            }
            else if (BaseApp.IsKoreaOneStore)
            {
                if (arr_ext_value1_temp[0] == "pcode")
                {
                    shop_item_id = arr_ext_value1_temp[1];
                    break;
                }
            }
            else if (BaseApp.isvn)
            {
                if (arr_ext_value1_temp[0] == "idIOS")
                {
                    shop_item_id = arr_ext_value1_temp[1];
                    break;
                }
            }
        }

        // A matched value that differs from the input wins. Otherwise the fallback is returned if
        // one was found; failing that, the error is logged and the unchanged input comes back. For
        // "itemId=A,idIOS=B,sdkApp.meid3pp=C" on a vn build that is not android_chinatest, the
        // result is B.
        if (!string.IsNullOrEmpty(shop_item_id) && shop_item_id != origin_shop_item_id)
        {
            return shop_item_id;
        }
        if (string.IsNullOrEmpty(default_shop_item_id))
        {
            Log.LogError("voucher shop item id not found: {0} {1}", shop_item_id, origin_shop_item_id);
            return shop_item_id;
        }
        shop_item_id = default_shop_item_id;
        return shop_item_id;
    }
    /// <summary>
    /// Runs as the named panel task until the server time passes end_time, then ends without
    /// clearing the last text shown.
    /// </summary>
    private System.Collections.IEnumerator ShowCountDown(int end_time)
    {
        UnityEngine.GameObject die_time = FindChild("gift_die_time", false);
        while (true)
        {
            int now_time = TimeUtils.GetServerTimeSec();
            if (now_time > end_time)
            {
                yield break;
            }

            int surplus_time = end_time - now_time;

            // Remaining time is shown only at or under 100 hours (360000 s); longer spans blank
            // the label.
            if (surplus_time <= 60 * 60 * 100)
            {
                string time_text = TimeUtils.Format_Time_By_Seconds(end_time - now_time, true);
                mygui_ext.SetText(die_time, time_text);
            }
            else
            {
                mygui_ext.SetText(die_time, "");
            }

            // Each tick yields 300 to the task runner before the time is read again.
            yield return 300;
        }
    }

    private void UpdateRewardList(UnityEngine.GameObject go, entity.EquipItem data)
    {
        // Row callback for UpdateItems, applied to each reward item built from gift_data.equips.
        equip_ext.SetEquipBoxUI(go, data.equip_id, data.stack_num, 0, 2, true, false, true);
    }

    /// <summary>
    /// Looks up the gift and stores sort_id before Show, since Show leads to OnShow and a full
    /// UpdateUI that reads both.
    /// </summary>
    public static CommonGiftPanel ShowPanel(int sort_id)
    {
        CommonGiftPanel gift = new CommonGiftPanel();
        gift.sort_gift_info = PluginMM.voucher.model._gift_info.Find(x => x.sort_id == sort_id);
        gift.sort_id = sort_id;
        gift.Show();
        return gift;
    }
}
