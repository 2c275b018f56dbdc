/*
 * Offers a reward for watching an ad. ShowRewardPanel turns the equipment entries in model.data
 * into EquipItem rows and opens the common reward panel with PlayAd as its callback. PlayAd asks
 * the SDK whether the ad for model.data.ad_id is ready, shows it if so, and otherwise shows the
 * SDK's error text as a tip.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class GuangGaoControl : Control
{		
	public GuangGaoModel model;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void OnAppInit () 	
	{
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ShowRewardPanel(){		
		// Without data there is nothing to list, so the method logs an error and opens no panel.
		if (model.data == null) {
			Log.LogError ("观看广告，数据不存在！");
			return;}
		List<entity.EquipItem> equip_list = new List<entity.EquipItem> ();
		// Each entry becomes one EquipItem, with its equip_num copied into stack_num and the order
		// kept; for example, three entries give three rows.
		for (int i = 0; i < model.data.equips.Count; i++) {
			entity.EquipItem equip = new entity.EquipItem ();			
			equip.equip_id = model.data.equips [i].equip_id;
			equip.stack_num = model.data.equips [i].equip_num;

			equip_list.Add(equip);
		}

		CommonRewardPanel.ShowRewardPanel (Lang.GetString("guanggao_watch_comp_tip"), equip_list
			,Lang.GetString("reward_lingqu"),Lang.GetString("no"), true, new Action(PlayAd),true);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void PlayAd(){
		Log.LogInfo ("[ad play request] {0}", model.data.ad_id);
		if (App.sdk.CallSDKFuncBool ("[ad ready query]", model.data.ad_id)) {
			App.sdk.CallSDKFunc ("[ad show call]", model.data.ad_id);
			return;
		}
		// Reached only when the ready query returns false. The error string is logged and passed
		// into the tip text.
		string error = App.sdk.CallSDKFuncString ("[ad error query]", model.data.ad_id);
		Log.LogInfo ("[ad not ready] {0}", error);
		BaseMM.notice.ShowTip (Lang.GetString ("[ad not ready tip]", error), false, false);
	}
}
