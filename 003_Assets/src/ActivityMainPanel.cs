/*
 * Activity tab panel: when the Panel_huodong component initializes it passes three child paths
 * with numeric ids to SetFuncOpen, sets the money bar mask on show, calls the pet controller's
 * close hook on hide, and adds or removes the activity menu flag from the flag list.
 */
using entity;
using mygui2;
using System.Collections.Generic;

class ActivityMainPanel : 
    MPanelSelTab
{
    GetEggUILogic _getEggLogic;
    MoneyBarLogic _moneybar;
    BaowuExchangeLogic bw_exchange_logic;
    public PetJitanLogic pet_jitan_logic;
    
    public override void OnCollectDepends(ResPack pack)
    {
    }

    protected override void OnInitComp(string id)
    {
        base.OnInitComp(id);
        string PanelName = "Panel_huodong";
        // Any other component id gets only the base initialization.
        if(id != PanelName)
        {
            return;
        }
        SetFuncOpen(PanelName + "/" + "Panel_huodongmsg/pet_exchang", 39);
        SetFuncOpen(PanelName + "/" + "Panel_gonggao", 40);
        SetFuncOpen(PanelName + "/" + "Panel_huodongmsg/pet_jitan", 182);
    }
    
    protected override void OnInit()
    {
        base.OnInit();
    }

    protected override void OnShow()
    {
        // The mask is reassigned each time the panel is shown, combining three MoneyMask flags.
        _moneybar.MoneyMask = MoneyMask.FromBinding | MoneyMask.Money | MoneyMask.BindGold;
    }
    
    protected override void OnHide()
    {
        PluginMM.pet_strong_ctrl.OnZadanUIClose();
    }
    
    protected override void OnChange(string id){}

    protected override void ModifyFlags(List<FlagInfo> list)
    {
        string flagId = MainUIUtils.GetMenuFlagId(TopMenuType.HuoDong);
        // A null or empty list removes the red dot, and any entry adds it.
        if (list != null && list.Count > 0)
        {
            AddFlag(flagId, FlagType.RedDot);
        }
        else
        {
            RemoveFlag(flagId);
        }
    }

}
