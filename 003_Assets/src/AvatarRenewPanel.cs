/*
 * Fills a renewal panel for one avatar equip item with its name and a price row per renewal
 * length, then sends a renew request for the clicked row and hides the panel.
 */
using UnityEngine;

public class AvatarRenewPanel : mygui2.MyPanel2
{
    public int avatar_equip_id;
    public int avatar_ch_equip_id;

    private EquipControl _equip_ctrl;

    // methods
    protected override void OnShow()
    {        
        UpdateUI();
    }

    /// <summary>
    /// The buttons send 7, 30, 1 for the forever row or -1 for cancel as the day value; any click
    /// ends in PlayHide.
    /// </summary>
    protected override void OnClick(string id)
    {
        if (id == "buy_item_day_7")
        {
            _equip_ctrl.model.SendAvatarRenew(avatar_ch_equip_id, avatar_equip_id, 7);
        }
        else if (id == "buy_item_day_30")
        {
            _equip_ctrl.model.SendAvatarRenew(avatar_ch_equip_id, avatar_equip_id, 30);
        }
        else if (id == "buy_item_day_forever")
        {
            _equip_ctrl.model.SendAvatarRenew(avatar_ch_equip_id, avatar_equip_id, 1);
        }
        else if (id == "btn_cancel")
        {
            _equip_ctrl.model.SendAvatarRenew(avatar_ch_equip_id, avatar_equip_id, -1);
        }

        PlayHide();
    }

    private void UpdateUI()
    {
        // The text is filled only while the panel is visible.
        if (!Visible)
            return;

        entity.EquipBase eb = DB.EquipBaseMap[avatar_equip_id];

        // Name
        FindChild("name", false, true).SetText(Lang.GetString("renew_txt_avatarname", eb.title));

        SetBuyItemUI("1");
        SetBuyItemUI("7");
        SetBuyItemUI("30");
        SetBuyItemUI("forever");
    }

    private void SetBuyItemUI(string day_i)
    {
        var fp = PluginMM.equipControl.model.FunctionPrice;

        // For day "7" and avatar_equip_id 1203 the key is "ITEM_AVATAR_7_1203".
        var key = string.Concat("ITEM_AVATAR_", day_i, "_", avatar_equip_id);

        var go = FindChild("buy_item_day_" + day_i, false, true);

        // A row without a price entry is hidden.
        if (!fp.ContainsKey(key))
        {
            go.SetActive(false);
            return;
        }

        go.SetActive(true);

        var label = go.FindChild("lbl" + day_i, false, true);
        label.SetText(Lang.GetString("renew_txt_price", fp[key].ToString()));
    }
}
