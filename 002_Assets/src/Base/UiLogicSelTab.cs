using mygui2;

public abstract class UiLogicSelTab : UILogic
{
    public virtual void SelSubTab(MPanelSelTab mpanel)
    {
        OnSelSubTab(mpanel.sel_sub_tab_name);
        mpanel.sel_sub_tab_name = "";
    }
    public virtual void OnSelSubTab(string sel_sub_id)
    {
    }
}
