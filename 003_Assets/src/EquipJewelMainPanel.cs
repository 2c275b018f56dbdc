/*
 * Runs a tabbed jewel panel on top of MPanelSelTab. Each time it is shown, it sets the money bar's
 * currency mask, asks the jewel controller's model for the bless configuration and scrolls the tab
 * list to the selected toggle. When the "Toggles" component initialises, tab toggles are gated
 * before base initialisation runs, and ModifyFlags mirrors the flag list onto a red dot in the
 * right menu.
 */
using UnityEngine;
using System;
using mygui2;
using UnityEngine.UI;
using System.Collections.Generic;


class EquipJewelMainPanel : MPanelSelTab
{
    MoneyBarLogic _moneybar;
	Dictionary<string, UiLogicSelTab> _tab2logics;

    EquipJewelEmbedLogic _role_embed_logic;
    EquipJewelEmbedLogic _horse_embed_logic;
    EquipJewelEmbedLogic _other_embed_logic;
    EquipJewelMixtureLogic _mixture_logic;
    EquipJewelEmbedLogic _pet_fight_embed_logic;
    EquipJewelEmbedLogic _pet_ht_in_embed_logic;
    EquipJewelEmbedLogic _pet_ht_out_embed_logic;
    EquipJewelEmbedLogic m_twostarmainLogic;
    EquipJewelEmbedLogic m_twostarSecondLogic;
    EquipJewelEmbedLogic m_dragonequiplogic;
    EquipJewelSplitLogic _jewel_split_logic;
    EquipJewelExchangeLogic _jewel_exchange_logic;

    public bool is_sel_hide_hole = false;    //是否选择询问是否屏蔽星石镶嵌没有孔的装备

    protected override void OnShow()
    {
		// The three currency flags are combined bitwise, so the bar shows all three at once.
		_moneybar.MoneyMask = MoneyMask.BindYuanbao | MoneyMask.Yuanbao | MoneyMask.Bind;

        {
            PluginMM.equip_jewel_ctrl.model.SendGetJewelBlessConf();
        }

        UpdateUI();
        GameObject tg_obj = FindChild("_Tabs", false, true);
        ToggleGroup tg = tg_obj.GetComponent<ToggleGroup>();
        Toggle t = tg.GetFirstSelected();

		// With no selected toggle the scroll position is left unchanged.
		if (t != null)
			base.FindChild<ScrollRect>("Panel_1/Toggle", false, true).MoveToTarget(t.gameObject, false, false);
    }
	
	protected override void OnChange(string id)
	{
		if(id == "Toggles"){
		}
	}
    protected override void OnHide()
    {
		
    }

    protected override void OnClick(string id)
    {
    }

    protected override void OnInitComp(string id)
    {
        string pre = "Toggles";

        if (id == pre)
        {
            base.SetFuncOpen(pre + "/" + "_ToggleEmbedBW", 20);
            // _ToggleEmbedHorse and _BtnEmbedOther are gated twice, by these controller checks and
            // again by function id 171 below.
            base.SetActive(pre + "/" + "_ToggleEmbedHorse", PluginMM.equip_jewel_ctrl.IsOpenHorseJewelEmbed());
            base.SetActive(pre + "/" + "_BtnEmbedOther", PluginMM.equip_jewel_ctrl.IsOpenOtherJewelEmbed());
            base.SetFuncOpen(pre + "/" + "_ToggleHeCheng", 20);
            base.SetFuncOpen(pre + "/" + "_BtnEmbedMount", 171);
            base.SetFuncOpen(pre + "/" + "_ToggleEmbedHorse", 171);
            base.SetFuncOpen(pre + "/" + "_BtnEmbedOther", 171);
            base.SetFuncOpen(pre + "/" + "_BtnPetFightEmbed", 207);
            base.SetFuncOpen(pre + "/" + "_BtnPetHouTaiEmbed", 233);
            base.SetFuncOpen(pre + "/" + "_BtnTwoStarMain", 303);
        }

        // The base initialisation runs for every id, after any gating above.
        base.OnInitComp(id);
    }

    private void UpdateUI()
	{
		
    }

    protected override void ModifyFlags(List<mygui2.FlagInfo> list)
    {
        string guid = mainui.RightMenu.GetMenuItemGUID(mainui.RightMenuType.Jewel);

        // A non-empty list adds the red dot at offset (-17, -17); a null or empty list removes it.
        if (!(list == null || list.Count <= 0))
        {
            mygui2.UILogic.AddFlag(guid, mygui2.FlagType.RedDot, null, false, -17f, -17f);
        }
        else
        {
            mygui2.UILogic.RemoveFlag(guid);
        }
    }

    public string GetSelMenuTab()
    {
        Toggle t = FindChild<ToggleGroup>("_Tabs", false, true).GetFirstSelected();
        // Falls back to "_ToggleXiangqian" when no toggle in "_Tabs" is selected.
        string tab = (t == null ? "_ToggleXiangqian" : t.gameObject.name);
        return tab;
    }
}
