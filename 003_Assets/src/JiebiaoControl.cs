
/// <summary>
/// 劫镖模块控制器
/// </summary>
partial class JiebiaoControl : Control {

    /// <summary>
    /// Must be assigned before OnAppInit runs, because OnAppInit subscribes to its EventTaskFinish
    /// and every task method reads its TaskInfo.
    /// </summary>
    public JiebiaoModel model;

    /// <summary>
    /// Passed by ref to ShowPanel when a task finishes, so ShowPanel can assign this field.
    /// </summary>
    private JiebiaoResultPanel _result_panel;

    /// <summary>
    /// 应用初始化
    /// </summary>
    public override void OnAppInit() {
        model.EventTaskFinish += HandleEventTaskFinish;
        // HandleCountersChangeEvent has an empty body, so counter changes have no effect here for
        // now.
        PluginMM.counter.model.CountersChangeEvent += HandleCountersChangeEvent;
    }

    void HandleCountersChangeEvent() {
    }

    void HandleEventTaskFinish() {
        ShowPanel (ref _result_panel, true);
    }

    void OnTaskStart() {
    }

    public void TryAcceptTask() {
        // Function id 110 gates the whole flow; when it is not open, a tip shows the level limit
        // from GetLevelLimit(110).
        if (!PluginMM.func_open.IsFuncOpen(110)) {
            BaseMM.notice.ShowTip(Lang.GetString("area_plugin_func_limit", PluginMM.func_open.GetLevelLimit(110)));
            return;
        }
        var nv_counter = PluginMM.counter.GetCounter(entity.CounterDefs.COUNTER_BASE_ID_JIEBIAO_SHOU);
        var gong_counter = PluginMM.counter.GetCounter(entity.CounterDefs.COUNTER_BASE_ID_JIEBIAO_GONG);
        // Returns silently unless at least one counter has count below now_storeup_count; with
        // count 3 and now_storeup_count 3 on both counters, nothing happens.
        if (!(nv_counter.count < nv_counter.now_storeup_count || gong_counter.count < gong_counter.now_storeup_count))
            return;
        if (model.TaskInfo == null)
            return;
        // Any TaskInfo.type other than 0 goes to MoveToNvShen instead of offering the guard/attack
        // choice.
        if (model.TaskInfo.type != 0) {
            MoveToNvShen();
            return;
        }
        // The dialog gets TryAcceptGuardTask as its first callback and TryAcceptAttackTask as its
        // second.
        CommonMessagePanel.ShowCustom2Cancel(
            Lang.GetString("area_plugin_013"),
            Lang.GetString("area_plugin_014"),
            Lang.GetString("area_plugin_015"),
            Lang.GetString("area_plugin_016"),
            TryAcceptGuardTask,
            TryAcceptAttackTask);
    }

    void TryAcceptGuardTask() {
        PackCounters.counter nv_counter = PluginMM.counter.GetCounter(entity.CounterDefs.COUNTER_BASE_ID_JIEBIAO_SHOU);
        // Remaining guard times: now_storeup_count 5 and count 2 give 3; 0 shows a tip instead.
        uint need_times = nv_counter.now_storeup_count - nv_counter.count;
        if (need_times == 0) {
            BaseMM.notice.ShowTip(Lang.GetString("area_plugin_012"));
            return;
        }
        // With status other than 2, the role is sent to the task's shou_pos_id area rather than
        // accepting the task.
        if (model.TaskInfo.status != 2) {
            var shou_pos_id = model.TaskInfo.shou_pos_id;
            PluginMM.outdoor.MoveToArea(shou_pos_id);
            return;
        }
        model.AcceptTask((uint)TaskType.GUARD);
    }

    void TryAcceptAttackTask() {
        PackCounters.counter gong_counter = PluginMM.counter.GetCounter(entity.CounterDefs.COUNTER_BASE_ID_JIEBIAO_GONG);
        uint need_times = gong_counter.now_storeup_count - gong_counter.count;
        if (need_times == 0) {
            BaseMM.notice.ShowTip(Lang.GetString("err_15512"));
            return;
        }
        if (model.TaskInfo.status != 2) {
            var gong_pos_id = model.TaskInfo.gong_pos_id;
            PluginMM.outdoor.MoveToArea(gong_pos_id);
            return;
        }
        model.AcceptTask((uint)TaskType.ATTTACK);
    }

    public void MoveToNvShen() {
        if (model.TaskInfo == null)
            return;
        PluginMM.mainRole.GetMainRole().TryMoveToNvShen();
    }

    public void OnEnterArea(int area_id) {
        // Acts only for a type 0 task whose status is 2.
        if (model.TaskInfo == null || model.TaskInfo.type != 0 || model.TaskInfo.status != 2)
            return;
        PackCounters.counter nv_counter = PluginMM.counter.GetCounter(entity.CounterDefs.COUNTER_BASE_ID_JIEBIAO_SHOU);
        if (nv_counter == null)
            return;
        uint nv_need_times = nv_counter.now_storeup_count - nv_counter.count;
        // A guard task and an attack task can both be accepted in one call when shou_pos_id and
        // gong_pos_id both equal area_id.
        if (nv_need_times != 0 && model.TaskInfo.shou_pos_id == area_id)
            model.AcceptTask((uint)TaskType.GUARD);
        PackCounters.counter gong_counter = PluginMM.counter.GetCounter(entity.CounterDefs.COUNTER_BASE_ID_JIEBIAO_GONG);
        // A null attack counter ends the method after the guard check has already run.
        if (gong_counter == null)
            return;
        uint gong_need_times = gong_counter.now_storeup_count - gong_counter.count;
        if (gong_need_times != 0 && model.TaskInfo.gong_pos_id == area_id)
            model.AcceptTask((uint)TaskType.ATTTACK);
    }
}
