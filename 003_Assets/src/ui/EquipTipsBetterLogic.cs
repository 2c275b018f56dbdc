/*
 * Shows a suggested item with better aptitude in an equipment tip. When no better item exists, the
 * widget hides itself. A click opens the item-get view for it and hides the parent EquipTipsPanel.
 */
using UnityEngine;
using mygui2;
using entity;

class EquipTipsBetterLogic : UILogic
{
    private ChItemBar _item;
    private EquipBase _better_equip;
    public EquipTipsBetterLogic()
    {
    }
    protected override void OnInit()
    {
    } 

    protected override void OnShow()
    {
        ShowBetterEquip(_item);

    }

    protected override void OnHide()
    {
    }

    protected override void OnClick(string id)
    {
        switch(id) {
            case "clicked":
                PluginMM.packageControl.ShowItemGet(_better_equip.id);
                (GetRootLogic() as EquipTipsPanel).PlayHide();
                break;
        }

    }
    public void ShowBetterEquip(ChItemBar bar_item)
    {
        _item = bar_item;
        // It does nothing while there is no bar item or the logic is hidden, but the item is still
        // stored, so OnShow can retry.
        var visible = _item != null && Visible;
        if (!visible) return;
        _better_equip = PluginMM.equipControl.GetBetterAptitudeEquip(_item.equip_id, 5, true);
        if (_better_equip == null)
        {
            // When nothing better is found, the widget's own object is deactivated.
            base.gameObject.SetActive(false);
            return;
        }
        equip_ext.SetEquipItemUI(FindChild("item"), _better_equip.id, 1, true);
    }
}
