/*
 * Fills in the panel for picking a single or a tenfold draw, then sends the chosen draw request.
 * OnShow reads the draw state from the GetPet model, the owned count and price of item 21010293
 * from the package and equipment models, and whether the shop is active. From these it sets a
 * remaining-hits line, a tip for the single draw and a cost or count for the ten draw. OnClick
 * sends the request with the matching count and hides the panel.
 */
using mygui2;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class opeGetPetSelectPanel : MyPanel2
{
    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        GameObject tipContainer = base.FindChild("T_TiampContainer", false, true);
        GameObject noTipContainer = base.FindChild("T_NoTiampContainer", false, true);
        GameObject leftHitNumCons = base.FindChild("T_LeftHitNumCons", false, true);
        GetPetModel model = PluginMM.getPet.model;
        // The remaining-hits line appears only once at least one hit has been made.
        if (model.GoldEggInfo.total_hit_num < 1)
        {
            leftHitNumCons.SetActive(false);
        }
        else
        {
            leftHitNumCons.SetActive(true);
            // For example, a counter of 4 gives 5 remaining, while a counter of 9 or more gives 0
            // or less and picks the other message below.
            int leftHitNum = 9 - model.GoldEggInfo.counter;
            if (leftHitNum <= 0)
            {
                leftHitNumCons.SetText(Lang.GetString("#MAJ_OPE_FAKERES_108"));
            }
            else
            {
                leftHitNumCons.SetText(Lang.GetString("#MAJ_OPE_FAKERES_106", new object[] { leftHitNum }));
            }
        }
        // Server time in milliseconds is turned into whole seconds, so a positive result means the
        // next free hit is still in the future.
        int secondsLeft = model.GoldEggInfo.next_free_hit_date.Value - ((int) (TimeUtils.GetServerTimeMs() / 1000L));
        int ownedNum = PluginMM.packageControl.model.GetEquipNumberByID(21010293, false);
        int price = PluginMM.equipControl.model.GetEquipPrice(21010293);
        int freeNum = (secondsLeft > 0) ? 0 : 1;
        // With no free hit and none of the item owned, the tip shows the single price, or another
        // message while the shop is active.
        if ((freeNum == 0) && (ownedNum <= 0))
        {
            tipContainer.SetActive(true);
            if (!PluginMM.shop.model.is_active_shopOpen())
            {
                tipContainer.SetText(Lang.GetString("#EQUIPTIP_PRICE_TIP") + price);
            }
            else
            {
                tipContainer.SetText(Lang.GetString("#EGGSALEISOVER"));
            }
        }
        else
        {
            tipContainer.SetActive(freeNum > 0);
            if (freeNum > 0)
            {
                tipContainer.SetText(Lang.GetString("#MAJ_OPE_FAKERES_107"));
            }
        }
        if (!PluginMM.shop.model.is_active_shopOpen() && (ownedNum + freeNum < 10))
        {
            noTipContainer.SetActive(true);
            // Example: owning 3 with a free hit available needs 10 - 3 - 1 = 6 more, so the shown
            // cost is 6 times the price.
            int needNum = 10 - ownedNum - freeNum;
            noTipContainer.SetText(Lang.GetString("#EQUIPTIP_PRICE_TIP") + (needNum * price));
        }
        else
        {
            noTipContainer.SetText("x" + (10 - freeNum));
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "S_OPE_Get_Select_1")
        {
            // Clicks repeated inside the CheckFreq window are ignored, and the panel hides only
            // after the request has been sent.
            if (TimeUtils.CheckFreq("S_OPE_Get_Select_1", 1000))
            {
                PluginMM.getPet.SendZadan(4, 1);
                base.Hide();
            }
        }
        else if (id == "S_OPE_Get_Select_10")
        {
            if (TimeUtils.CheckFreq("S_OPE_Get_Select_10", 1000))
            {
                PluginMM.getPet.SendZadan(4, 10);
                base.Hide();
            }
        }
    }
}
