/*
 * Runs a preparation scene and a war scene, both registered in OnAppInit, and picks panels, attack
 * permission and camps from the current scene sort id and each object's zhenyin. EnterScene and
 * LeaveScene bracket a visit: they set and clear _inbehavior, which gates the object-appear
 * handler. LeaveScene also clears _set_tanmu so SetTanmu can run again on the next visit. A main
 * role with zhenyin 9 gets the tanmu panel and cannot attack.
 */
using System.Collections.Generic;

/// <summary>
/// 巅峰赛
/// </summary> 
public partial class BT_JSControl : SceneBehavior {

	public BT_JSModel model;

	public BT_js_anpai_panel  _anpai_panel;
	public BT_juesai_prepare_left_panel _left_prepare_panel;
	public BT_js_prepare_top_panel _prepare_top_panel;
	public BT_js_score_panel _js_score_panel;

	public BT_juesai_scene_result_panel _js_scene_result_panel;

    TanmuPanel _tanmu_panel;
    /// <summary>
    /// True only between EnterScene and LeaveScene; object-appear events outside that span are
    /// ignored.
    /// </summary>
    bool _inbehavior;
    bool _set_tanmu;

	public override void OnAppInit(){
		PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_BEST_TEAM_JS_PRE, this);
		PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_BEST_TEAM_JS_WAR, this);
		PluginMM.obj.model.OnGetObjAppearDataEvent += HandleOnGetObjAppearDataEvent;
	}
	void HandleOnGetObjAppearDataEvent (List<ObjAppearData> t1)
	{
		if (!_inbehavior)
			return;
		SetTanmu ();
	}
	void SetTanmu()
	{
		var role = PluginMM.mainRole.GetMainRole ();
		// With no main role yet, _set_tanmu stays false, so a later event retries.
		if (role == null) {
			return;
		}
		// Runs once per scene visit; later events do nothing until LeaveScene resets the flag.
		if (!_set_tanmu) {
			if (role.Data.zhenyin == 9) {
				ShowPanel(ref _tanmu_panel);
			} else if (_tanmu_panel != null) {
				_tanmu_panel.HideInput();
			}
			_set_tanmu = true;
			PluginMM.mainui.HideChatList();
		}
	}
	public override MainUIMode GetMainUIMode() { return MainUIMode.BESTTEAM; }
    public override MainButtonMode GetMainButtonMode() { return MainButtonMode.Leave; }

    public override void OnClickLeave()
    {
        CommonMessagePanel.ShowYesNo("", Lang.GetString("LEAVE_CONFIRM"), () => {
            PluginMM.scene.LeaveCurrentBehaviour();
        }, null);
    }

    public override bool OnPressBack()
    {
        OnClickLeave();
        // Returning true marks the back press as handled; leaving happens only in the dialog's yes
        // callback.
        return true;
    }

    public override void EnterScene() {

		bool isready = PluginMM.scene.model.scene_base.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_BEST_TEAM_JS_PRE;
		if (isready) {
			ShowPanel(ref _left_prepare_panel);
			ShowPanel(ref _prepare_top_panel);
		} else {
			PluginMM.camera.LockView.angle_y = 0;
			ShowPanel(ref _js_score_panel);
			ShowPanel(ref _tanmu_panel);
			PluginMM.mainui.HideChatList ();
		}
		_inbehavior = true;
        PluginMM.voice_chat.MainUiVoiceChatCtr(false);
    }

    public override void LeaveScene() {
		_set_tanmu = false;
		PluginMM.voice_chat.MainUiVoiceChatCtr(true);
		_inbehavior = false;
	}

    public override bool IsCanAttack() {
		bool iscan = true;

		bool isready = PluginMM.scene.model.scene_base.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_BEST_TEAM_JS_PRE;
		if (isready) {
			iscan = false;
		} else {
			var role = PluginMM.mainRole.GetMainRole ();
			if (role == null) {
				// isready is reused here to mean "may attack": no main role, or zhenyin 9, gives
				// false.
				isready = false;
			} else {
				isready = role.Data.zhenyin != 9;
			}
			if (!isready) {
				iscan = false;
			}
		}
		return iscan; 
	}
	public override ObjCampType GetCamp (ObjData self, ObjData target){ 

		bool issame = self.zhenyin == target.zhenyin;
		// If either side has zhenyin 9 the pair are friends; e.g. zhenyin 1 vs 2 is Enemy, 1 vs 9
		// is Friend.
		if (self.zhenyin == 9) {
			return ObjCampType.Friend;
		} else {
			
			if (target.zhenyin == 9) {
				return ObjCampType.Friend;
			}
			return issame?ObjCampType.Friend:ObjCampType.Enemy;
		}
	}

	public void OnViewFight(int key)
	{
        PluginMM.dynamic_pk.EnterGame (PlayBestTeamMgrMsg.OTHERS_TEAM,false); 
	}

	public void ShowAnpaiPanel ()
	{
		ShowPanel(ref _anpai_panel);
	}

	public void ViewResultReport (PackBestTeam.best_team_js_vs_info vs_info)
	{
		// The result is requested only when it is not already in OtherTeamFightResult; the panel
		// opens at once either way.
		if (!model.OtherTeamFightResult.ContainsKey (vs_info.key)) {
			model.GetFightResult (vs_info.key);
		}
		var panel = new BT_js_result_panel ();
		panel.KEY = vs_info.key;

		panel.Show ();
	}

    /// <summary>
    /// 展示队伍总积分
    /// </summary>
    public void ShowSceneResult() {
        // Shows the panel if it was never created or is hidden, otherwise hides it.
        if (_js_scene_result_panel == null || !_js_scene_result_panel.Visible) {
            ShowPanel(ref _js_scene_result_panel);
        } else {
            _js_scene_result_panel.Hide();
        }
    }
}
