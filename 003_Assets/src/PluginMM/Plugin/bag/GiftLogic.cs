/*
 * Builds the VIP gift list and keeps it in step with the player's VIP level and purchase record.
 * OnShow subscribes UpdateUI to two model events and OnHide removes them, so the list only
 * refreshes while the panel is shown. UpdateUI filters the gift rows, fills each one through
 * IntItems and scrolls to the first gift not yet bought. The buy button stores its VipBase row,
 * which OnClick reads back to send the purchase after a confirmation dialog.
 */
using entity;
using mygui2;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GiftLogic : UILogic
{
    private UnityEngine.UI.List _item_list;

    protected override void OnInit() {
        _item_list = FindChild<UnityEngine.UI.List>("panel_gift", false, true); 
    }

    protected override void OnShow()
    {
        PluginMM.role.model.VipLevelChangeEvent += UpdateUI;
        PluginMM.vip.model.EventVipGiftUpdate += UpdateUI;
        // Refreshes once on show, because the subscriptions above only react to later changes.
        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.role.model.VipLevelChangeEvent -= UpdateUI;
        PluginMM.vip.model.EventVipGiftUpdate -= UpdateUI;
    }

    /// <summary>
    /// Collects VipBase rows with func_id 4. Rows above level 9 are shown only when the player's
    /// VipLevel is above 5; with VipLevel 5, a level 10 row is dropped.
    /// </summary>
    private void UpdateUI() {
        List<VipBase> vips = new List<VipBase>();
        using (var enumerator = DB.VipBaseList.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                var vip = enumerator.Current;
                if (vip.func_id != 4) continue;
                if (vip.level > 9) {
                    if (PluginMM.vip.VipLevel <= 5) {
                        continue;
                    }
                }
                vips.Add(vip);
            }
        }

        _item_list.UpdateItems(vips, IntItems, 0);
        PackVip.vip_info bp = PluginMM.vip.model.BuyedVipGift;
        VipBase base2 = null;
        // Picks the first row whose level is not in buyed_vip_gift; if no purchase record exists,
        // that is the first row.
        foreach (var vip in vips) {
            var canBuy = ((bp == null || bp.buyed_vip_gift == null) ? false : bp.buyed_vip_gift.Contains(vip.level));
            if (canBuy) continue;
            base2 = vip;
            break;
        }
        var needMove = !(base2 == null);
        if (!needMove){
            // When every gift is bought, the list scrolls to the last row instead; this needs at
            // least one row.
            base2 = vips[vips.Count - 1];
        }
        _item_list.MoveToItem(base2, true, true);
    }

    private void IntItems(GameObject go, VipBase vip) {
        mygui_ext.SetData(go, vip);
        mygui_ext.SetText(mygui_ext.FindChild(go, "label_name", false, true), EntityUtils.ParseField(vip, "name_str"));
        UnityEngine.UI.List rewardList = mygui_ext.FindChild<UnityEngine.UI.List>(go, "list_reward", false, true);
        List<EquipItem> items = new List<EquipItem>();
        // value2 maps a profession string to a list of [equip_id, stack_num] pairs; without an
        // entry for this role's profession, the reward list stays empty.
        System.Collections.Hashtable rewards = vip.value2;
        var impl = PluginMM.role.model.role.prof.ToString();
        if (rewards != null && rewards.ContainsKey(impl)) {
            var list = (System.Collections.ArrayList)rewards[impl];
            foreach (var entry in list) {
                var item = (System.Collections.ArrayList)entry;
                EquipItem it = new EquipItem();
                it.equip_id = ConvertUtils.ToInt(item[0].ToString());
                it.stack_num = ConvertUtils.ToInt(item[1].ToString());
                items.Add(it);
            }
        }
        rewardList.UpdateItems(items, InitEquipItem, 0);

        GameObject firstItem = rewardList.GetItem(0);
        // Levels 7 to 10 get the "fx_ui_jiesuan" effect and levels above 10 get "vip_lingqu", both
        // on the first reward slot; level 8 gets the first, level 11 the second, and levels below
        // 7 get none.
        if (vip.level < 7 || vip.level > 10) {
            if (vip.level > 10) {
                PlayEffect("vip_lingqu", firstItem, Vector2.zero, 0, -5);
            }
        }
        else {
            PlayEffect("fx_ui_jiesuan", firstItem, Vector2.zero, 0, -5);
        }

        var vipLevel = PluginMM.vip.VipLevel;
        var prent = mygui_ext.FindChild(go, "button_buy", false, true);
        // OnClick reads this row back from the button as _cur_sender data.
        mygui_ext.SetData(prent, vip);
        // Eligible and unbought shows the enabled price button; eligible and bought shows "limit"
        // and hides the button; too low a VIP level shows a disabled button with the needed level.
        if (vipLevel >= vip.level) {
            var bp = PluginMM.vip.model.BuyedVipGift;
            var bg = ((bp == null || bp.buyed_vip_gift == null) ? true : !bp.buyed_vip_gift.Contains(vip.level));
            if (bg) {
                mygui_ext.SetActive(go, "limit", false, true);
                prent.SetActive(true);
                mygui_ext.SetText(prent, "label_name", Lang.GetString("@appWelfGold") + vip.gold);
                prent.GetComponent<Button>().interactable = true;
            }
            else {
                mygui_ext.SetActive(go, "limit", true, true);
                prent.SetActive(false);
            }
        }
        else {
            mygui_ext.SetActive(go, "limit", false, true);
            prent.SetActive(true);
            mygui_ext.SetText(prent, "label_name", Lang.GetString("@appWelfVipNeed", vip.level));
            prent.GetComponent<Button>().interactable = false;
        }
    }

    private void InitEquipItem(GameObject go, EquipItem equip_info) {
        go.SetEquipBoxUI(equip_info.equip_id, equip_info.stack_num, 0, 2, true, false, true, -1);
    }

    protected override void OnClick(string id) {
        if (id == "button_buy")
        {
            VipBase data = mygui_ext.GetData(this._cur_sender) as VipBase;
            // Clicks rejected by CheckFreq under the "GiftLogicBuy" key do nothing.
            if (!TimeUtils.CheckFreq("GiftLogicBuy", 1000))
                return;

            CommonMessagePanel.ShowYesNo("", Lang.GetString("@appWelfGoldBuySure", TipsUtils.GetConsumeTips(data.gold, true), data.level), () => PluginMM.vip.model.BuyVipGift(data.level), null, "", 0);
        }
       
    }
}
