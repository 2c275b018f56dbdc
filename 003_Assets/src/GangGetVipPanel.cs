/*
 * Fills the "desc" text with a localized notice carrying the price that equipControl's model
 * returns for "20350" and 99999; clicking "close" sends the set-VIP request, and every other click
 * id is ignored.
 */
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class GangGetVipPanel : MyPanel2
{
    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        var price = PluginMM.equipControl.model.GetEquipPrice("20350", 99999);
        this.FindChild("desc").SetText(Lang.GetString("GANG_VIP_BOOST_NOTICE", price));
    }

    protected override void OnClick(string id)
    {
        if(id!="close")
        {
            return;
        }
        PluginMM.gang.model.SendSetVip();
    }
}
