/*
 * Client-side model for a task feature and its red-envelope rewards: OnAppInit registers handlers
 * for server packets, and those handlers store state and raise events for listeners. Task-list
 * packets set the server task and, when the player is in it, the player's own task, then fire
 * events in a fixed order. AcceptTask and FetchHongBao only send requests; the results come back
 * through the packet handlers. Reward fetch results are cached per gcid for the current jie_id and
 * cleared when the jie_id changes.
 */
using System;
using System.Collections.Generic;
using scenario;
using PackLinwei;
using UnityEngine;
using PackRewardHongbao;

class LinWeiTaskModel : Model
{
    public LinWeiTaskControl control = null;

    public event Action OnLinWeiTaskListChange;
    public event Action OnSelfTaskChange;
    public event Action OnAcceptTaskEvent;
    public event Action<PKM2C_LINWEI_TASK_FINISH> OnFinishTask;
    public event Action<float> LinweiNpcChangeHpEvent;
    public event Action EventOnHongbaoDetailUpdate;


    /// <summary>
    /// Returns 0 when there is no own task, so callers can treat 0 as "none".
    /// </summary>
    public uint SelfTaskId
    {
        get { return _self_task == null ? 0 : _self_task.task_id; }
    }

    public linweiTask SelfTask {
        get{
            return _self_task;
        }
    }


    public uint ServerTaskId
    {
        get { return _server_task == null ? 0 : _server_task.task_id; }
    }
    public linweiTask ServerTask
    {
        get { return _server_task; }
    }

    private linweiTask _server_task = null;
    private linweiTask _self_task = null;


    private PKM2C_LINWEI_TASK_FINISH _finish_data;
    public PKM2C_LINWEI_TASK_FINISH FinishData
    {
        get { return _finish_data; }
        set { _finish_data = value; }
    }

    /// <summary>
    /// Last step number announced to the player; it is reset to 0 with no own task, so a later task
    /// announces its step again.
    /// </summary>
    public uint _current_boshu = 0;

    /// <summary>
    /// Set from outside; the next task-list packet runs the guide check once and then clears it.
    /// </summary>
    public bool IsFirstPackInScene = false;
    private int _next_task_server_time = 0;
    public int NextTaskTime
    {
        get { return _next_task_server_time; }
    }

    private int _next_task_pos= 0;
    public int NextTaskPos
    {
        get { return _next_task_pos; }
    }

    /// <summary>
    /// Must run before packets arrive, since each packet type reaches its handler only through
    /// these registrations.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(PKM2C_LINWEI_TASK_GET), OnGetLinweiTasks);
        OpcodeMap.AddCallback(typeof(PKM2C_LINWEI_TASK_ACCEPT), OnAcceptTask);
        OpcodeMap.AddCallback(typeof(PKM2C_LINWEI_TASK_FINISH), OnTaskFinish);
        OpcodeMap.AddCallback (typeof (PKM2C_LINWEI_TASK_BOOM), ON_PKM2C_LINWEI_TASK_BOOM);
        OpcodeMap.AddCallback (typeof (PKM2C_LINWEI_TASK_WARP_POS), ON_PKM2C_LINWEI_TASK_WARP_POS);
		OpcodeMap.AddCallback (typeof (PKM2C_LINWEI_TASK_NPC_HP), ON_PKM2C_LINWEI_TASK_NPC_HP);
        OpcodeMap.AddCallback (typeof (M2C_REWARD_HONGBAO_INFO), ON_M2C_REWARD_HONGBAO_INFO);
        OpcodeMap.AddCallback (typeof (M2C_REWARD_HONGBAO_FETCH), ON_M2C_REWARD_HONGBAO_FETCH);
    }

    public void OnGetLinweiTasks(object obj)
    {
        var data = (PKM2C_LINWEI_TASK_GET)obj;
        // Captured before the overwrite so OnAcceptTaskEvent fires only on a change from no own
        // task to one.
        bool had_self_task = _self_task != null;
        _server_task = data.task;
        // Optional fields that are absent are stored as 0.
        _next_task_server_time = data.next_task_time.HasValue ? (int)data.next_task_time.Value : 0;
        _next_task_pos = data.next_task_pos.HasValue ? (int)data.next_task_pos.Value : 0;

        // With is_in_task == 1 the same task object becomes both the server task and the own task;
        // otherwise only the server task is kept.
        if (data.is_in_task == 1) {
            _self_task = data.task;
        }
        else
        {
            _self_task = null;
        }
        if (_self_task == null)
        {
            _current_boshu = 0;
        }
        else
        {
            var now_step = _self_task.base_task.now_step;
            // Example: stored 2, packet step 3 stores 3 and shows a tip with 3 unless the type is
            // linwei_500_huati; a repeat packet with step 3 shows nothing.
            if (now_step.HasValue && now_step.Value != _current_boshu) {
                _current_boshu = now_step.Value;
                if (_self_task.base_task.task_type != (uint)LinweiTaskType.linwei_500_huati) {
                    BaseMM.notice.ShowTip (Lang.GetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(697026), _current_boshu), false);
                }
            }
        }
        // Events fire in this order after all state is updated: accept, list change, own-task
        // change, then the guide check.
        if (!had_self_task && _self_task != null && OnAcceptTaskEvent != null) {
            OnAcceptTaskEvent ();
        }
        if (OnLinWeiTaskListChange != null) {
            OnLinWeiTaskListChange ();
        }
        if (OnSelfTaskChange != null) {
            OnSelfTaskChange();
        }
        // Relies on control being assigned before the first task-list packet with this flag set.
        if (IsFirstPackInScene) {
            control.CheckLinweiTaskGuide();
            IsFirstPackInScene = false;
        }
    }

    /// <summary>
    /// Resets state without raising any events.
    /// </summary>
    public void ClearTask()
    {
        _server_task = null;
        _self_task = null;
        _current_boshu = 0;
    }

    public void AcceptTask(uint task_id)
    {
        var req = new C2PKM_LINWEI_TASK_ACCEPT();
        req.task_id = task_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKM_LINWEI_TASK_ACCEPT, req);
    }

    private void OnAcceptTask(object obj)
    {
        var data = (PKM2C_LINWEI_TASK_ACCEPT)obj;
    }

    private void OnTaskFinish(object obj)
    {
        var data = (PKM2C_LINWEI_TASK_FINISH)obj;
        // Stored even when null, but listeners are notified only for non-null data.
        _finish_data = data;
        if (data != null && this.OnFinishTask != null)
        {
            OnFinishTask(data);
        }
    }

    private void ON_PKM2C_LINWEI_TASK_BOOM(object obj){
        var data = (PKM2C_LINWEI_TASK_BOOM)obj;
        // If the exploding object is unknown nothing is drawn; otherwise each known dead object
        // gets a laser from its position, and unknown ones are skipped.
        var obj_data = PluginMM.obj.GetObject(data.boom_aoi_id, false);
        if (obj_data == null)
            return;
        foreach (var dead_aoi_id in data.dead_aoi_ids){
            var dead_obj = PluginMM.obj.GetObject(dead_aoi_id, false);
            if (dead_obj == null)
                continue;
            DeathLaserBehavior.CreateDeathLaser(obj_data.Data.pos, dead_obj.Data.pos);
        }
    }

    private void ON_PKM2C_LINWEI_TASK_WARP_POS(object obj){
        var data = (PKM2C_LINWEI_TASK_WARP_POS )obj;
        if (_self_task == null)
            return;
        if (data.warps_pos == null)
            return;
        var main_data = PluginMM.mainRole.GetMainRoleData();
		if (main_data == null)
			return;
        foreach (var pos in data.warps_pos){
            // Uses the player's height and zeroes y so the direction is horizontal. Example:
            // player at (10,5,10), warp (13,14) gives direction (3,0,4), and the effect starts at
            // the player.
            var cal_pos = new Vector3 (pos.x, main_data.pos.y, pos.y);
            var vec = cal_pos - main_data.pos;
            vec.y = 0;
			BaseApp.simpleEffect.AddEffect (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(697056), main_data.pos, 0, 3, vec);
        }
    }

    private void ON_PKM2C_LINWEI_TASK_NPC_HP(object obj){
        var data = (PKM2C_LINWEI_TASK_NPC_HP)obj;
        // Forwarded only while the player has an own task.
        if (this.LinweiNpcChangeHpEvent != null && this._self_task != null) {
            this.LinweiNpcChangeHpEvent (data.hp_perc);
        }
    }

    public PackRewardHongbao.M2C_REWARD_HONGBAO_INFO HongbaoInfo {
        get{
            return _hongbao_info;
        }
    }

    public Dictionary<long, M2C_REWARD_HONGBAO_FETCH> HongbaoDetail {
        get{
            return _hongbao_detail; 
        }
    }

    /// <summary>
    /// Keyed by gcid; holds fetch results for the current jie_id only.
    /// </summary>
    Dictionary<long, M2C_REWARD_HONGBAO_FETCH> _hongbao_detail = new Dictionary<long, M2C_REWARD_HONGBAO_FETCH>();

    M2C_REWARD_HONGBAO_INFO _hongbao_info =  null;
    void ON_M2C_REWARD_HONGBAO_INFO(object obj){
        var data = (M2C_REWARD_HONGBAO_INFO)obj;
        // The first info packet clears nothing; only a different jie_id from the stored one clears
        // the details.
        bool is_new_jie = _hongbao_info != null && _hongbao_info.jie_id != data.jie_id;
        if (is_new_jie) {
            _hongbao_detail.Clear();
        }
        _hongbao_info = data;
    }

    /// <summary>
    /// Logs an error and sends nothing until an info packet has arrived.
    /// </summary>
    public void FetchHongBao(){
        if (_hongbao_info == null) {
            Log.LogError ("hongbao info == null");
            return;
        }
        var req = new C2M_REWARD_HONGBAO_FETCH ();
        req.jie_id = _hongbao_info.jie_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_REWARD_HONGBAO_FETCH, req);
    }

    void ON_M2C_REWARD_HONGBAO_FETCH(object obj){
        if (_hongbao_info == null) {
            Log.LogError ("hongbao info == null ，but get fetach");
            return;
        }
        var data = (M2C_REWARD_HONGBAO_FETCH)obj;
        // A result for a different jie_id is logged and dropped.
        if (data.jie_id != _hongbao_info.jie_id) {
            Log.LogError (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(697150),_hongbao_info.jie_id,data.jie_id);
            return;
        }
        // A later result for the same gcid replaces the earlier one.
        _hongbao_detail [data.gcid] = data;
        if (EventOnHongbaoDetailUpdate != null) {
            EventOnHongbaoDetailUpdate ();
        }
    }
}
