/*
 * Collects per-scene session statistics and sends them to the report service, and also reports
 * ping results as named errors. OnAppInit hooks scene enter and leave; entering a scene starts
 * _StartGameState on a reused Task, which snapshots network totals and start time into _state and
 * then samples fps and network delay repeatedly until the task is stopped on scene leave.
 * _EndGameState, handed to Task.SetLeave, turns those samples into averages and deltas and passes
 * them to ReportState.
 */
using System;
using UnityEngine;
using entity;
using System.Collections;
using System.Collections.Generic;

class PluginReportControl : Control
{
    public override void OnAppInit()
    {
        PluginMM.scene.LeaveSceneEvent += new Action(OnLeaveScene);
        PluginMM.scene.EnterSceneEvent += new Action(OnEnterScene);
    }

    /// <summary>
    /// Does nothing when PingUtils has no result for ping_name; otherwise the report name is the
    /// title, "_ping_" and the result's string form.
    /// </summary>
    public void ReportPing(string title, string ping_name)
    {
        PingResult result = PingUtils.GetPing(ping_name);
        bool finish = (result == null);
        if (finish) return;
        string report_name = title + "_ping_" + result;
        BaseMM.report.ReportError(report_name);
    }

    /// <summary>
    /// Checks the enabled flag again, since it can change between scene entry and this call.
    /// </summary>
    private void ReportState(GameState state)
    {
        bool enable_report = BaseMM.report.IsGameReportEnabled;
        if (!enable_report) return;
        Hashtable param = new Hashtable();
        param.Add("scene_id", state.scene_id);
        param.Add("fps", state.fps);
        param.Add("net_type", state.net_type);
        param.Add("net_delay", state.net_delay);
        param.Add("temp", state.temp);
        param.Add("battery", state.battery);
        param.Add("send_data", state.send_data);
        param.Add("recv_data", state.recv_data);
        param.Add("duration", state.duration);
        param.Add("skill_use", state.skill_use);
        BaseMM.report.ReportGameState(param);
    }

    private class GameState
    {
        public int scene_id;
        public string net_type;
        public int fps;
        public int net_delay;
        public int temp;
        public int battery;
        public int send_data;
        public int recv_data;
        public int duration;
        public string skill_use;

        public int start_send_data;
        public int start_recv_data;
        public float start_time;

        public List<int> fps_list;
        public List<int> delay_list;
    };

    private Task _task_state;
    private GameState _state;

    private static bool IsSceneNeedReport(object sbase)
    {
        return true;
    }

    /// <summary>
    /// Runs as a coroutine on _task_state; the first sample is taken only after the initial 5000
    /// wait, then one every 10000 for as long as the task runs.
    /// </summary>
    private IEnumerator _StartGameState()
    {
        SceneBase scene_base = PluginMM.scene.model.scene_base;
        if (!IsSceneNeedReport(scene_base))
        {
            yield break;
        }

        this._state = new GameState();
        GameState state = _state;

        state.scene_id = scene_base.id;
        state.start_send_data = PluginApp.network.TotalSendSize;
        state.start_recv_data = PluginApp.network.TotalRecvSize;
        state.start_time = Time.time;

        state.fps_list = new List<int>();
        state.delay_list = new List<int>();

        Task.SetLeave(_EndGameState);
        yield return 5000;

        while (true)
        {
            state.fps_list.Add(BaseApp.fps.Fps);
            state.delay_list.Add((int)TimeUtils.NetDelay);
            yield return 10000;
        }
    }
    
    /// <summary>
    /// Clears _state first but keeps a local reference, so later lines still read the samples.
    /// </summary>
    private void _EndGameState()
    {
        GameState state = _state;
        _state = null;

        state.fps = ArrayUtils.GetAvg(state.fps_list);
        state.net_delay = ArrayUtils.GetAvg(state.delay_list);

        state.battery = App.sdk.GetBattery();

        // Totals are stored as differences from the entry snapshot, e.g. start 1000 and end 4500
        // give 3500.
        state.send_data = PluginApp.network.TotalSendSize - state.start_send_data;
        state.recv_data = PluginApp.network.TotalRecvSize - state.start_recv_data;
        // Time.time is in seconds and the cast truncates, so 12.5 to 95.9 gives 83.
        state.duration = (int)(Time.time - state.start_time);

        ReportState(state);
    }

    private void OnEnterScene()
    {
        bool enable_report = BaseMM.report.IsGameReportEnabled;
        if (!enable_report) return;

        // One Task is created on first entry and reused for later scenes.
        bool act = (_task_state != null);
        if (!act)
        {
            _task_state = new Task(true);
        }
        _task_state.Start(_StartGameState());
    }

    private void OnLeaveScene()
    {
        bool act = (_task_state == null);
        if (act) return;
        _task_state.Stop();
    }
}
