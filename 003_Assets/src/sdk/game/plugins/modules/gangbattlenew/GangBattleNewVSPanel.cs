/*
 * A two-tab panel that flags one list logic as the local list at init and shows the PK tab only
 * after the configured PK open time, using server seconds; IsSelBenfu reports which tab the toggle
 * group has selected.
 */
using UnityEngine;
using UnityEngine.UI;

class GangBattleNewVSPanel : MPanelSelTab
{
	GangBattleNewControl _battle_new_ctrl;
	GangBattleNewVSLogic _game_vs_logic;
	GangBattleNewVSLogic _pk_vs_logic;

	protected override void OnInit()
	{
		_game_vs_logic.is_benfu = true; // the local (本服) list page; _pk_vs_logic keeps the cross-server list
	}

	protected override void OnShow()
	{
		UpdateUI();
	}

	protected override void OnHide()
	{
	}

	protected override void OnInitComp( string id )
	{
		if( id != Language.__c( "full_cap" ) )
			return;

		// The open time counts as reached when it equals the server time, so an open time of 1000
		// shows the tab from second 1000.
		SetActive( Language.__c( "game_pk" ), _battle_new_ctrl.model.battle_config.pk_open_time <= TimeUtils.GetServerTimeSec() );
	}

	void UpdateUI()
	{
		if( !Visible )
			return;
	}

	public bool IsSelBenfu()
	{
		Toggle toggle = FindChild<ToggleGroup>( Language.__c( "full_cap" ), false, true ).GetFirstSelected();
		// With no toggle selected, the local tab is assumed.
		bool is_benfu_check = toggle == null || toggle.gameObject.name == Language.__c( "game_benfu_check" );
		if( is_benfu_check )
		{
			return true;
		}
		return false;
	}
}
