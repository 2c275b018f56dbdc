/*
 * Shows the player's recharge total and a derived return value, recomputed when the role model
 * raises its change event. OnShow subscribes and OnHide unsubscribes, so refreshes only happen
 * while the view is shown.
 */
using UnityEngine;
using mygui2;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

internal class VoucherReturnLogic : UILogic
{
    private ArtText _value;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public VoucherReturnLogic()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        _value = FindChild<ArtText>("txt_total_value", false, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandleRoleChangeEvent()
    {
        UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        PluginMM.role.model.RoleChangeEvent += HandleRoleChangeEvent;
        UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
        PluginMM.role.model.RoleChangeEvent -= HandleRoleChangeEvent;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateUI()
    {
        // Integer division drops the remainder, so a raw 59 becomes 5; a zero or negative result
        // leaves profit at 0.
        int pay_gold_total = PluginMM.role.model.role.pay_gold_total / 10;
        int profit = 0;
        if (pay_gold_total > 0)
        {
            // Up to 1000 the return is twenty times the total: 500 gives 10000.
            profit = pay_gold_total * 2 * 10;
        }
        bool is_vip = pay_gold_total > 1000;
        if (is_vip)
        {
            // Above 1000 each extra unit adds 10: 1500 gives 20000 + 500 * 10 = 25000. At 1000
            // both formulas give 20000.
            profit = 20000 + (pay_gold_total - 1000) * 10;
        }
        // The label shows the divided total, not the raw pay_gold_total.
        FindChild("txt_total_pre", false, true).SetText(Lang.GetString("VOUCER_RETURN_TOTAL", pay_gold_total));
        _value.text = profit.ToString();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "btn_help":
                VoucherReturnHelpPanel.ShowHelp();
                break;
            case "btn_charge":
                PluginMM.voucher.ShowCharge();
                break;
        }
    }
}
