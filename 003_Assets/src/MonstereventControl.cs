/*
 * Holds a link to the monster event model; its app-init hook does nothing.
 */
using UnityEngine;



public class MonstereventControl : Control
{
	public  MonstereventModel model;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void  OnAppInit()
    {
    }
}
