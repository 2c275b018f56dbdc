/*
 * Shows a panel that tracks one scenario global flag, refreshing it on show and again on every
 * global change until hidden. It also labels the panel with the undercroft level plus one.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using mygui2;
using System.Runtime.CompilerServices;
public class UndercroftBarPanel : MyPanel2 {
	/// <summary>
	/// Flag value from the previous refresh, used to detect a change from off to on.
	/// </summary>
	bool _has_key;
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit() 
	{
		base.OnInit();
	}

	
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		// Refreshes before subscribing, so the sprite matches the current flag at once.
		UpdateSceneKey();
		PluginMM.scenario.GlobalChangeEvent += UpdateSceneKey;
		SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(453572), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(717650), PluginMM.undercroft.model.Undercroft.level + 1));
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide() 
	{
		PluginMM.scenario.GlobalChangeEvent -= UpdateSceneKey;
	}

	
	[MethodImpl(MethodImplOptions.NoInlining)]
	void UpdateSceneKey()
	{
		// Only the exact value 1 counts as set; any other value counts as unset.
		bool has_key = PluginMM.scenario.GetGlobal(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(717698)) == 1;
		// The effect plays only when the flag goes from unset to set, not on every refresh.
		if (!_has_key && has_key)
		{
			PluginMM.mainui.PlayEffect(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(717716), 0);
		}
		_has_key = has_key;
		if (_has_key)
		{
			FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(255096), false, true).SetSprite(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(717736));
		}
		else
		{
			FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(255096), false, true).SetSprite(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(717774));
		}
	}

	
	[MethodImpl(MethodImplOptions.NoInlining)]
	void UpdateUI() 
	{
		
	}
}
