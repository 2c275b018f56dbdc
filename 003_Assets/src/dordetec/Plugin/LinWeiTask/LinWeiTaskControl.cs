/*
 * Runs the client side of a repeating area task: it registers itself as a team game, reacts to the
 * model's accept and finish events, shows guide, result, lose and hongbao panels, and steers the
 * player toward task areas. State lives mostly in the model: SelfTask is the accepted task,
 * ServerTask the offered one, and NextTaskPos and NextTaskTime describe the next one. Panel
 * references and the hongbao coroutine are held in fields that ClearLinwei resets. Offering,
 * accepting and guiding all require the ITEM_LINWEI_DYE counter to have storeup left over its
 * count. OnAppInit must run before the model raises events, because it attaches both handlers.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using PackCounters;
using PackLinwei;
using UnityEngine;


partial class LinWeiTaskControl : Control, ITeamGameInterface
{
    // Attributes

    public LinWeiTaskModel model;
    private LinweiGuidePanel _linwei_guide_panel;
    private LinweiResultPanel _result_panel;
    private LinweiHongbaoPanel _hongbao_panel;
    private CommonMessagePanel _lose_panel;
    private Task _hongbao_task;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public LinWeiTaskControl() { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        // Registers this control under the emLinwei game type through the ITeamGameInterface it
        // implements.
        PluginMM.team.RegisterGame((uint)AmuseGameType.emLinwei, this);

        // Handlers are attached here only, so calling OnAppInit twice would attach them twice and
        // run each handler twice per event.
        model.OnFinishTask += HandleOnFinishTask;

        model.OnAcceptTaskEvent += HandleOnAcceptTaskEvent;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void HandleOnAcceptTaskEvent()
    {
        // Auto-play starts only if it is not already running and the player stands in the accepted
        // task's area; InLinweiArea is false when there is no accepted task.
        if (PluginMM.autoPlay.IsScenePlay)
            return;

        if (!InLinweiArea())
            return;

        PluginMM.autoPlay.StartScenePlay(0.0f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void HandleOnFinishTask(PackLinwei.PKM2C_LINWEI_TASK_FINISH t1)
    {
        // There are three outcomes: failure, success with hongbao, and plain success; auto-play is
        // stopped after each of them.
        if (!t1.is_success)
        {
            // A still-visible lose message is not stacked, but this early return also skips
            // stopping auto-play below.
            if (_lose_panel != null && _lose_panel.Visible)
                return;

            _lose_panel = CommonMessagePanel.ShowOk(Lang.GetString("LINWEI_LOSE_TITLE"), Lang.GetString("LINWEI_LOSE_CONTENT"), null, null, "", 0);
        }
        else if (t1.is_hongbao)
        {
            // The Task is created lazily and reused across finishes until ClearLinwei drops it,
            // after which the next hongbao creates a new one.
            if (_hongbao_task == null)
                _hongbao_task = new Task(true);

            _hongbao_task.Start(_HongbaoEffect());
        }
        else
        {
            ShowPanel<LinweiResultPanel>(ref _result_panel, true);
        }

        if (PluginMM.autoPlay.IsScenePlay)
            PluginMM.autoPlay.StopScenePlay();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator _HongbaoEffect()
    {
        PluginMM.mainui.PlayEffect(EffectType.EFFECT_BUTTON_SEL, 0.0f);

        // The yielded 2000 is interpreted by Task as the pause between the button effect and the
        // hongbao panel opening.
        yield return 2000;

        ShowPanel<LinweiHongbaoPanel>(ref _hongbao_panel, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsLinweiTaskFinish()
    {
        // Reports finished whenever no task is accepted, which includes before any task was ever
        // taken.
        return model.SelfTask == null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowResultPanel()
    {
        // The result panel opens only in the scene whose sort id is 2, and only when stored finish
        // data exists and succeeded.
        if (PluginMM.scene.model.scene_base.scene_sort_id != 2)
            return;

        if (model.FinishData == null)
            return;

        if (!model.FinishData.is_success)
            return;

        ShowPanel<LinweiResultPanel>(ref _result_panel, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearLinwei()
    {
        // 清除任务
        model.ClearTask();

        // 关闭面板
        if (_result_panel != null)
        {
            _result_panel.Hide();
            // Dropping the reference makes the next ShowPanel call start from null again.
            _result_panel = null;
        }

        // 停止红包特效
        if (_hongbao_task != null && _hongbao_task.IsRunning)
        {
            // Stop is called only on a running task, but the field is cleared either way.
            _hongbao_task.Stop();
        }
        _hongbao_task = null;

        // The lose message is forgotten but not hidden, so one left open stays on screen and a
        // later failure can open another.
        _lose_panel = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vector2? GetNextTaskArea()
    {
        Vector2? ptVector2 = null;

        // A NextTaskPos of 0 or less means there is no next area; the result is also null when
        // GetAreaCenter cannot find the area.
        if (model.NextTaskPos > 0)
        {
            Vector2 ptArea = Vector2.zero;
            if (PluginMM.outdoor.GetAreaCenter(model.NextTaskPos, out ptArea))
            {
                ptVector2 = ptArea;
            }
        }

        return ptVector2;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void MoveToNextTaskArea()
    {
        int pos = model.NextTaskPos;
        PluginMM.outdoor.MoveToArea(pos);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void MoveToTaskArea()
    {
        // Auto-play is started before the task check, so it keeps running even when no task exists
        // and an error is logged.
        if (!PluginMM.autoPlay.IsScenePlay)
            PluginMM.autoPlay.StartScenePlay(0.0f);

        // 没有任务信息
        if (model.ServerTask == null) {
            Log.LogError("没有发现任务区域", new object[0]);
            return;
        }

        uint pos;

        // 已领取任务
        if (model.SelfTask != null)
            pos = model.SelfTask.task_pos;

        // 未领取任务
        else
            pos = model.ServerTask.task_pos;

        // 开始寻路
        PluginMM.outdoor.MoveToArea((int)pos);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowRewardPreview(entity.ActiveSubBase abase)
    {
        CommonHelpPanel.ShowHelp(Lang.GetString(ClientConfig.FILE_SERVER_MESSAGE + ClientConfig.LINWEI_MESSAGE + 20016), TextAnchor.UpperLeft);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetDynRewardDesc(entity.ActiveSubBase abase)
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CheckEnterGame(int members_count, entity.ActiveSubBase abase, Action fn_entry)
    {
        // Returns false for any member count and activity, without calling fn_entry.
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vector2? GetSelfTaskPos()
    {
        if (model.SelfTask == null)
            return null;

        uint pos = model.SelfTask.task_pos;
        Vector2 ptResult = Vector2.zero;
        // Returns null both when nothing is accepted and when the area centre is unknown.
        if (PluginMM.outdoor.GetAreaCenter((int)pos, out ptResult))
        {
            return ptResult;
        }

        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool InLinweiArea()
    {
        bool bResult = false;

        if (model.SelfTask != null) {
            uint pos = model.SelfTask.task_pos;

            // Both ids are widened to long before comparing.
            bResult = PluginMM.outdoor.CurrentAreaId == (long)pos;
        }

        return bResult;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public uint? GetSelfTaskTargetMonsters(out int bomb_monster)
    {
        // bomb_monster is set first so every return path leaves it defined; only the kill-monsters
        // type overwrites it.
        bomb_monster = 0;
        if (model.SelfTask == null)
            return null;

        PackLinwei.linweiTaskBase info = model.SelfTask.base_task;
        if (info.task_type == (uint)LinweiTaskType.TASK_KILL_MONSTERS)
        {
            // Example: a kill-monsters task with bomb id 5 and common id 12 returns 12 and sets
            // bomb_monster to 5.
            if (info.boomb_monster_id != null)
                bomb_monster = (int)info.boomb_monster_id;

            return info.common_monster_id;
        }

        else if (info.task_type == (uint)LinweiTaskType.TASK_KILL_BOOS)
        {
            // Boss tasks return the boss id, item tasks return the common monster id, and any
            // other type returns null.
            return info.boss_monster_id;
        }

        else if (info.task_type == (uint)LinweiTaskType.TASK_GET_ITEM)
        {
            return info.common_monster_id;
        }

        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CheckLinweiTaskGuide()
    {
        // 染色瓶大于0
        PackCounters.counter counter = PluginMM.counter.GetCounter((ushort)ItemToolID.ITEM_LINWEI_DYE);
        uint left = counter.now_storeup_count - counter.count;
        // Left is storeup minus count; at zero, the guide is not shown.
        if (left == 0)
            return;

        // 已完成向导或已有任务
        bool word_complete = task_guide.GuideManager.IsComplete(task_guide.GuideId.LinWei_Guide);
        bool has_server_task = PluginMM.linwei_task.model.ServerTask != null;
        // The guide opens only when the counter has some left, the guide is incomplete and no task
        // is on offer.
        if (word_complete || has_server_task)
            return;

        // 开始向导
        ShowPanel<LinweiGuidePanel>(ref _linwei_guide_panel, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetNextTaskLeftSecond()
    {
        int second = 0;

        if (model.NextTaskTime <= 0)
            return second;

        // Server time is converted from milliseconds to seconds. For example, NextTaskTime 1000 at
        // now 940 gives 60, and at now 1010 gives -10, which returns 0.
        int now = (int)(TimeUtils.GetServerTimeMs() / 1000);

        // 获取剩余秒数
        int left = model.NextTaskTime - now;

        // 是否有剩余时间
        if (left < 0)
            return second;

        return left;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TryAcceptTask()
    {
        PackCounters.counter counter = PluginMM.counter.GetCounter((ushort)ItemToolID.ITEM_LINWEI_DYE);
        uint left_dyestuff = counter.now_storeup_count - counter.count;
        if (left_dyestuff == 0)
            return;

        // 地图上点击
        if (PluginMM.linwei_task.model.ServerTask != null) {

            // When a task is already on offer, the player is asked to click the map instead of
            // walking to the next area.
            CommonMessagePanel.ShowYesNo("", Lang.GetString(ClientConfig.FILE_SERVER_MESSAGE + ClientConfig.LINWEI_MESSAGE + 40005), delegate {
                PluginMM.outdoor.ClickMap();
            }, null, ClientConfig.FILE_SERVER_MESSAGE + ClientConfig.LINWEI_MESSAGE + 40005, 0);

            return;
        }

        int left = PluginMM.linwei_task.GetNextTaskLeftSecond();
        // Otherwise, the walk prompt needs time remaining before the next task and a known next
        // area.
        if (left <= 0)
            return;

        Vector2? ptTaskArea = PluginMM.linwei_task.GetNextTaskArea();
        if (!ptTaskArea.HasValue)
            return;

        CommonMessagePanel.ShowYesNo("", Lang.GetString(ClientConfig.FILE_SERVER_MESSAGE + ClientConfig.LINWEI_MESSAGE + 20037), delegate {
            PluginMM.linwei_task.MoveToNextTaskArea();
        }, null, ClientConfig.FILE_SERVER_MESSAGE + ClientConfig.LINWEI_MESSAGE + 20037, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnEnterArea(int area_id)
    {
        LinWeiTaskModel task = PluginMM.linwei_task.model;

        // 已领取任务
        if (task.SelfTask != null)
            return;

        PackCounters.counter counter = PluginMM.counter.GetCounter((ushort)ItemToolID.ITEM_LINWEI_DYE);
        // Of the three counter reads, only this one checks for null.
        if (counter == null)
            return;

        uint left = counter.now_storeup_count - counter.count;
        if (left == 0)
            return;

        // 是否任务区域
        if (task.ServerTask == null || (long)task.ServerTask.task_pos != area_id)
            return;

        // Accepts the offered task by its id, then shows a tip.
        task.AcceptTask(task.ServerTask.task_id);

        BaseMM.notice.ShowTip(Lang.GetString(ClientConfig.FILE_SERVER_MESSAGE + ClientConfig.LINWEI_MESSAGE + 30001), false, false);
    }
}
