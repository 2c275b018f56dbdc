/*
 * Shows up to two directional gift offers from the gift model's GiftInfo, each in a DirectGift_1
 * or DirectGift_2 child with a title, reward icons and one button. The button either starts a
 * purchase through the SDK tool for an unbought gift or fetches the reward for a bought gift whose
 * reward is not yet taken. While the panel is shown, UpdateUI rebuilds it on every model
 * EventUpdate. A coroutine counts down to end_time and hides the panel at expiry unless a reward
 * is still waiting to be taken.
 */
using entity;
using mygui2;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/*礼包 -- 定向礼包*/
public class DirectionalGiftPanel : MyPanel2
{
    /// <summary>
    /// Set by UpdateUI when any shown gift is bought but its reward is not taken; it keeps the
    /// panel open after the end time, both in UpdateUI and in _UpdateTime.
    /// </summary>
    bool _has_reward_unfetch = false;

    protected override void OnInit()
    {
        base.OnInit();
        _depth = 3000;
    }

    protected override void OnShow()
    {
        UpdateUI();
        // UpdateUI runs once now and again on each model update; OnHide removes the handler, and
        // UpdateUI also returns early if the panel is not visible.
        PluginMM.direct_gift.model.EventUpdate += UpdateUI;
    }

    protected override void OnHide()
    {
        PluginMM.direct_gift.model.EventUpdate -= UpdateUI;
    }

    void UpdateUI()
    {
        if (!this.Visible)
        {
            return;
        }
        // Reset before the loop so that it reflects only the current gift data.
        _has_reward_unfetch = false;
        PackDirectionalGift.B2C_DIRECTIONAL_GIFT_INFO info = PluginMM.direct_gift.model.GiftInfo;
        if (info == null)
        {
            Log.LogError("Direct gift info is null");
            Hide();
            return;
        }
        if (info.gift_info == null || info.gift_info.Count == 0)
        {
            Log.LogError("Direct gift list is null");
            Hide();
            return;
        }
 
        // Remaining seconds, clamped at zero. For example, end_time 1000 with server time 1200
        // gives -200, which becomes 0, so the panel hides unless a reward is unclaimed.
        int endTime = info.end_time - TimeUtils.GetServerTimeSec();
        if (endTime < 0)
        {
            endTime = 0;
        }
        SetActive("caption", false);

        // 更新商品价格
        var skus = new List<string>();

        int index = 1;
        foreach (PackDirectionalGift.DirectionalGiftInfo gg in info.gift_info)
        {
            // Index starts at 1, so only the first two entries fill DirectGift_1 and DirectGift_2.
            if (index > 2)
            {
                break;
            }

            GameObject go = FindChild("DirectGift_" + index);
            go.SetActive(true);
            DirectionalGift data = DB.DirectionalGiftMap[gg.gift_id];
            mygui_ext.SetText(go, "Panel/Title", data.title);
            var equips = new List<entity.EquipItem>();
            foreach (var ob in data.reward_equips)
            {
                // Each reward entry is read as an ArrayList of [equip_id, stack_num]; [101, 5]
                // becomes item 101 with a stack of 5.
                ArrayList equip = (ArrayList)ob;
                int equip_id = ConvertUtils.ToInt(equip[0].ToString());
                int stack_num = ConvertUtils.ToInt(equip[1].ToString());
                entity.EquipItem item = new entity.EquipItem();
                item.equip_id = equip_id;
                item.stack_num = stack_num;
                equips.Add(item);
            }
            mygui_ext.FindChild<List>(go, "IconList").UpdateItems(equips, OnInitItem);
            mygui_ext.SetActive(go, "Ext", false);

            UnityEngine.UI.Button btn = mygui_ext.FindChild<UnityEngine.UI.Button>(go, "_btn_getvc");
            // Attaches the gift entry to the button so that OnClick can read it back with GetData.
            mygui_ext.SetData(btn.gameObject, gg);

            // 免费领
            if (gg.purchased_time != null && gg.purchased_time.Value > 0)
            {
                // The gift is bought. With no reward time it stays clickable as a claim button;
                // otherwise it is grayed out and disabled.
                if (gg.reward_time == null || gg.reward_time.Value <= 0)
                {
                    _has_reward_unfetch = true;
                    btn.interactable = true;
                    btn.gameObject.SetGrayAll(false);
                    mygui_ext.SetText(btn.gameObject, "Text", Lang.GetString("DirectionalGiftPanel_2"));
                }
                else
                {
                    btn.interactable = false;
                    btn.gameObject.SetGrayAll(true);
                    mygui_ext.SetText(btn.gameObject, "Text", Lang.GetString("DirectionalGiftPanel_1"));
                }
            }
            else
            {
                btn.interactable = true;
                btn.gameObject.SetGrayAll(false);
                string voucher_id = "";
                // For an unbought gift, the voucher id comes from ext_value1. Only non-empty ids
                // are gathered for GetListBillInfo, and the button shows the price.
                LimitedChargeGiftPanel.GetVoucherShopItemid(gg.ext_value1, out voucher_id);
                if (voucher_id != "") skus.Add(voucher_id);
                mygui_ext.SetText(btn.gameObject, "Text", PluginMM.voucher.model.GetGooglePrice(voucher_id, gg.voucher_amount));
            }

            index++;
        }
        PluginMM.voucher.model.GetListBillInfo(skus);

        // 进度条
        if (endTime > 0 || _has_reward_unfetch)
        {
            // The countdown runs only while time remains or a reward is unclaimed.
            StartTask("_update_time", _UpdateTime(info.end_time));
        }
        else
        {
            Hide();
        }
    }

    void OnInitItem(GameObject item, EquipItem info)
    {
        item.SetEquipBoxUI(info.equip_id, info.stack_num);
    }

    IEnumerator _UpdateTime(int e_time)
    {
        while (true)
        {
            int cur_time = TimeUtils.GetServerTimeSec();
            int left_time = e_time - cur_time;
            if (left_time <= 0)
            {
                break;
            }
            SetText("TimeText", TimeUtils.Format_Time_By_Seconds(left_time, true));
            yield return 500;
        }
        SetText("TimeText", "Lang.GetString(140)");
        // When time runs out, the panel shows a tip and hides itself, but only if no reward is
        // left unclaimed.
        if (!_has_reward_unfetch)
        {
            BaseMM.notice.ShowTip(Lang.GetString("DirectionalGiftPanel_6"), false, false);
            Hide();
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "_btn_getvc")
        {
            PackDirectionalGift.DirectionalGiftInfo info = _cur_sender.gameObject.GetData() as PackDirectionalGift.DirectionalGiftInfo;
            if (info == null)
            {
                return;
            }

            // Unbought gifts start a charge. Bought gifts whose reward_time is null or 0 call
            // Fetch.
            if (info.purchased_time == null || info.purchased_time.Value <= 0)
            {
                DirectionalGift gift = DB.DirectionalGiftMap[info.gift_id];

                string voucher_id = "";
                // The arguments are the gift title, the voucher amount, a string built from the
                // gift id and the role's unique_key, and the value returned by
                // GetVoucherShopItemid.
                PluginMM.sdktool.Charge(gift.title, info.voucher_amount, "DirectionalGiftPanel_3" + info.gift_id + "DirectionalGiftPanel_4" + PluginMM.role.model.role.unique_key, LimitedChargeGiftPanel.GetVoucherShopItemid(info.ext_value1, out voucher_id));
            }
            else if (info.reward_time == null || info.reward_time.Value == 0)
            {
                PluginMM.direct_gift.model.Fetch(info.gift_id);
            }
        }
    }
}
