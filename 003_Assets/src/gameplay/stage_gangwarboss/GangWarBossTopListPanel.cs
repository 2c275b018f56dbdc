/*
 * Shows the gang war boss damage ranking and the player's own damage, reading both from the shared
 * boss model. The panel subscribes to the model's update events while shown and refreshes once on
 * show, so the display is current even if no event fires. It unsubscribes on hide. Damage values
 * are formatted by one shared helper.
 */
using System;
using System.Collections.Generic;
using mygui2;
using UnityEngine;

public class GangWarBossTopListPanel : MyPanel2
{
	private GangWarBossModel _model;
	private UnityEngine.UI.List _item_list;

	#region extend MonoBehaviour
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		base.OnInit();
		// The model is shared plugin state read here; OnShow needs this, so OnInit must run first.
		_model = PluginMM.gang_war_boss.model;
		_item_list = FindChild<UnityEngine.UI.List>("item_list", false, true);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnTerm()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override bool OnPressBack()
	{
		return false;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		_model.EventBossBattleInfoUpdate += new Action(UpdateList);
		_model.EventSelfInfoUpdate += new Action(UpdateSelfInfo);
		// The initial refresh covers data that arrived before the subscription.
		UpdateList();
		UpdateSelfInfo();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
		// Removing a freshly built delegate works because delegates compare equal by target and
		// method.
		_model.EventBossBattleInfoUpdate -= new Action(UpdateList);
		_model.EventSelfInfoUpdate -= new Action(UpdateSelfInfo);
	}
	#endregion

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void UpdateList()
	{
		// Without battle info the list keeps whatever it last showed.
		if (_model.BattleInfo == null)
		{
			return;
		}
		List<PackGangWarBoss.ch_top_info> toplist = _model.BattleInfo.toplist;
		_item_list.UpdateItems(toplist, OnInitItem, 0);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void OnInitItem(GameObject item, PackGangWarBoss.ch_top_info info)
	{
		// Each row is bound from one ranking entry through this callback.
		mygui_ext.SetText(item, "userName", info.nick);
		mygui_ext.SetText(item, "harm", GetHarmString(info.harm));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void UpdateSelfInfo()
	{
		if (_model.SelfInfo != null)
		{
			SetText("damage", GetHarmString(_model.SelfInfo.harm));
		}
		else
		{
			// A fixed message is shown when the model has no info for the player.
			SetText("damage", "尚未参加，暂未排名");
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static string GetHarmString(long harm)
	{
		string result;
		// At 10000 or more, integer division truncates: 123456 gives 12 with the suffix, and N0
		// adds culture-specific group separators. Smaller and negative values print in full.
		if (harm >= 10000L)
		{
			result = string.Format("{0:N0}万", harm / 10000L);
		}
		else
		{
			result = harm.ToString();
		}
		return result;
	}
}
