/*
 * Binds the integers 0 to 9 to both list_item and list_rank through an empty item callback, so
 * each list gets ten rows with nothing set per row. It then plays the panel animation. close_btn
 * hides the panel with the box open/close effect.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using mygui2;

public class TestEmpireWarResultPanel : MyPanel2
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		List<int> max_award_rank_list = new List<int>();
		for(int i = 0; i < 10; ++i)
		{
			max_award_rank_list.Add(i);
		}
		
		// The method group takes object, and the conversion still fits Action<GameObject, int>
		// because the parameter type is wider.
		Action<GameObject, int> on_init_item = onInitRankItem;
		List  max_award_rank = base.FindChild<List>("list_item");
		max_award_rank.UpdateItems(max_award_rank_list, on_init_item);

		List  rank_list = base.FindChild<List>("list_rank");
		rank_list.UpdateItems(max_award_rank_list, on_init_item);
		
		// The casts on the null arguments choose the string overload of PlayAnim.
		base.PlayAnim((string)null, (string)null);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static void onInitRankItem(object go, int data)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		if (id == "close_btn")
		{	
			base.PlayHide(ShowEffect.BOX_OPENCLOSE);
		}
	}
}
