/*
 * Drives the empire war scene: it registers itself with the scene system, opens the score and
 * top-list panels on entry, and each frame watches the player's score and idle time to show or
 * hide a quit warning. When the model raises its war-end event, per-frame checks stop, the warning
 * is closed, and a coroutine plays a win or lose effect before opening the result panel. It also
 * answers scene queries about UI mode, camp titles and friend-or-enemy status, and handles the
 * leave button through a yes/no dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;
using UnityEngine;

internal class EmpireWarControl : SceneBehavior
{
    /// <summary>
    /// Must be assigned before OnAppInit runs, since that method subscribes to its EventWarEnd
    /// event.
    /// </summary>
    public EmpireWarModel model;
    private EmpireWarScorePanel _score_panel;
    private EmpireWarTopListPanel _top_list_panel;
    private EmpireWarResultPanel _result_panel;
    private EmpireQuitWarningPanel _quit_panel;
    /// <summary>
    /// Mirrors whether the quit warning is currently open, so Update can tell whether it is
    /// checking to show or to hide it.
    /// </summary>
    private bool _show_quit_warning;
    private MainRoleControl _main_role_ctrl;
    /// <summary>
    /// Set at war end and reset on each EnterScene; while true, Update does nothing.
    /// </summary>
    private bool _is_end;
    private EmpireHelpPanel _help_panel;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        // Registers this behavior under id 12, and caches the main role controller whose
        // LastActionTime Update reads each frame.
        PluginMM.scene.RegisterBehavior(12, this);
        this.model.EventWarEnd += new Action(this.HandleEventWarEnd);
        this._main_role_ctrl = PluginMM.mainRole;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void HandleEventWarEnd()
    {
        // Setting this first stops Update from reopening the quit warning that the next lines
        // close.
        this._is_end = true;
        base.ShowPanel<EmpireQuitWarningPanel>(ref this._quit_panel, false);
        this._show_quit_warning = false;
        IEnumerator func = this._WarEnd();
        // The effect and result panel are handled by the coroutine handed to Task.Run, not inline.
        Task.Run(func);
        ObjBehaviour owner = PluginMM.mainRole.GetMainRole();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _WarEnd()
    {
        SimpleEffect effect;
        // The lose effect plays only when a winner is set and differs from the player's camp;
        // WinCamp 2 with SelfCamp 1 loses, while WinCamp 0 plays the win effect.
        if (this.model.WinCamp != 0 && this.model.SelfCamp != this.model.WinCamp)
        {
            effect = PluginMM.mainui.PlayEffect("empire_result_lose", 0f);
        }
        else
        {
            effect = PluginMM.mainui.PlayEffect("empire_result_win", 0f);
        }
        yield return 1000;
        effect.StopPlay();
        // Waits frame by frame until the effect reports it has stopped, so the result panel never
        // opens over a still-playing effect.
        while (!effect.IsStopped)
        {
            yield return null;
        }
        this.ShowPanel<EmpireWarResultPanel>(ref this._result_panel, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void EnterScene()
    {
        VFWatcher.OnHit(this, "OnMoveStart");
        // Clears the end flag left by a previous war so Update resumes its checks.
        this._is_end = false;
        base.ShowPanel<EmpireWarScorePanel>(ref this._score_panel, true);
        base.ShowPanel<EmpireWarTopListPanel>(ref this._top_list_panel, true);
        PluginMM.camera.LockView.angle_y = 0f;
        this._show_quit_warning = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LeaveScene()
    {
        this.model.Clear();
        // Only these three panel references are dropped here; the quit and help panel references
        // survive leaving the scene.
        this._score_panel = null;
        this._top_list_panel = null;
        this._result_panel = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Update()
    {
        if (this._is_end)
        {
            return;
        }
        if (this._show_quit_warning)
        {
            // While open, the warning stays if the score is under 50 or the player has been idle
            // for at least 30000 ms; it closes only when the score reaches 50 and there was recent
            // action, e.g. score 60 with 5000 ms idle.
            bool keep_warning = this.model.SelfScore < 50
                || TimeUtils.GetGameTimeMs() - this._main_role_ctrl.LastActionTime >= 30000L;
            if (!keep_warning)
            {
                base.ShowPanel<EmpireQuitWarningPanel>(ref this._quit_panel, false);
                this._show_quit_warning = false;
            }
            return;
        }
        // The warning opens only when both hold: score under 50 and at least 30000 ms since the
        // last action, e.g. score 40 with 31000 ms idle.
        bool is_pressed = this.model.SelfScore < 50
            && TimeUtils.GetGameTimeMs() - this._main_role_ctrl.LastActionTime >= 30000L;
        if (!is_pressed)
        {
            return;
        }
        base.ShowPanel<EmpireQuitWarningPanel>(ref this._quit_panel, true);
        this._show_quit_warning = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.Empire;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        ObjCampType result;
        // Objects with the same zhenyin value are friends, any other value makes them enemies.
        bool flag = self.zhenyin == target.zhenyin;
        if (flag)
        {
            result = ObjCampType.Friend;
        }
        else
        {
            result = ObjCampType.Enemy;
        }
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private string GetCampTitle(bool isfriend)
    {
        string result;
        if (isfriend)
        {
            bool flag = this.model.SelfCamp == 1;
            if (flag)
            {
                result = Lang.GetString("empire_them");
            }
            else
            {
                result = Lang.GetString("empire_us");
            }
        }
        else
        {
            bool flag = this.model.SelfCamp == 1;
            if (flag)
            {
                result = Lang.GetString("empire_us");
            }
            else
            {
                result = Lang.GetString("empire_them");
            }
        }
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Enter()
    {
        PluginMM.team.EnterDirect(6, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnClickLeave()
    {
        this.ConfirmLeave();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ConfirmLeave()
    {
        // The dialog shows an empty message with a localized confirm label; only the yes choice
        // runs DoLeave.
        string message = "";
        string ok_label = Lang.GetString("empire_confirm_leave");
        CommonMessagePanel.ShowYesNo(message, ok_label, 
            new Action(EmpireWarControl.DoLeave), null, "", 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowHelpPanel()
    {
        base.ShowPanel<EmpireHelpPanel>(ref this._help_panel, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool HasWeekRewardUnFetch()
    {
        int week_id = 10;
        bool has_week_reward;
        // With reward info present, the result is true as soon as one DaojianjueWeekRewardList
        // entry has a score at or below the player's week score and its id is not in fetched_ids;
        // a null fetched_ids counts as nothing fetched.
        if (this.model.WeekRewardInfo != null)
        {
            bool has = false;
            using (List<DaojianjueWeekReward>.Enumerator enumerator = DB.DaojianjueWeekRewardList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    DaojianjueWeekReward it = enumerator.Current;
                    bool skip;
                    if (it.score > this.model.WeekRewardInfo.score)
                    {
                        skip = true;
                    }
                    else
                    {
                        skip = this.model.WeekRewardInfo.fetched_ids != null && this.model.WeekRewardInfo.fetched_ids.Contains(it.id);
                    }
                    if (!skip)
                    {
                        has = true;
                        break;
                    }
                }
            }
            has_week_reward = has;
        }
        else
        {
            // Without reward info, the red flag table is used: the result equals the stored flag
            // for key 10, and is false when that key is absent.
            Dictionary<int, bool> userday_flag_dic = PluginMM.redflag.model.redflags_dic;
            bool hasRedFlag;
            if (userday_flag_dic.ContainsKey(week_id))
            {
                hasRedFlag = !userday_flag_dic[week_id];
            }
            else
            {
                hasRedFlag = true;
            }
            has_week_reward = !hasRedFlag;
        }
        return has_week_reward;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void DoLeave()
    {
        PluginMM.scene.LeaveCurrentBehaviour();
    }
}
