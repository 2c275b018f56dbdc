/*
 * Fills an account settings panel. When shown, it writes the role's head image and a level line
 * into the "role" child, then builds a contact list from the server's contact entries followed by
 * fixed SDK help entries. Each row stores its ServerContactInfo as data and gets an icon and
 * label. Clicks on the two relogin buttons start a relogin and hide the panel. Any other click
 * reads the clicked sender's data and sends it to the SDK tool, an in-game tip or an external URL.
 */
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

class SettingAccountLogic : UILogic
{
	protected override void OnShow()
	{
		UpdateRoleInfo();
		UpdateContact();
	}

	void UpdateRoleInfo()
	{
		Character c = PluginMM.role.model.role;
		string url = PluginMM.role.model.GetHeadPath(c.head_id, c.prof, c.gender);
		int master_level = PluginMM.skill.GetMasterLevel();
		string str = "";

		// A nonzero master level replaces the "Lv." text with the localized label followed by the
		// master level, so the plain level is not shown then.
		bool check_out = (master_level != 0);
		if (check_out)
			str = string.Format("{0} {1} {2}", c.nick, Lang.GetString("ui_setting_about_job2"), master_level);
		else
			str = string.Format("{0} Lv.{1}", c.nick, c.level);

		GameObject role_go = FindChild("role");
		mygui_ext.SetRawImage(role_go, "head_bg", url);
		mygui_ext.SetText(role_go, "text", str);
	}

	void UpdateContact()
	{
		List<ServerContactInfo> contact = new List<ServerContactInfo>();
		ServerInfoProxy proxy = BaseMM.base_loader.model.server_proxy;
		contact.AddRange(proxy.GetContactList());

		contact.AddRange(GetSdkHelpList());

		// RemoveAll runs over the merged list, so any server entry typed "sdkcenter" is dropped
		// here as well as the SDK one.
		if (BaseApp.IsLyTw)
			contact.RemoveAll(x => x.type == "sdkcenter");

		List logList = FindChild<List>("list");
		logList.UpdateItems(contact, UpdateContactInfo);
	}

	void UpdateContactInfo(GameObject go, ServerContactInfo info)
	{
		mygui_ext.SetData(go, info);
		go.name = "c_" + info.type;
		string iconPath = info.img_id;
		// Entries without img_id fall back to the lowercased type. Type "QQ" gives
		// "textures/misc/ui2/setting_mail/qq", while img_id "ico_key" gives
		// "textures/misc/ico_key".
		if (string.IsNullOrEmpty(iconPath))
		{
			iconPath = "ui2/setting_mail/" + info.type.ToLower();
		}
		iconPath = "textures/misc/" + iconPath;

		mygui_ext.SetSprite(go, iconPath);
		mygui_ext.SetText(go, "text", info.name);
	}

	void OnClickContact(ServerContactInfo info)
	{
		// SDK entries are handled by type alone; their url is never read.
		if (info.is_sdk)
		{
			PluginMM.sdktool.OnClickHelp(info.type);
			return;
		}
		if (string.IsNullOrEmpty(info.url))
			return;
		string url = info.url;
		// A "notice_" url is not opened. The rest of the string is shown as a tip, so
		// "notice_hello" shows "hello".
		if (url.StartsWith("notice_")) {
			string content = url.Substring("notice_".Length);
			BaseMM.notice.ShowTip(content, false, false);
			return;
		}
		Application.OpenURL(info.url);
	}

	protected override void OnClick(string id)
	{
		if (id == "btn_qq") {
			// The two relogin buttons differ only in the first Relogin argument, and both hide the
			// panel from the callback.
			PluginMM.plugin_loader.Relogin(false, true, false, () => GetPanel().PlayHide());
			return;
		}
		if (id == "btn_relogin") {
			PluginMM.plugin_loader.Relogin(true, true, false, () => GetPanel().PlayHide());
			return;
		}
		
		// Any other id is treated as a contact row click, reading back the data that
		// UpdateContactInfo set. A sender without ServerContactInfo data does nothing.
		ServerContactInfo info = _cur_sender.data as ServerContactInfo;
		if (info != null)
			OnClickContact(info);
	}

	static List<ServerContactInfo> GetSdkHelpList()
	{
		List<ServerContactInfo> info = new List<ServerContactInfo>();
		info.Add(new ServerContactInfo(){
			type = "sdkhelp",
			name = Lang.GetString("ui_sdkhelp_message"),
			is_sdk = true,
		});	
		info.Add(new ServerContactInfo(){
			type = "sdkmarket",
			name = Lang.GetString("ui_sdkhelp_changehjk"),
			is_sdk = true,
		});	
		info.Add(new ServerContactInfo(){
			type = "sdkexit",
			name = Lang.GetString("ui_sdkhelp_exit_normal"),
			is_sdk = true,
		});	
		info.Add(new ServerContactInfo(){
			type = "sdkcenter",
			name = Lang.GetString("ui_sdkhelp_lypc"),
			is_sdk = true,
		});	
		info.Add(new ServerContactInfo(){
			type = "sdkbbs",
			name = Lang.GetString("ui_sdkhelp_lypt"),
			img_id = "ico_lantern",
			is_sdk = true,
		});	
		info.Add(new ServerContactInfo(){
			type = "sdkbind",
			name = Lang.GetString("ui_sdkhelp_safe"),
			img_id = "ico_key",
			is_sdk = true,
		});	
		info.Add(new ServerContactInfo(){
			type = "sdkact",
			name = Lang.GetString("ui_sdkhelp_notice"),
			img_id = "ico_bulb",
			is_sdk = true,
		});	
		info.Add(new ServerContactInfo(){
			type = "sdkpay",
			name = Lang.GetString("ui_sdkhelp_recharge"),
			img_id = "ico_buy",
			is_sdk = true,
		});	
		info.Add(new ServerContactInfo(){
			type = "sdkpayhelp",
			name = Lang.GetString("ui_sdkhelp_recharge_help"),
			img_id = "ico_key",
			is_sdk = true,
		});	
		info.Add(new ServerContactInfo(){
			type = "sdkpayissue",
			name = Lang.GetString("ui_sdkhelp_recharge_problem"),
			img_id = "ico_question",
			is_sdk = true,
		});	
		info.Add(new ServerContactInfo(){
			type = "sdkpayhistory",
			name = Lang.GetString("ui_sdkhelp_recharge_recode"),
			img_id = "ico_recode",
			is_sdk = true,
		});	
		info.Add(new ServerContactInfo(){
			type = "sdkcustomer",
			name = Lang.GetString("ui_sdkhelp_customer"),
			img_id = "ico_kf",
			is_sdk = true,
		});	
		
		// Outside the editor, only types the SDK tool reports as supported are kept. In the
		// editor, all twelve entries stay.
		if (! UnityEngine.Application.isEditor)
		{
			info.RemoveAll(x => ! PluginMM.sdktool.SupportHelpType(x.type));
		}

		return info;
	}
}
