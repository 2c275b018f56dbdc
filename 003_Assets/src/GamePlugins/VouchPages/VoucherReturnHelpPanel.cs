/*
 * Opens the recharge-return help panel: ShowHelp creates an instance, shows it and returns it.
 */
using UnityEngine;
using mygui2;
using System.Runtime.CompilerServices;

public class VoucherReturnHelpPanel : MyPanel2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
	public static VoucherReturnHelpPanel ShowHelp()
    {
        VoucherReturnHelpPanel panel = new VoucherReturnHelpPanel();
        panel.Show();
        return panel;
    }
}
