/*
 * SelSubTab forwards a panel's pending sub-tab id to the OnSelSubTab hook, then blanks it on the
 * panel.
 */
using mygui2;

public abstract class UiLogicSelTab : UILogic
{
    // 子页切换时也一直显示子界面
    protected bool _is_always_show_child_view;

    public virtual void ResetLogicOrder()
    {
    }

    public virtual void SelSubTab(MPanelSelTab mpanel)
    {
        OnSelSubTab(mpanel.sel_sub_tab_name);
        mpanel.sel_sub_tab_name = "";
    }
    public virtual void OnSelSubTab(string sel_sub_id)
    {
    }
}
