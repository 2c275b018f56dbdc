/*
 * Runs the client side of a timed war scene whose scene sort id is 49 or 50. OnAppInit subscribes
 * handlers to the model's events and registers the behavior with the scene plugin under id 50.
 * Model updates then drive the 3D icon panels, a swap effect, the top-three title list and the
 * result panel. EnterScene sets the camera, hides the icon panels and opens the countdown and
 * score panels, while LeaveScene clears the model. Entry goes through CheckIsOpen, which connects
 * to the PK server and then opens the enter panel; IsCanEnter checks the war's time window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal partial class ShengBeiControl : SceneBehavior
{
	public ShengBeiModel model;
	ShengBeiScorePanel _score_panel;
	ShengBeiEnterPanel _enter_panel;
	ShengBeiZhenyinTimePanel _count_panel;
	ShengBeiResultPanel _result_panel;
	ShengBeiHelpPanel _help_panel;
	ShengBeiDianJiangDuizhanPanel _dianjiang_duizhan_panel;
	ShengBeiDianJiangPanel _dianjiang_panel;

	/// <summary>
	/// Set while the remaining count is not a multiple of three. The swap effect therefore plays
	/// only when the count comes back to a multiple of three, and repeated updates at the same
	/// count do not replay it.
	/// </summary>
	bool bNeedChange = false;

	public override void OnAppInit() {
		model.EventWarEndRank += HandleEventWarEnd;
		PluginMM.scene.model.RecvEnterSceneEvent += HandleRecvEnterSceneEvent;
		PluginMM.scene.RegisterBehavior(50, this);

		model.EventWarBaseInfoUpdate += HandleEventWarBaseInfoUpdate;
		model.EventShengbeiArrived += HandleEventShengbeiArrived;
		model.EventTop5ScoreUpdate += HandleEventScorelistUpdate;
	}

	/// <summary>
	/// Rebuilt on every score update and read by HasTmpTitle.
	/// </summary>
	private List<int> _rank_top3_aoi_ids = new List<int>();
	void HandleEventWarBaseInfoUpdate() {
		int leftNum = model._war_base_info.middle_shenbei_count;
		// The count modulo 3 chooses how many icon panels are visible. For example, 4 gives 1 (one
		// panel) and 5 gives 2 (two panels); a count that returns to 3 afterwards shows all three
		// and starts the effect.
		if (leftNum % 3 == 1) {
			bNeedChange = true;
			mygui_ext.SetChildsActive(GameObject.Find("/3DUI/IconCanvas/PanelShengBeiZhinyinLangqun"), true);
			mygui_ext.SetChildsActive(GameObject.Find("/3DUI/IconCanvas/PanelShengBeiXinge"), false);
			mygui_ext.SetChildsActive(GameObject.Find("/3DUI/IconCanvas/PanelShengBeiTips"), false);
		}
		if (leftNum % 3 == 2) {
			bNeedChange = true;
			mygui_ext.SetChildsActive(GameObject.Find("/3DUI/IconCanvas/PanelShengBeiZhinyinLangqun"), true);
			mygui_ext.SetChildsActive(GameObject.Find("/3DUI/IconCanvas/PanelShengBeiXinge"), true);
			mygui_ext.SetChildsActive(GameObject.Find("/3DUI/IconCanvas/PanelShengBeiTips"), false);
		}
		if (leftNum % 3 == 0 && bNeedChange) {
			bNeedChange = false;
			mygui_ext.SetChildsActive(GameObject.Find("/3DUI/IconCanvas/PanelShengBeiZhinyinLangqun"), true);
			mygui_ext.SetChildsActive(GameObject.Find("/3DUI/IconCanvas/PanelShengBeiXinge"), true);
			mygui_ext.SetChildsActive(GameObject.Find("/3DUI/IconCanvas/PanelShengBeiTips"), true);
			SceneTask.Run(this._play());
		}
	}

	/// <summary>
	/// Plays the swap effect under the effect root, yields 3000 to SceneTask, then hides all three
	/// icon panels again.
	/// </summary>
	IEnumerator _play() {
		GameObject effect_root = GameObject.Find("/3DUI/IconCanvas/PanelShengBeiEffect");
		BaseApp.simpleEffect.AddEffect("effect_warzone_shengbei_change", Vector3.zero, 0f, 0f, null, effect_root.transform, null, false, false);
		yield return 3000;
		mygui_ext.SetChildsActive(GameObject.Find("/3DUI/IconCanvas/PanelShengBeiZhinyinLangqun"), false);
		mygui_ext.SetChildsActive(GameObject.Find("/3DUI/IconCanvas/PanelShengBeiXinge"), false);
		mygui_ext.SetChildsActive(GameObject.Find("/3DUI/IconCanvas/PanelShengBeiTips"), false);
		yield return 0;
	}
	void HandleEventShengbeiArrived(float x, float y) {
		SceneEffect.PlayPosEffect("effect_warzone_shengbei_zhinguminying", x, y);
	}

	void HandleRecvEnterSceneEvent() {
	}

	void HandleEventScorelistUpdate() {
		bool is_nil = (model._war_top5_score == null);
		// Clearing first means a null top-5 list leaves no player with the title.
		_rank_top3_aoi_ids.Clear ();
		if (!is_nil) {
			foreach (var el in model._war_top5_score.top5score) {
				// The loop stops at the first entry ranked above 3, so it relies on the entries
				// arriving in rank order.
				if (el.rank > 3) break;
				_rank_top3_aoi_ids.Add (el.aoi_id);
			}
		}
		PluginMM.obj.RefreshTmpTitle ();
	}

	public bool IsCurrentShengBeiScene() {
		bool IsShengBeiScene = false;
		// True only when the sort id is 49 or 50.
		if (!(PluginMM.scene.model.scene_base.scene_sort_id != 50 && PluginMM.scene.model.scene_base.scene_sort_id != 49)) {
			IsShengBeiScene = true;
		}
		return IsShengBeiScene;
	}

	/// <summary>
	/// Gives title 10014 only while war base info exists. A null obj gets the title with no further
	/// check; any other object gets it only if its aoi_id is in the top-three list.
	/// </summary>
	public override bool HasTmpTitle(ObjBehaviour obj, out int title_id) {
		title_id = 0;
		bool has = false;
		if (model._war_base_info != null) {
			if (obj == null) {
				has = true;
				title_id = 10014;
			} else {
				bool is_target = _rank_top3_aoi_ids.Contains (obj.Data.aoi_id);
				if (is_target) {
					has = true;
					title_id = 10014;
				}
			}
		}
		return has;
	}

	public void ShowHelpPanel() {
		ShowPanel<ShengBeiHelpPanel>(ref _help_panel);
	}

	public void HandleEventWarEnd() {
		ShowPanel<ShengBeiResultPanel>(ref _result_panel);
	}

	public void ShowEventWarEnd() {
		ShowPanel<ShengBeiResultPanel>(ref _result_panel);
	}

	public override void EnterScene() {
		// Fixed lock-view camera for this scene. The icon panels start hidden until a base-info
		// update shows them.
		PluginMM.camera.LockView.angle_x = 33.3f;
		PluginMM.camera.LockView.angle_y = 0.8f;
		PluginMM.camera.LockView.distance = 24.9f;

		mygui_ext.SetChildsActive(GameObject.Find("/3DUI/IconCanvas/PanelShengBeiZhinyinLangqun"), false);
		mygui_ext.SetChildsActive(GameObject.Find("/3DUI/IconCanvas/PanelShengBeiXinge"), false);
		GameObject shengbeizhenyin_tip = GameObject.Find("/3DUI/IconCanvas/PanelShengBeiTips");
		mygui_ext.SetChildsActive (shengbeizhenyin_tip, false);

		PluginMM.camera.LockView.offset_y = 1.2f;
		InitCountDownPanel();
		ShowPanel<ShengBeiScorePanel>(ref _score_panel);
	}

	/// <summary>
	/// 离开盛北
	/// </summary>
	public override void LeaveScene() {
		model.Clear();
		// Result, help and dianjiang panel references are kept across scenes.
		_score_panel = null;
		_enter_panel = null;
		_count_panel = null;
	}

	public override MainUIMode GetMainUIMode()
	{
		return MainUIMode.Empire;
	}

	public override ReliveConf GetShowRelive()
	{
		ReliveConf conf = new ReliveConf();
		conf.MoneyRelive = false;
		return conf;
	}

	public override string GetObjCampTitle(ObjBehaviour obj) {
		return ObjUtils.GetHeadInfoGangTitle (obj.Data);
	}

	public override MainButtonMode GetMainButtonMode()
	{
		return MainButtonMode.Leave;
	}

	public override ObjCampType GetCamp(ObjData self, ObjData target)
	{
		// Neutral is always overwritten: the same zhenyin means Friend, and anything else means
		// Enemy.
		ObjCampType type = ObjCampType.Neutral;
		bool same_gang = (self.zhenyin == target.zhenyin);
		if (same_gang)
			type = ObjCampType.Friend;
		else
			type = ObjCampType.Enemy;
		return type;
	}

	public override void OnClickLeave()
	{
		ConfirmLeave ();
	}

	void ConfirmLeave() {
		string msg_leave = Lang.GetString(L.SCENE_LEAVE_SHENGBEI);
		CommonMessagePanel.ShowYesNo("", msg_leave, delegate
		{
			PluginMM.scene.LeaveCurrentBehaviour();
		}, null, "", 0);
	}

	void InitCountDownPanel()
	{
		PackShenBeiWar.B2C_SHENBEIWAR_TIME wTime = PluginMM.shengbei.model._war_time;
		if(wTime == null) {
			Log.LogError("wTime info is null");
			return;
		}
		int endTime = wTime.finish_time;
		// finish_time is in seconds, so server milliseconds are divided by 1000. For example,
		// finish 1000 and server 940000 ms give 60 seconds left, shown as MM:SS. With no time
		// left, an existing panel is hidden instead.
		long serverTimeSSec = TimeUtils.GetServerTimeMs() / 1000L;
		int leftTime = endTime - (int)serverTimeSSec;
		if (leftTime > 0) {
			this._count_panel = ShengBeiZhenyinTimePanel.ShowMMSS(null, leftTime, delegate
			{
			}, true);
		} else if (this._count_panel != null) {
			this._count_panel.Hide();
		}
	}

	public void CheckIsOpen() {
		// Feature 246 must be open before connecting to PK server 20. On connection,
		// ConnectedCallBack opens the enter panel.
		bool flag = PluginMM.func_open.IsFuncOpen(246);
		if (flag)
		{
			PluginMM.dynamic_pk.ConnectPkServer(20, new Action(ConnectedCallBack));
		}
		else
		{
			BaseMM.notice.ShowTip(Lang.GetString(L.SHENGBEI_NOT_OPEN), false);
		}
	}

	public void GetDianJiangInfoCallBack() {
		// The panel is shown right after the request is sent, using whatever dianjiang info is
		// currently held.
		PluginMM.shengbei.model.SendGetDianJiangInfo ();
		PluginMM.shengbei.ShowDianJiangPanel ();
	}

	void ConnectedCallBack()
	{
		ShowPanel<ShengBeiEnterPanel>(ref this._enter_panel);
	}


	public void ShowDianJiangPanel()
	{
		bool flag = PluginMM.dynamic_pk.model.LoginInfo.dianjiang_info != null;
		if (flag)
		{
			PackPKServer.dianjiang di = PluginMM.dynamic_pk.model.LoginInfo.dianjiang_info;
			// Before dj_end_time, the matchup panel appears only inside the inclusive window from
			// dj_openendjm_time to dj_endendjm_time. At or after dj_end_time, the dianjiang panel
			// appears instead. With no info, nothing is shown.
			bool flag2 = TimeUtils.GetServerTimeSec() >= di.dj_end_time;
			if (!flag2)
			{
				int time = TimeUtils.GetServerTimeSec();//当前时间
				bool flag3 = time >= di.dj_openendjm_time && time <= di.dj_endendjm_time;
				if (flag3)
				{
					ShowPanel<ShengBeiDianJiangDuizhanPanel>(ref this._dianjiang_duizhan_panel);
				}
			}
			else
			{
				ShowPanel<ShengBeiDianJiangPanel>(ref this._dianjiang_panel);
			}
		}
	}

	public bool IsCanEnter() {
		bool isOpen = model._war_time != null;
		if (isOpen) {
			int time = TimeUtils.GetServerTimeSec();
			// Both bounds are inclusive, so entry is allowed from prepare_time through
			// finish_time.
			return time >= model._war_time.prepare_time && time <= model._war_time.finish_time;
		} else {
			return false;
		}
	}
}
