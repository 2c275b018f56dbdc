/*
 * Scene behavior for scene sort id 47. In this scene every object counts as a friend, attacking
 * and footsteps are off, and the main button is Leave. Entering the scene sets the camera and
 * shows a countdown to the end of the preparation time. The countdown is rebuilt each time the
 * xunlong model raises its time-update event.
 */
using UnityEngine;

class XunLongPreControl : SceneBehavior
{
    public XunLongPreModel model;

    TimeCountDownPanel _count_panel;

    public override void OnAppInit()
    {
        // The id 47 here must match the check in CheckCountDown, or the countdown would never
        // show.
        PluginMM.scene.RegisterBehavior(47, this);
        PluginMM.xunlong.model.EventTimeUpdate += CheckCountDown;
    }

    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.xunlongpre;
    }

    public override bool IsCanAttack()
    {
        return false;
    }

    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }

    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        return ObjCampType.Friend;
    }

    public override void EnterScene()
    {
        var actor = PluginMM.mainRole.GetMainRole();
        if (actor != null)
        {
            actor.CheckDragonTrainSkill();
        }
        CheckCountDown();
        PluginMM.camera.LockView.distance = 42;
        PluginMM.camera.SetCameraParams_AngleX(20);
    }

    public override float GetCameraLayerDistanceParam()
    {
        return 2;
    }

    void CheckCountDown()
    {
        // The time-update event fires in any scene, so this guard keeps the panel out of other
        // scenes.
        var need_count = PluginMM.scene.model.scene_base.scene_sort_id == 47;
        if (!need_count)
        {
            return;
        }
        // Hide the old panel first so that repeated updates leave only one countdown on screen.
        if (_count_panel != null)
        {
            _count_panel.Hide();
            _count_panel = null;
        }
        var time = PluginMM.xunlong.model.TimeInfo;
        if (time == null)
        {
            return;
        }
        // Seconds left: a prepare end of 1000 and a server time of 940 gives 60, shown as 01:00.
        // Once the end has passed, the value is clamped to 0.
        var time_l = time.prepare_end_sec - TimeUtils.GetServerTimeSec();
        if (time_l < 0)
        {
            time_l = 0;
        }
        _count_panel = TimeCountDownPanel.ShowMMSS(Lang.GetString("race_prepare_start"), time_l, null, true);
    }

    public override void LeaveScene()
    {
    }

    public override bool CheckFootStep()
    {
        return false;
    }
}
