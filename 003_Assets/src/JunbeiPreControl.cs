/*
 * Runs a scene behaviour that OnAppInit registers with the scene manager under id 0x33. On
 * entering, it reads the war-time record from the junbei model. With no record it shows a message
 * whose callback leaves the current behaviour; otherwise it counts down the seconds left until
 * start_time in a mm:ss panel. The panel is kept in a field so a later entry or LeaveScene can
 * hide it.
 */
using System;
using JLSGUbWRWlHBPFk832;
using PackJunBeiWar;
using UnityEngine;

class JunbeiPreModel : Model
{
    public JunbeiPreControl control;

    public JunbeiPreModel()
    {
        return;
    }
}

class JunbeiPreControl : SceneBehavior
{
    public JunbeiPreModel model;

    private TimeCountDownPanel _count_panel;

    public JunbeiPreControl()
    {
        return;
    }

    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(0x33, this);
        return;
    }

    public override void EnterScene()
    {
        // Without a war-time record there is nothing to count down to, so closing the message
        // leaves this behaviour.
        VFWatcher.OnHit(this, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230676));
        B2C_JUNBEIWAR_TIME _war_time = PluginMM.junbei.model._war_time;
        if (_war_time == null)
        {
            CommonMessagePanel.ShowCustom1(
                "",
                sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(657702),
                Lang.GetString(
                    sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(640518)),
                delegate
                {
                    PluginMM.scene.LeaveCurrentBehaviour();
                    return;
                },
                null,
                5);
        }
        else
        {
            int _end_time = _war_time.start_time;
            // Server milliseconds are cut to whole seconds so they match start_time; for example,
            // 990500 ms becomes 990, and with start_time 1000 that leaves 10 seconds.
            int _now_sec = (Int32)(TimeUtils.GetServerTimeMs() / 1000);
            int _second = _end_time - _now_sec;
            object[] _params = new object[4];
            _params[0] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(687360);
            _params[1] = _end_time;
            _params[2] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(659596);
            _params[3] = _now_sec;
            Log.LogInfo(String.Concat(_params));
            // Once the start time has passed, no countdown is made, and any panel kept from an
            // earlier entry is hidden.
            if (_second > 0)
            {
                string _close_title = null;
                // The panel gets a title only when the current scene id is 90027; in every other
                // scene it stays null.
                if (PluginMM.scene.model.scene_id == 90027)
                {
                    _close_title = Lang.GetString(
                        sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(687406));
                }
                _count_panel = TimeCountDownPanel.ShowMMSS(_close_title, _second, delegate
                {
                    return;
                }, true);
            }
            else if (_count_panel != null)
            {
                _count_panel.Hide();
            }
        }
        PluginMM.camera.LockView.offset_y = 1.2f;
        PluginMM.camera.LockView.angle_y = 0.8f;
        PluginMM.camera.LockView.angle_x = 33.3f;
        PluginMM.camera.LockView.distance = 24.9f;
    }

    public override void LeaveScene()
    {
        // Clearing the field after hiding stops a later entry from hiding the same panel again.
        if (_count_panel == null)
            return;
        _count_panel.Hide();
        _count_panel = null;
    }

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.FightScene;
    }

    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }

    public override Boolean IsCanAttack()
    {
        return false;
    }

    /// <summary>
    /// Every pair of objects counts as friendly here, which fits with IsCanAttack returning false.
    /// </summary>
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        return ObjCampType.Friend;
    }

    public override String GetObjCampTitle(ObjBehaviour obj)
    {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }
}
