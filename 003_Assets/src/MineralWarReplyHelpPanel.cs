/*
 * Shows the mineral war's pending help requests as a list and lets the player accept or decline
 * each one. OnInit subscribes to the model's help-change event and OnTerm unsubscribes. Each
 * change, and each show, redraws the list from war_info; the panel hides itself instead when
 * war_info is null or helped_ch is set. Button clicks send a reply for the request found on the
 * click's sender.
 */
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

class MineralWarReplyHelpPanel : MyPanel2
{
	List _ui_list;

	protected override void OnInit()
	{
		_ui_list = FindChild<List>("list", false, true);
		PluginMM.minera_war.model.HelpChangeEvent += UpdateUI;
	}

	protected override void OnTerm()
	{
		PluginMM.minera_war.model.HelpChangeEvent -= UpdateUI;
	}

	protected override void OnShow()
	{
		UpdateUI();
	}

	void UpdateUI()
	{
		// Changes that arrive while the panel is hidden are skipped, because OnShow redraws the
		// list anyway.
		if (!Visible) {
			return;
		}

		var data = PluginMM.minera_war.model.war_info;
		if (data == null) {
			Hide();
			return;
		}

		if (data.helped_ch != null) {
			PlayHide();
			return;
		}

		var items = data.help_reqs;

		_ui_list.UpdateItems(items, UpdateItem, 0);
	}

	void UpdateItem(GameObject go, PackMineralWar.help req)
	{
		var ch = req.ch_detail;

		var tgrUrl = PluginMM.role.model.GetHeadPath(ch.head_id ?? 0, ch.prof, ch.gender);
		mygui_ext.SetRawImage(go.FindChild<RawImage>("tgr", false, true), tgrUrl);

		var ico = go.FindChild<Image>("ico", false, true);
		// A null vip counts as 0 and hides the icon, while vip 3 selects the sprite "vip-3".
		var level = ch.vip ?? 0;
		if (level > 0) {
			mygui_ext.SetActive(ico, true);
			string name = "vip-" + level;
			mygui_ext.SetSprite(ico, name);
		} else {
			mygui_ext.SetActive(ico, false);
		}

		var data = string.Format("{0}\nLv:{1}", ch.nick, ch.level);
		mygui_ext.SetText(go, "data", data);
	}

	protected override void OnClick(string id)
	{
		// Looks up the help request attached to the click's sender, and ignores the click when
		// none is found.
		var req = mygui_ext.FindData<PackMineralWar.help>(_cur_sender);
		if (req == null) {
			return;
		}
		if (id == "btn_brawl") {
			PluginMM.minera_war.ReplyHelp(req, true);
		} else if (id == "btn_cancel") {
			PluginMM.minera_war.ReplyHelp(req, false);
		}
	}
}
