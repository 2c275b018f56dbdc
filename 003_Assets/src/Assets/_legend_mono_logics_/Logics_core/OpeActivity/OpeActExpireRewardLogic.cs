/*
 * Lists expired activity items whose rewards can still be fetched, and sends the fetch request
 * when an item's button is clicked. OnShow calls UpdateUI, which hides the buy button, sets the
 * header label, and fills "list_100" from the controller model's expire_actitem_rewards, with
 * SetActItemData building each row and SetRewardItemData each reward icon. Each row's button
 * carries its item as data, so OnClick reads it back from the sender to decide between fetching at
 * once or after a yes/no prompt.
 */
using entity;
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using mygui2;

/// <summary>
/// 运营活动过期可领取奖品页
/// </summary>
class OpeActExpireRewardLogic : mygui2.UILogic {

	/// <summary>
	/// Shared by the list-building and click paths: its model supplies the expired items and sends
	/// the fetch request.
	/// </summary>
	OpeActivityCommControl _ope_act_comm_ctrl;

	protected override void OnInit() {
		
	}

	protected override void OnShow() {
		UpdateUI();
	}

	protected override void OnHide() {
		
	}

	protected override void OnClick(string id) {
		switch( id ) {
		case "btn_yao_qing":
			// SetActItemData attached this item to the button, so the cast recovers the row that
			// was clicked.
			PackOpeActivity.ChReachOpeActItem data = mygui_ext.GetData( _cur_sender ) as PackOpeActivity.ChReachOpeActItem;
			int value1 = data.exchange_cond_sort_id;
			int special_cond_sort_id = data.exchange_special_cond_sort_id;
			// Special cond sort ids 2 and 12, and exchange cond sort id 10 whatever the special
			// id, go through a confirmation dialog; every other item fetches directly.
			bool fetch_directly = ( special_cond_sort_id != 2 && special_cond_sort_id != 12 );
			if( value1 == 10 ) {
				fetch_directly = false;
			}
			if( fetch_directly ) {
				_ope_act_comm_ctrl.model.sendFetchExpireReward( data.activity_item_id, data.c__stime_sec );
			}
			else {
				// The request is the same as on the direct path but is sent only from the yes
				// callback; the no callback is null, so declining sends nothing.
				CommonMessagePanel.ShowYesNo( "", Lang.GetString( "ope.act.getreward.later.until.next.charge.activity" ), 
					()=>{
						_ope_act_comm_ctrl.model.sendFetchExpireReward( data.activity_item_id, data.c__stime_sec );
					}, null, "", 0 );
			}

			break;
		}
	}

	protected override void OnChange(string id) {
		
	}

	//===================================================

	void UpdateUI() {
		// Skips all rebuilding while the page is hidden.
		if( !Visible ) { return; }

		FindChild( "bg/btn_buy_zuanshi" ).SetActive( false );

		UpdateHeadInfoUI();
		UpdateActItemsUI();
	}

	void UpdateHeadInfoUI() {
		GameObject go_info_group = FindChild( "node_info_coms" );

		GameObject go_lb_label = mygui_ext.FindChild( go_info_group, "lb_label" );
		mygui_ext.SetText( go_lb_label, Lang.GetString( "ope.act.can_get.expire.rewards" ) );
	}

	void UpdateActItemsUI() {
		GameObject go_achieved_activity_info_group = FindChild( "node_info_coms" );

		// Both the header label and the item list are found under "node_info_coms".
		List go_items_list = mygui_ext.FindChild<List>( go_achieved_activity_info_group, "list_100", false, true );
		go_items_list.UpdateItems<PackOpeActivity.ChReachOpeActItem>( _ope_act_comm_ctrl.model.expire_actitem_rewards, SetActItemData );
	}

	/// <summary>
	/// Exchange cond sort ids 3 and 10 are checked before the special id, so they win over it; a
	/// special id with no case leaves the title empty.
	/// </summary>
	string GetTitle( PackOpeActivity.ChReachOpeActItem expire_actitem_reward ) {
		string info = "";
		if( expire_actitem_reward.exchange_cond_sort_id == 3 ) {
			info = Lang.GetString( "ope.act.title.event.and.charge" );
		}
		else if( expire_actitem_reward.exchange_cond_sort_id == 10 ) {
			info = Lang.GetString( "ope.act.title.event.and.vip.level", expire_actitem_reward.value1 );
		}
		else {
			int special_cond_sort_id = expire_actitem_reward.exchange_special_cond_sort_id;
			switch( special_cond_sort_id ) {
			case 2:
				info = Lang.GetString( "ope.act.title.after.pay.will.can.get.charge.rewards", expire_actitem_reward.value1 );
				break;
			case 4:
				info = Lang.GetString( "ope.act.title.event.and.vip.level", expire_actitem_reward.value1 );
				break;
			case 12:
				// For special id 12 the item id is compared with two thresholds from the config
				// table: with 100 and 200, item id 50 gets the qb title, 150 the rmb title, and
				// 250 the qiandao title.
				int ci_item_am_rmb_val = HashtableUtils.GetInt( OpeActivityConfig.voucher_top_activity_ids, "item_am_rmb_val" );
				int ci_charge_rmb_val						= HashtableUtils.GetInt( OpeActivityConfig.voucher_top_activity_ids, "charge_rmb_val" );
				if( expire_actitem_reward.activity_item_id < ci_item_am_rmb_val ) {
					info = Lang.GetString( "ope.act.title.event.and.consume.qb" );
				} else if( expire_actitem_reward.activity_item_id < ci_charge_rmb_val ) {
					info = Lang.GetString( "ope.act.title.event.and.consume.rmb" );
				} else {
					info = Lang.GetString( "ope.act.title.qiandao.charge" );
				}
				break;
			case 14:
				info = Lang.GetString( "ope.act.getreward.later.until.qh.level.activity" );
				break;
			case 15:
				info = Lang.GetString( "ope.act.title.event.and.charge" );
				break;
			case 16:
				info = Lang.GetString( "ope.act.title.event.and.level" );
				break;
			default:
				break;
			}
		}
		return info;
	}

	void SetActItemData( GameObject go_item, PackOpeActivity.ChReachOpeActItem expire_actitem_reward ) {
		GameObject go_buy_item_info		= mygui_ext.FindChild( go_item, "item_info" );
		go_buy_item_info.SetActive( false );
		// The title gets a second line holding the first 10 characters of the formatted server
		// time from c__stime_sec.
		mygui_ext.SetText( mygui_ext.FindChild( go_item, "lbl_title" ),
			GetTitle( expire_actitem_reward ) + "\n" + TimeUtils.Format_DateTime_ServerSec( expire_actitem_reward.c__stime_sec ).Substring( 0, 10 ) );

		GameObject go_fetched_flag			= mygui_ext.FindChild( go_item, "img_guoqi" );
		GameObject go_reward_list_root		= mygui_ext.FindChild( go_item, "list_rewards" );
		// The expired flag is hidden and the reward list shown on every row, whatever the item.
		mygui_ext.SetActiveIfNeed( go_fetched_flag, false );
		mygui_ext.SetActiveIfNeed( go_reward_list_root, true );
		List go_reward_list						= go_reward_list_root.GetComponent<List>();

		List<EquipItem> reward_equips = EquipUtils.EquipsHtArr2EquipItems( expire_actitem_reward.reward_equips, null );
		go_reward_list.UpdateItems<EquipItem>( reward_equips, SetRewardItemData );

		GameObject go_tip_root					= mygui_ext.FindChild( go_item, "node_tips" );
		GameObject go_btn_yaoqing			= mygui_ext.FindChild( go_tip_root, "btn_yao_qing" );
		GameObject go_node_free				= mygui_ext.FindChild( go_tip_root, "node_free" );
		mygui_ext.SetActiveIfNeed( go_node_free, false );
		mygui_ext.SetActiveIfNeed( go_btn_yaoqing, true );
		// Attaching the item here is what lets OnClick find it through _cur_sender.
		mygui_ext.SetData( go_btn_yaoqing, expire_actitem_reward );
		mygui_ext.SetText( go_btn_yaoqing, Lang.GetString( "mission.benifit.buy.to.fetch" ) );

		mygui_ext.SetActiveIfNeed( mygui_ext.FindChild( go_item, "img_gem" ), false );
	}

	void SetRewardItemData( GameObject go_item, EquipItem equip_item ) {
		// Only the equip id and stack count vary per reward; the other arguments are the same for
		// every icon.
		go_item.SetEquipBoxUI( equip_item.equip_id, equip_item.stack_num, 0, 2, true, false, true, -1 );
	}

	//==============================
	//==============================
}
