using UnityEngine;
using System.Runtime.CompilerServices;

using MuGame;
using Module.Log;
using MuGame.LuaCs;

public class VoucherBackControl : Control
{
    public VoucherBackModel model;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
    }
}
