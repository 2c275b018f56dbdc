/*
 * Declares a control holding a VoucherBackModel, with empty application-init handling.
 */
using UnityEngine;
using System.Runtime.CompilerServices;


public class VoucherBackControl : Control
{
    public VoucherBackModel model;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
    }
}
