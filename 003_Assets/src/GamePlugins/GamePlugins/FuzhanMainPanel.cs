/*
 * A panel that shows a ranked top list from the shared model. OnShow subscribes to three model
 * events and sends a top-list request, and the replies arrive through those events. The top-list
 * and versus-info events both redraw the scroll list from the model's _toplist. The history button
 * sends a request whose reply either opens the record panel or shows a tip. OnHide removes the
 * same three handlers, so events after hiding do not reach this panel.
 */
using PackFuzhan;
using UnityEngine;
using mygui2;

public class FuzhanMainPanel : MyPanel2 {
	FuzhanModel _model;
	FuzhanLeagueRecordPanel _record_panel;

	protected override void OnInit() {
		// OnShow and OnHide use _model directly, so they depend on OnInit having run first.
		_model = PluginMM.fuzhan.model;
	}

	void HandleOnReceiveTopList() {
		UpdateUI();
	}

	protected override void OnShow() {
		_model.OnReceiveVsInfo += UpdateUI;
		_model.OnReceiveTopList += HandleOnReceiveTopList;
		_model.OnReceiveHistoryInfo += HandleOnReceiveHistoryInfo;
		// The request is sent after the handlers are attached, so its reply is handled by
		// UpdateUI.
		_model.SendC2B_FUZHAN_TOPLIST();
	}

	void HandleOnReceiveHistoryInfo() {
		// A null _history_info means there is no history data to act on, so the reply is ignored.
		if(_model._history_info == null) {
			return;
		}
		if(_model._history_info.total != 0) {
			// The record panel is created once and reused on later clicks by calling Show again.
			if(_record_panel != null) {
				_record_panel.Show();
			} else {
				_record_panel = FuzhanLeagueRecordPanel.ShowPanel();
			}
		} else {
			BaseMM.notice.ShowTip(Lang.GetString("fuzhan_fuzhan_main_nohistory"), false, false);
		}
	}

	protected override void OnHide() {
		_model.OnReceiveVsInfo -= UpdateUI;
		_model.OnReceiveTopList -= HandleOnReceiveTopList;
		_model.OnReceiveHistoryInfo -= HandleOnReceiveHistoryInfo;
	}

	void UpdateUI() {
		// Redraws are skipped while the panel is hidden or before any top list has arrived.
		if(!Visible || _model._toplist == null ) {
			return;
		}
		UnityEngine.UI.List list = FindChild<UnityEngine.UI.List>("InfoPanel/ScrollList1", false, true);
		list.UpdateItems(_model._toplist.toplists, UpdateItems);
	}

	void UpdateItems(GameObject item, PackFuzhan.toplist data) {
		GameObject num = mygui_ext.FindChild(item, "Num", false, true);
		// Ranks 1 to 3 get a sprite named "rank" plus the rank, so rank 2 uses "rank2". Other
		// ranks hide Num.
		bool is_top = data.rank <= 3;
		if(is_top) {
			num.SetActive(true);
			mygui_ext.SetSprite(num, "rank" + data.rank);
		} else {
			num.SetActive(false);
		}
		mygui_ext.SetText(mygui_ext.FindChild(item, "Rank(Clone)", false, true), data.rank + "");
		mygui_ext.SetText(mygui_ext.FindChild(item, "League", false, true), data.srv_name);
		mygui_ext.SetText(mygui_ext.FindChild(item, "Zhanli(Clone)", false, true), data.score + "");
		GameObject icon = mygui_ext.FindChild(item, "up", false, true);
		// A smaller rank number is the better place. Rank 3 with old_rank 5 shows "arrow_up", rank
		// 5 with old_rank 3 shows "arrow", and an equal rank hides the icon.
		if(data.rank < data.old_rank) {
			icon.SetActive(true);
			mygui_ext.SetSprite(icon, "arrow_up");
		} else if(data.rank == data.old_rank) {
			icon.SetActive(false);
		} else {
			icon.SetActive(true);
			mygui_ext.SetSprite(icon, "arrow");
		}
	}

	protected override void OnClick(string id) {
		string evt = id;
		switch(evt) {
		case "History":
			// The reply to this request is handled in HandleOnReceiveHistoryInfo.
			_model.SendC2B_FUZHAN_GET_HISTORY(1);
			break;
		case "ButtonShow":
			FuzhanLeaguePanel.ShowPanel();
			break;
		case "ButtonReward":
			FuzhanRewardPreviewPanel.ShowPanel();
			break;
		}
	}

	public static FuzhanMainPanel ShowPanel() {
		FuzhanMainPanel panel = new FuzhanMainPanel();
		panel.Show();
		return panel;
	}
}
