/*
 * Holds a public model reference; the app-init override and constructor perform no work.
 */
using System.Runtime.CompilerServices;

public class LoverRingControl : Control
{
	public LoverRingModel model;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnAppInit()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public LoverRingControl()
	{
	}
}
