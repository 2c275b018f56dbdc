/*
 * Runs a scene behavior, registered with the scene manager when the app initializes, that shows a
 * countdown until the start time of fetched game info. If no game info exists, it shows a message
 * panel instead, and that panel's callback leaves the current behavior. While active, it asks for
 * the fight-scene UI with a leave button, forbids attacks and reports every object pair as
 * friends. The countdown panel is the only state kept: EnterBehavior may create it, and
 * LeaveBehavior hides and clears it.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

internal class EmpirePreControl : SceneBehavior
{
    public EmpirePreModel model;
    /// <summary>
    /// Set only when EnterBehavior opens a countdown, and reset to null by LeaveBehavior after
    /// hiding.
    /// </summary>
    private TimeCountDownPanel _count_panel;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmpirePreControl()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(11, this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void EnterScene()
    {
        VFWatcher.OnHit(this, "OnMoveStart");
        PluginMM.camera.LockView.angle_y = 0f;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.FightScene;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool IsCanAttack()
    {
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        return ObjCampType.Friend;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void EnterBehavior()
    {
        GameInfo gameInfo = PluginMM.team.model.GetGameInfo(6u);
        if (gameInfo != null)
        {
            // Both values are whole seconds: start_time is cast directly, and server milliseconds
            // are divided by 1000. Example: start 1000 and server time 970000 ms give 970, so
            // seconds is 30.
            int time_start = (int)gameInfo.time_info.start_time;
            int server_now = (int)(TimeUtils.GetServerTimeMs() / 1000L);
            int seconds = time_start - server_now;
            // If the start has already passed, no panel is opened, and a panel left from an
            // earlier entry is hidden.
            if (seconds > 0)
            {
                this._count_panel = TimeCountDownPanel.ShowMMSS(
                    Lang.GetString("empire_count_left"),
                    seconds,
                    new Action(EmpirePreControl.HandleCount),
                    true);
            }
            else if (this._count_panel != null)
            {
                this._count_panel.Hide();
            }
        }
        else
        {
            // Without game info, the message panel gets ConfirmLeave as its callback, so invoking
            // it exits the current behavior.
            string message = "";
            string cancel_label = "empire_pre_limit_label";
            string ok_label = Lang.GetString("empire_pre_limit_title");
            Action cancel_func = new Action(EmpirePreControl.ConfirmLeave);
            CommonMessagePanel.ShowCustom1(message, cancel_label, ok_label, cancel_func, null, 5);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LeaveBehavior()
    {
        if (this._count_panel != null)
        {
            this._count_panel.Hide();
            this._count_panel = null;
        }
        base.LeaveBehavior();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void ConfirmLeave()
    {
        PluginMM.scene.LeaveCurrentBehaviour();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void HandleCount()
    {
    }
}
