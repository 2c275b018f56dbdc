/*
 * Tracks an operations activity group; each time it is shown it requests the activity menus, the
 * voucher top list and all activities from the shared model before refreshing its UI.
 */
using System;
using System.Runtime.CompilerServices;
using mygui2;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

internal class VTopActPanel : MyPanel2
{
    public VTopActPanel()
    {
    }

    public VTopActPanel(int group_id)
    {
        ope_act_group_id = group_id;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        // These three requests are sent on every show, not only on the first.
        PluginMM.ope_act_comm.model.SendGetOpeActMenus();
        PluginMM.ope_act_comm.model.SendGetVoucherToplist();
        PluginMM.ope_act_comm.model.SendGetOpeActivityAll();
        this.UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateUI()
    {
        if (!base.Visible)
        {
        }
    }

    private OpeActivityCommControl _ope_act_comm_ctrl;

    public OpeVoucherToplistLogic ope_vtop_logic;

    public int ope_act_group_id;
}
