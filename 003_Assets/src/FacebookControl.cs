/*
 * Connects the SDK's Facebook profile and invite callbacks to the FacebookModel, and turns
 * donate-info updates into the red flag shown for the Facebook donate activity. OnAppInit must run
 * after model is assigned and before any callback can fire, because it subscribes to both SDK and
 * model events. An invite starts with inviteFriend; when the SDK reports success, inviteOk
 * forwards the result to the model and then asks the SDK to share.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class FacebookControl : Control
{
	public FacebookModel model;
	#region implemented abstract members of Control

	public override void OnAppInit ()
	{
		BaseMM.sdk.OnGetMyFacebookInfo += getFacebookInfo;
		BaseMM.sdk.OnInviteFacebookOk += inviteOk;
		model.OnDonateInfoUpdate += HandleOnDonateInfoUpdate;
	}

	public void inviteFriend ()
	{
		App.sdk.CallSDKFunc ("Fackbook.Instance.Invate", "title", "invite friend");
	}

	private void inviteOk (string param)
	{
		// The model is told about the invite before the share call is made.
		model.SendInviteOK (param);
		App.sdk.CallSDKFunc ("Fackbook.Instance.InvateShare");
	}

	private void getFacebookInfo (string parma)
	{
		Hashtable data;
		string id;
		string name;
		string USER_ID_URL;
		// The SDK sends different keys per platform: iOS carries the id in "result" and the
		// picture in "picture", other platforms use "id", "user_name" and "url".
		data = MiniJSON.JsonDecode (parma) as Hashtable;
		if (BuilderConfig.os_name == "ios") {
			id = HashtableUtils.GetString (data, "result");
			name = HashtableUtils.GetString (data, "name");
			USER_ID_URL = HashtableUtils.GetString (data, "picture");
		} else {
			id = HashtableUtils.GetString (data, "id");
			name = HashtableUtils.GetString (data, "user_name");
			USER_ID_URL = HashtableUtils.GetString (data, "url");
		}
		// The model takes the id, then the picture URL, then the name.
		model.SendMyFacebookInfo (id, USER_ID_URL, name);
	}

	private void HandleOnDonateInfoUpdate ()
	{
		OpeActivityModel act_model;
		bool show_red_flag;
		bool empty_sendids;
		List<UInt32> sendids;
		act_model = PluginMM.opeActivity.model;
		show_red_flag = false;
		if (model.DonateInfo != null) {
			// empty_sendids becomes true only when the friend list is non-empty and send_pids
			// exists but holds no ids; a null send_pids counts as not empty.
			empty_sendids = false;
			if (model.friendList.Count > 0) {
				sendids = model.DonateInfo.send_pids;
				if (sendids != null) {
					empty_sendids = sendids.Count == 0;
				} else {
					empty_sendids = false;
				}
			}
			// For example, endurance 0 with three friends and an empty send_pids list still shows
			// the flag.
			if (model.DonateInfo.endurance > 0 || empty_sendids) {
				show_red_flag = true;
			}
		}
		// The same flag is applied to the activity menu and to the left-side panel flags.
		PluginMM.ope_act_comm.model.SetMenuRedFlag( act_model.getopeid( entity.OpeActiveDefs.OPE_ACTIVE_ID_FB_DONATE), show_red_flag);
		OpeActivityPanel.AddLeftFlags (act_model.getopeid (entity.OpeActiveDefs.OPE_ACTIVE_ID_FB_DONATE), show_red_flag);
	}
		
	#endregion
}
