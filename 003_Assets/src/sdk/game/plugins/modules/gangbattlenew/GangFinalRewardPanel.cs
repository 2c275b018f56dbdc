/*
 * Fills the final reward panel from the same battle finish result in the gangbattlenew model.
 * OnShow clears both lists and adds one gang row per camp result, showing rank, title, total score
 * and weiwang. The row whose gang_id matches the local role's gang is highlighted. It then adds
 * one item cell per rewarded equip. OnClick either leaves the scene or opens the ranking panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class GangFinalRewardPanel: MyPanel2 {
	private List m_itemlist;
	private List m_ganglist;

	protected override void OnInit() {
		m_itemlist = FindChild( Language.__c( "game_itemlist" ), false, true ).GetComponent<List>();
		m_ganglist = FindChild( Language.__c( "game_memberlist" ), false, true ).GetComponent<List>();
	}
	protected override void OnShow() {
		m_ganglist.RemoveAllItems( false );
		m_itemlist.RemoveAllItems( false );
		PackGangBattleNew.M2C_NEW_GANG_BATTLE_FINISH finish = PluginMM.gangbattlenew.model.res_info;
		int myCampId = PluginMM.role.model.role.gang_id;
		for( int i = 0; i < finish.camp_infos.Count; i++ )
		{
			GameObject item = m_ganglist.AddItem();
			PackGangBattleNew.camp_result result = finish.camp_infos[i];
			// The rank is passed as a format argument rather than set as a plain string like the
			// other columns.
			mygui_ext.SetTextByArgs( mygui_ext.FindChild( item, Language.__c( "game_rank" ), false, true ), new object[]
			{
				result.rank
			} );
			mygui_ext.SetText( mygui_ext.FindChild( item, Language.__c( "game_gangname" ), false, true ), result.gang_title );
			mygui_ext.SetText( mygui_ext.FindChild( item, Language.__c( "game_jifen" ), false, true ), result.total_score.ToString() );
			mygui_ext.SetText( mygui_ext.FindChild( item, Language.__c( "game_score" ), false, true ), result.weiwang.ToString() );
			// A matching gang gets style ID_501 and every other gang gets ID_301, mirroring the
			// row highlighting in the ranking panel.
			if( result.gang_id == myCampId )
			{
				mygui_ext.SetChildsTextColor( item, TextStyleUtils.GetColor( TextStyleId.ID_501 ) );
			}
			else
			{
				mygui_ext.SetChildsTextColor( item, TextStyleUtils.GetColor( TextStyleId.ID_301 ) );
			}
		}
		for( int j = 0; j < finish.equips.Count; j++ )
		{
			GameObject item2 = m_itemlist.AddItem();
			// The equip id and count are cast to int before they are handed to SetEquipItemUI.
			equip_ext.SetEquipItemUI( item2, (int)finish.equips[j].equip_id, (int)finish.equips[j].equip_num, true );
		}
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
			// The two result panels link to each other: this panel's ready button opens the
			// ranking panel, and the ranking panel's ready button calls ShowRes.
			PluginMM.gangbattlenew.ShowRankpanel();
		}
	}
}
