/*
 * When shown, this warning panel starts a task that keeps changing its CanvasRenderer alpha
 * between 0.3 and 0.8.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using System.Runtime.CompilerServices;
using System.Collections;

public class WarnPanel : MyPanel2
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		var rc = gameObject.GetComponent<CanvasRenderer>();
		StartTask("FT01/effect/warning", ChangeAlpha(rc));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public IEnumerator ChangeAlpha(CanvasRenderer rc)
	{
		while (true)
		{
			// Each call is waited on before the next one starts, with the endpoints swapped, and
			// the loop has no exit, so it runs for as long as the task runs.
			yield return Task.Call(rc.ChangeAlpha(0.3f,0.8f,0.5f));
			yield return Task.Call(rc.ChangeAlpha(0.8f, 0.3f, 0.5f));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
	}
}
