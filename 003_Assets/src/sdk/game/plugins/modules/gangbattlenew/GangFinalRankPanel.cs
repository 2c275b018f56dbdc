/*
 * Fills the final ranking panel from the battle finish result held in the gangbattlenew model.
 * OnShow clears the member list and adds one row per final score rank. The row whose gcid matches
 * the local role is highlighted, and the player's own rank is written into the window. OnClick
 * either leaves the scene or opens the result view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class GangFinalRankPanel: MyPanel2 {
	private List m_memberlist;

	protected override void OnInit() {
		m_memberlist = FindChild( Language.__c( "game_memberlist" ), false, true ).GetComponent<List>();
	}
	void updateitem(GameObject item,PackGangBattleNew.ch_result info)
	{
		mygui_ext.SetText( mygui_ext.FindChild( item, Language.__c( "game_rank" ), false, true ), info.rank.ToString() );
		mygui_ext.SetText( mygui_ext.FindChild( item, Language.__c( "game_name" ), false, true ), info.nick );
		mygui_ext.SetText( mygui_ext.FindChild( item, Language.__c( "game_jifen" ), false, true ), info.stream_score.ToString() );
		mygui_ext.SetText( mygui_ext.FindChild( item, Language.__c( "game_killnumber" ), false, true ), info.kill_num.ToString() );
	}
	protected override void OnShow() {
		GameObject v_window = FindChild( Language.__c( "game_finalrank" ), false, true );
		// Clearing first keeps rows from an earlier showing from piling up when the panel is shown
		// again.
		m_memberlist.RemoveAllItems( false );
		PackGangBattleNew.M2C_NEW_GANG_BATTLE_FINISH finish = PluginMM.gangbattlenew.model.res_info;
		ulong gcid = PluginMM.role.model.role.gcid;
		for( int i = 0; i < finish.final_score_ranks.Count; i++ )
		{
			GameObject item = m_memberlist.AddItem();
			updateitem( item, finish.final_score_ranks[i] );
			// Rows for the local role use style ID_501 and all others use ID_301, so the player's
			// own entry stands out.
			bool mybenfu = finish.final_score_ranks[i].gcid == gcid;
			if( mybenfu )
			{
				mygui_ext.SetChildsTextColor( item, TextStyleUtils.GetColor( TextStyleId.ID_501 ) );
			}
			else
			{
				mygui_ext.SetChildsTextColor( item, TextStyleUtils.GetColor( TextStyleId.ID_301 ) );
			}
		}
		// The own rank is read from ch_info rather than found by scanning the list, so it still
		// appears if the player is not among final_score_ranks.
		string format = Lang.GetString( Language.__c( "game_myrankis" ),finish.ch_info.rank );
		mygui_ext.SetText( mygui_ext.FindChild( v_window, Language.__c( "game_rank" ), false, true ), format );
	}

	protected override void OnClick( string id ) {
		if( id == Language.__c( "game_back" ) )
		{
			PlayHide();
			PluginMM.scene.CurrentBehavior.OnClickLeave();
			return;
		}
		if( id == Language.__c( "game_memberready" ) )
		{
			PlayHide();
			PluginMM.gangbattlenew.ShowRes();
		}
	}
}
