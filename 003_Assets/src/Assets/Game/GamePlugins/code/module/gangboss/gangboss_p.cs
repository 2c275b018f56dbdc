/*
 * Offers two ways to create a gang. OnShow labels the "buy" button with the gang_build price and
 * fills jump_tips with next_better_vip from VIP entry (0, 13). "buy" calls SetGangName(0). "ok"
 * calls SetGangName(1) only when the player's own VIP entry 13 has a nonzero value; otherwise it
 * shows a tip with the gold needed for next_better_vip.
 */
using System.Text;
using UnityEngine;

public class GangBuildPanel : mygui2.MyPanel2
{

	protected override void OnShow()
	{
        int cost = PluginMM.equipControl.model.GetEquipPrice("gang_build", 99999);
        GameObject _btn_buy = base.FindChild("buy", false);
        mygui_ext.SetText(mygui_ext.FindChild(_btn_buy, "label_cost", false), Lang.GetString("#str158156", TipsUtils.GetConsumeTipsicon(cost, true)));
        var vipBase = PluginMM.vip.GetVipBase(0, 13);
        mygui_ext.SetTextByArgs(this.FindChild("jump_tips", false), vipBase.next_better_vip);
	}

	protected override void OnClick(string id)
	{
		// Any id other than "ok" or "buy" is ignored.
		if (!(id == "ok"))
		{
			if (!(id == "buy"))
			{
				return;
			}
			PluginMM.gang.SetGangName(0);
		}
		else
		{
            int vip = PluginMM.role.model.role.vip;
            var vipBase = PluginMM.vip.GetVipBase(0, 13);
            var myVipBase = PluginMM.vip.GetVipBase(vip, 13);
            // A nonzero value for the player's current VIP level is what unlocks the "ok" path.
            if (myVipBase.value != 0f)
            {
                PluginMM.gang.SetGangName(1);
            }
            else
            {
                // The gold is worked out for the VIP level taken from entry 0, the same level
                // shown in jump_tips.
                int gold = PluginMM.vip.GetVipVoucherGold(vipBase.next_better_vip);
                BaseMM.notice.ShowTip(Lang.GetString("#str163251", gold, vipBase.next_better_vip), false, false);
            }
           
		}
	}

}
