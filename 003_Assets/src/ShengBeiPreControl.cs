
/*
 * Scene behaviour for the wait before a timed event: on entry it counts down to the start time
 * held in the shengbei model, or, with no time known, shows a message whose callback leaves the
 * scene, then sets fixed lock-view camera values. Leaving hides the countdown; here nobody can
 * attack and every object counts as a friend.
 */
using UnityEngine;

internal class ShengBeiPreControl : SceneBehavior
{

	
	public ShengBeiPreModel model;

	private TimeCountDownPanel _count_panel;

	public ShengBeiPreControl()
	{
	}

	public override void OnAppInit()
	{
		PluginMM.scene.RegisterBehavior(49, this);
	}

	public override void EnterScene()
	{
        VFWatcher.OnHit(this, "ShengBeiPreControl");

        PackShenBeiWar.B2C_SHENBEIWAR_TIME war_time = PluginMM.shengbei.model._war_time;

		if (war_time == null)
		{
            CommonMessagePanel.ShowCustom1("", Lang.GetString(704632), Lang.GetString(640518), () =>
            {
                PluginMM.scene.LeaveCurrentBehaviour();
            }, null, 5);
		}
		else
		{
			int start_time = war_time.start_time;
			// Server time comes in milliseconds and is turned into seconds; for example, start
			// 1000 and now 940 leave 60 seconds.
			int num = (int)(TimeUtils.GetServerTimeMs() / 1000L);
			int num2 = start_time - num;

			Log.LogInfo("残影时间配置(B2C_SHENBEIWAR_TIME):" + start_time + " now:" + num);

			if (num2 > 0)
			{
				string title = null;

				if (PluginMM.scene.model.scene_id == 90023)
				{
					title = Lang.GetString(704682);
				}
				else if (PluginMM.scene.model.scene_id == 90026)
				{
					title = Lang.GetString(704726);
				}
				else
				{
					title = Lang.GetString(704762);
				}

				// The panel is kept only while time remains, and its title depends on the current
				// scene id.
				this._count_panel = TimeCountDownPanel.ShowMMSS(title, num2, delegate
				{

				}, true);
			}
			else if (this._count_panel != null)
			{
				this._count_panel.Hide();
			}
		}

		PluginMM.camera.LockView.angle_x = 33.3f;
		PluginMM.camera.LockView.distance = 24.9f;
		PluginMM.camera.LockView.offset_y = 1.2f;
		PluginMM.camera.LockView.angle_y = 0.8f;
	}

	public override void LeaveScene()
	{

        if (this._count_panel != null)
		{
			this._count_panel.Hide();
			
		}
        // Clearing the field stops a later EnterScene from hiding a stale panel.
        this._count_panel = null;
	}

	public override MainUIMode GetMainUIMode()
	{
		return MainUIMode.FightScene;
	}

	public override MainButtonMode GetMainButtonMode()
	{
		return MainButtonMode.Leave;
	}

	public override bool IsCanAttack()
	{
		return false;
	}

	public override ObjCampType GetCamp(ObjData self, ObjData target)
	{
		return ObjCampType.Friend;
	}

	public override string GetObjCampTitle(ObjBehaviour obj)
	{
		return ObjUtils.GetHeadInfoGangTitle(obj.Data);
	}
}
