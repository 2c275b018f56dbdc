/*
 * Shows the flower items that can be given to one charm-ranking entry, together with that entry's
 * current charm value. The panel subscribes to the charm model's give-flowers event on init and
 * unsubscribes on term. A matching reply that arrives while the panel is visible stores the new
 * charm value and redraws. Clicking an item's button sends that item with the target. Hiding
 * raises a static event shared by every instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

class Global_CharmSendFlowersPanel : MyPanel2
{
    static Action _OnHideEvent;
    public static event Action OnHideEvent
    {
        add { _OnHideEvent += value; }
        remove { _OnHideEvent -= value; }
    }

    /// <summary>
    /// Must be assigned before the panel is shown or a reply arrives, since both read target.data.
    /// </summary>
    public CharmRankItem target = null;

    List _item_list;

    protected override void OnInit()
    {
        _item_list = FindChild<List>("item_list", false, true);
        PluginMM.global_charm.model.OnGiveFlowersEvent += OnGiveFlowers;
    }

    protected override void OnTerm()
    {
        PluginMM.global_charm.model.OnGiveFlowersEvent -= OnGiveFlowers;
    }

    protected override void OnHide()
    {
        if (_OnHideEvent != null)
            _OnHideEvent();
    }

    void OnGiveFlowers(PackPkCharm.PKB2C_GIVE_CHARM_PK data)
    {
        if (!this.Visible)
            return;

        // Replies for other entries are ignored, so only this panel's target is updated.
        if (target.data.unique_key != data.unique_key)
            return;

        target.data.charm_value = data.target_charm_value;
        UpdateUI();
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnClick(string id)
    {
        if (id != "btn_img")
            return;

        // A click whose sender carries no EquipBase does nothing.
        EquipBase data = _cur_sender.FindData<EquipBase>();
        if (data == null)
            return;

        PluginMM.global_charm.SendFlowers(data, target);
    }

    void UpdateUI()
    {
        string text = Lang.GetString("charm_intro_3", target.data.charm_value);
        SetText("txt_info", text);

        var flowers = PluginMM.global_charm.GetFlowersList();
        _item_list.UpdateItems(flowers, UpdateItem, 0);
    }

    void UpdateItem(GameObject go, EquipBase ebase)
    {
        go.SetData(ebase);

        go.SetText("txt_title", ebase.title);
        go.SetRawImage("img_icon", "resfiles/equip/big/" + ebase.id);
        go.SetText("txt_intro", ebase.intro);

        GameObject btn_img = go.FindChild("btn_img", false, true);

        int bubble_num = PluginMM.packageControl.model.GetEquipNumberByID(ebase.id, false);
        bool bCan = PluginMM.global_charm.CanByFlower(ebase.id);
        // Buy mode applies only when none are owned and buying is allowed. With 3 owned, the count
        // is shown and the button stays usable. With 0 owned and buying allowed, the price is
        // shown. With 0 owned and buying not allowed, the button is disabled.
        bool bBuy = bubble_num > 0 ? false : bCan;

        string str;
        if (bBuy)
        {
            int price = PluginMM.equipControl.model.GetEquipPrice(ebase.id);
            str = price.ToString();

            btn_img.SetActive("added", true, true);
            btn_img.SetText("txt_info", str);
        }
        else
        {
            str = Lang.GetString("charm_intro_4", bubble_num);

            btn_img.SetInteractable("btn", bubble_num > 0);
            btn_img.SetActive("added", false, true);
            btn_img.SetText("txt_info", str);
        }
    }
}
