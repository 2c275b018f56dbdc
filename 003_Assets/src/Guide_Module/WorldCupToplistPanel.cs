/*
 * Displays the world cup guess ranking from the model's GuessToplist. While shown, it subscribes
 * to the model's toplist event and rebuilds at once, and OnHide unsubscribes. UpdateUI toggles the
 * player's own rank line and fills Item_list row by row. Each row gets its entry attached with
 * SetData, so a click on that row's btn_nick can read the entry back and open that player's role
 * view.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using PackWorldCup;

using mygui2;



public class WorldCupToplistPanel: MyPanel2 
{
	/// <summary>
	/// Set in OnInit, and UpdateUI relies on it being set.
	/// </summary>
	private List _item_list = null;
	
	//初始化panel的子控件引用
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		base.OnInit();
		_item_list     = this.FindChild<List>("Item_list", false, true);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		PluginMM.worldcup.model.EventTopListUpdate += HandleTopListEvent;
		UpdateUI();
	}
	
	//处理panel关闭时候的事件
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
		PluginMM.worldcup.model.EventTopListUpdate -= HandleTopListEvent;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void HandleTopListEvent()
	{
		UpdateUI();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateUI()
	{
		B2C_WORLDCUP_GUESS_TOPLIST worldcup      = PluginMM.worldcup.model.GuessToplist;
		List<WorldCupGuessToplist>  ranking_list = null;
		if(worldcup != null)
			ranking_list = worldcup.data;
		
		// A null toplist leaves ranking_list null, so my_rank is hidden and the list below is
		// cleared.
		if(worldcup != null)
		{
			SetActive("my_rank",true);
			SetText("my_rank",Lang.GetString("猜球冠军:{0} 当前排名:{1}",worldcup.my_win_num,worldcup.my_rank));
			FindChild("my_rank", false,true).SetActive(true);
		}else{
			FindChild("my_rank", false,true).SetActive(false);
		}
		
		// An empty data list also clears the rows instead of keeping old ones.
		if(ranking_list != null && ranking_list.Count >0)
		{
			_item_list.UpdateItems<WorldCupGuessToplist>(ranking_list, SetMemberItem, 0);
		}
		else
		{
			_item_list.RemoveAllItems(false);
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetMemberItem(GameObject go_member, WorldCupGuessToplist top)
	{
		go_member.SetData(top);
		SetMemberInfo(go_member,top);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetMemberInfo(GameObject go_member,WorldCupGuessToplist top)
	{
		GameObject go_name     = go_member.FindChild("nick", false,true);
		GameObject go_server   = go_member.FindChild("win_num", false,true);
		GameObject go_fight    = go_member.FindChild("equip_num", false,true);
		
		go_member.SetData(top);
    	SetRankInfo(go_member.FindChild("rank_info", false, true), (int)top.rank);   
		go_name.SetText(top.nick);

		go_server.SetText(top.win_num.ToString());
		
		go_fight.SetText(top.equip_num.ToString());
		
		// bg_1 shows on odd ranks only: ranks 1 and 3 show it and ranks 2 and 4 hide it, giving
		// alternating row backgrounds.
		go_member.FindChild("bg_1", false,true).SetActive((top.rank % 2) == 1);

	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetRankInfo(GameObject go_item, int rank)
	{
		GameObject go_sprite = go_item.FindChild("rank_img", false,true);
		// Ranks 1 to 3 blank the text and use sprites phb_1 to phb_3. Rank 4 and higher hide the
		// image and show the number as text, so rank 5 gives "5".
		go_sprite.SetActive(rank <= 3);
		if (rank > 3) 
		{
			go_item.SetText(rank.ToString());
		} 
		else 
		{
			go_item.SetText("");
			go_sprite.SetSprite("phb_" + rank);
		}
    }
	

	
	//点击
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{     
		switch(id)
		{
		case "btn_close":
			Hide();
			break;
		case "btn_help":
			{
				WorldCupToplistHelpPanel panel = new WorldCupToplistHelpPanel();
				panel.Show();
			}
			break;
		default:
			// A null id returns early, before any string comparison.
			if(id == null)
				return;
			if(id == "btn_nick")
			{
				// The clicked button's parent is expected to be the row GameObject that
				// SetMemberItem tagged with its entry.
				WorldCupGuessToplist top = _cur_sender.transform.parent.gameObject.GetData() as WorldCupGuessToplist;
				PluginMM.other_role.ShowRole(top.gcid);
			}
			break;
		}
	}
}
