/*
 * Fills this help view with localized text each time it is shown, doing nothing while hidden.
 */
using UnityEngine;
using mygui2;

public class GangBattleNewHelpLogic : UILogic
{
    private GangBattleNewControl _battle_new_ctrl;

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnClick(string id)
    {
    }

    private void UpdateUI()
    {
        if (!Visible)
        {
            return;
        }

        // The item text label is looked up under the parent logic's object rather than this view.
        GameObject go_item = GetParentLogic().gameObject.FindChild("list_item_text", false, true);
        go_item.SetText(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0xfada)));
        FindChild("rule_lab", false, true).SetText(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x14628)));
    }
}
