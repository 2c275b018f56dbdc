/*
 * Shows the outcome of a finished battle from the model's _finish_info. It fills both sides' names
 * and scores, toggles the win and loss markers, and fills one scroll list per side with per-player
 * rows. It draws only in OnShow and subscribes to no model events, so later changes to
 * _finish_info appear only when the panel is shown again. Back leaves the current scene behaviour,
 * and Help opens FuzhanResultHelpPanel.
 */
using PackFuzhan;
using UnityEngine;
using mygui2;

public class FuzhanResultPanel : MyPanel2 {
	FuzhanModel _model;

	protected override void OnInit() {
		_model = PluginMM.fuzhan.model;
	}

	protected override void OnShow() {
		UpdateUI();
	}

	protected override void OnHide() {
	}

	void UpdateUI() {
		// Exactly two vs_info entries are required: index 0 fills the "[own]" objects and index 1
		// fills the "[enemy]" objects. Any other count, a null _finish_info or a hidden panel
		// draws nothing.
		if(_model._finish_info == null || _model._finish_info.vs_info.Count != 2 || !Visible) {
			return;
		}
		GameObject panel = FindChild("Panel3", false, true);
		M2C_FUZHAN_BATTLE_FINISH info = _model._finish_info;
		UnityEngine.UI.List list1, list2;
		bool is_win;
		panel.FindChild("WenZi[own]", false, true).SetText(info.vs_info[0].srv_name);
		panel.FindChild("ZhanliZi[own]", false, true).SetText(info.vs_info[0].score + "");
		panel.FindChild("WenZi[enemy]", false, true).SetText(info.vs_info[1].srv_name);
		panel.FindChild("ZhanliZi[enemy]", false, true).SetText(info.vs_info[1].score + "");
		// If win_zhenying and entry 0's zhenying are both 2, is_win is true: the own side shows
		// ShengLi and hides DaDi1, and the enemy side does the reverse.
		is_win = (info.win_zhenying == info.vs_info[0].zhenying);
		if(is_win) {
			panel.FindChild("ShengLi[own]", false, true).SetActive(true);
			panel.FindChild("DaDi1[own]", false, true).SetActive(false);
			panel.FindChild("ShengLi[enemy]", false, true).SetActive(false);
			panel.FindChild("DaDi1[enemy]", false, true).SetActive(true);
		}else{
			panel.FindChild("ShengLi[own]", false, true).SetActive(false);
			panel.FindChild("DaDi1[own]", false, true).SetActive(true);
			panel.FindChild("ShengLi[enemy]", false, true).SetActive(true);
			panel.FindChild("DaDi1[enemy]", false, true).SetActive(false);
		}
		list1 = FindChild<UnityEngine.UI.List>("ScrollListOwn", false, true);
		list2 = FindChild<UnityEngine.UI.List>("ScrollListEnemy", false, true);
		int zhenying = PluginMM.mainRole.GetMainRoleZhenYing();
		// Each list is rebuilt from its side's results, and each row is filled by UpdateItems.
		list1.UpdateItems(info.vs_info[0].results, UpdateItems);
		list2.UpdateItems(info.vs_info[1].results, UpdateItems);
	}

	void UpdateItems(GameObject item, ch_result data) {
		// The row icon's sprite name comes from prof through EntityUtils.GetProfIconName.
		item.FindChild("zytb[player]", false, true).SetSprite(EntityUtils.GetProfIconName(data.prof));
		item.FindChild("WZIti[player]", false, true).SetText(data.nick);
		item.FindChild("shsm[player]", false, true).SetText("" + data.kill_num);
		item.FindChild("zhanli[player]", false, true).SetText("" + data.score);
	}

	protected override void OnClick(string id) {
		switch(id) {
		case "Back":
			// Back leaves the current scene behaviour rather than only hiding this panel.
			PluginMM.scene.LeaveCurrentBehaviour();
			break;
		case "Help":
			FuzhanResultHelpPanel.ShowPanel();
			break;
		}
	}

	public static FuzhanResultPanel ShowPanel() {
		FuzhanResultPanel panel = new FuzhanResultPanel();
		panel.Show();
		return panel;
	}
}
