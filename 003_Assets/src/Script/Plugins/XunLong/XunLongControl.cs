/// <summary>
/// Scene behavior registered under id 48 that sets the UI modes, camera and panels for its scene.
/// It also keeps a countdown panel in step with the model's time data. OnAppInit subscribes to the
/// model's events: a result update opens a result panel, and a time update rebuilds the countdown.
/// EnterScene shows the top-list and percent panels, adjusts the camera, checks the main role's
/// skill and starts the countdown. The main panel opens only when function 228 is open and dragon
/// info exists.
/// </summary>
public class XunLongControl : SceneBehavior
{
	public XunLongModel model;
	XunLongTopListPanel _toplist_panel;
	XunLongPercentPanel _percent_panel;
	TimeCountDownPanel _count_panel;

	public override void OnAppInit()
	{
		PluginMM.scene.RegisterBehavior(48, this);
		model.EventResultUpdate += OnResult;
		model.EventTimeUpdate += CheckCountDown;
	}

	public override MainUIMode GetMainUIMode()
	{
		return MainUIMode.Zombie;
	}

	public override MainButtonMode GetMainButtonMode()
	{
		return MainButtonMode.Leave;
	}

	public override void EnterScene()
	{
		VFWatcher.OnHit(this, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230676));
		ShowPanel<XunLongTopListPanel>(ref _toplist_panel);
		ShowPanel<XunLongPercentPanel>(ref _percent_panel);
		PluginMM.camera.LockView.distance = 42;
		PluginMM.camera.SetCameraParams_AngleX(20);

		var role = PluginMM.mainRole.GetMainRole();
		if (role != null)
		{
			role.CheckDragonTrainSkill();
		}

		CheckCountDown();
	}

	public override float GetCameraLayerDistanceParam()
	{
		return 2;
	}

	public override void LeaveScene()
	{
	}

	public override void OnClickLeave()
	{
		var content = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(722456));
		// Leaving is done only in the yes callback; no action is passed for declining.
		CommonMessagePanel.ShowYesNo("", content, () => PluginMM.scene.LeaveCurrentBehaviour(), null, "", 0);
	}

	public override bool CheckFootStep()
	{
		return false;
	}

	public override void OnTouchNpc(ObjBehaviour obj)
	{
	}

	public override ObjCampType GetCamp(ObjData self, ObjData target)
	{
		// Either side having aoi_type 6 is enough to make the pair friends; all other pairs use
		// the base rule.
		if (self.aoi_type == 6 || target.aoi_type == 6)
		{
			return ObjCampType.Friend;
		}

		return base.GetCamp(self, target);
	}

	public override float GetNpcAddjustHeight()
	{
		return 6;
	}

	void CheckCountDown()
	{
		// Time events may arrive in any scene, so the countdown is only built while the current
		// scene sort id is 48.
		if (PluginMM.scene.model.scene_base.scene_sort_id != 48)
		{
			return;
		}

		// The old panel is hidden first so repeated time updates leave a single countdown on
		// screen.
		if (_count_panel != null)
		{
			_count_panel.Hide();
			_count_panel = null;
		}

		var time_info = PluginMM.xunlong.model.TimeInfo;
		if (time_info == null)
		{
			return;
		}

		// End time minus server time, clamped at zero: an end of 1000 with server time 1030 gives
		// -30, shown as 0.
		int left_sec = time_info.war_end_sec - TimeUtils.GetServerTimeSec();
		if (left_sec < 0)
		{
			left_sec = 0;
		}

		_count_panel = TimeCountDownPanel.ShowMMSS(null, left_sec, null, true);
	}

	public void ShowHelpPanel()
	{
		var panel = new XunLongHelpPanel();
		panel.Show();
	}

	void OnResult()
	{
		var panel = new XunLongResultPanel();
		panel.Show();
	}

	public override int GetSmallMapFogType()
	{
		return 1;
	}

	public void ShowMainPanel()
	{
		if (!PluginMM.func_open.IsFuncOpen(228))
		{
			BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(642746)), false);
			return;
		}

		// Missing dragon info logs an error and opens nothing.
		if (PluginMM.xunlong.model.DragonInfo == null)
		{
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(436194));
			return;
		}

		var panel = new XunLongMainPanel();
		panel.Show();
	}
}
