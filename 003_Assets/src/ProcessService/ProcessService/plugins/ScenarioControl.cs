/*
 * Routes scene, object and input events into a TriggerManager that runs the scenario's triggers,
 * and exposes the manager's globals, trigger state, timer panel and debug hooks to callers.
 * OnAppInit must run first because it creates _mgr, which every other member uses. StartLoad then
 * builds or resumes a TriggerBundle, EnterScene asks the manager to check whether to begin, and
 * Update drives it each frame. Touch, death, game and boss events are dropped while the manager is
 * not started. The class also runs a move coroutine that hides the main role, flies an effect
 * along a found path with the camera following it, and then restores the role and camera.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using entity;
using scenario;
using UnityEngine;
using mygui2;

class ScenarioControl : Control
{
    TimerPanel _timer_panel;
    TriggerManager _mgr;
    /// <summary>
    /// Set once the move coroutine passes its checks and cleared only in _MoveShenSu_Leave, so a
    /// second MoveShenSu call while it is set logs an error and exits.
    /// </summary>
    bool _is_move_shensu;

    /// <summary>
    /// Re-raised from the manager's own GlobalChangeEvent through OnGlobalChange.
    /// </summary>
    public event Action GlobalChangeEvent;

    public override void OnAppInit()
    {
        PluginMM.scene.TouchObjectEvent += OnTouchObject;
        _mgr = new TriggerManager();
        _mgr.GlobalChangeEvent += OnGlobalChange;
        PluginMM.obj.ObjDataDeadEvent += OnObjDead;
        PluginMM.scene.LeaveSceneEvent += OnLeaveScene;
    }

    void OnGlobalChange()
    {
        // The check skips raising the event when nothing has subscribed.
        if (GlobalChangeEvent != null)
            GlobalChangeEvent();
    }

    public int GetGlobal(string name)
    {
        return _mgr.GetGlobal(name, 0);
    }

    //加载全局变量
    public void LoadGlobal(string data)
    {
        Dictionary<string, string> dict;

        TriggerManager.Trace("LoadGlobal {0}", data);

        // The data is '&'-separated name=value pairs, so "a=1&b=2" sets global a to 1 and b to 2.
        dict = TextParser.ParseUrl(data, '&', '=', null);

        foreach (KeyValuePair<string, string> kv in dict)
        {
            string name = kv.Key;
            // int.Parse throws on a non-integer value, which stops the loop; globals set before
            // that pair keep their new values.
            int val = int.Parse(kv.Value);

            _mgr.SetGlobal(name, val, false);
        }
    }

    public bool IsLoading
    {
        get { return _mgr.IsLoading; }
    }

    public void Update()
    {
        _mgr.Update();
    }

    void OnLeaveScene()
    {
        StopAll();
        BlockEffectBehaviour.ClearAllEffects();
        AnimPlayListBehaviour.RestoreAllAnimations();
    }

    void OnTouchObject(ObjBehaviour obj)
    {
        // Touches are ignored until the manager has started, and objects with a null or empty id
        // are skipped.
        if (_mgr.IsStart == false)
            return;

        string id = obj.ObjId;

        if (string.IsNullOrEmpty(id))
            return;

        _mgr.FireEvent_TouchObj(id);
    }

    /// <summary>
    /// 从副本开始加载,注意:不一定真正开始执行。当主角到达场景中间区域时才触发
    /// </summary>
    /// <param name="bundle">如果为空表示从进入副本开始,否则从停止的位置继续执行</param>
    public void StartLoad(TriggerBundle bundle = null)
    {
        SceneBase scene = PluginMM.scene.model.scene_base;
        bool local_ai = scene.is_local_ai == 0;//0:主角自动挂机

        if (bundle == null) //刚进入副本
        {
            bundle = new TriggerBundle(scene);
        }

        _mgr.StartLoad(bundle,local_ai);
    }


    /// <summary>
    /// 进入副本,此时触发副本UI显示,但不一定真的开始执行触发器
    /// </summary>
    public void EnterScene()
    {
        _mgr.CheckStart();
    }


    /// <summary>
    /// Acts only once the manager has started and the scene uses local AI. The phase check and the
    /// delayed-death timer still run when the object has no id; only the dead event is skipped.
    /// </summary>
    void OnObjDead(ObjBehaviour obj)
    {
        if (_mgr.IsStart == false)
            return;

        if (PluginMM.scene.IsLocalAI == false)
            return;

        string obj_id = obj.ObjId;

        if (string.IsNullOrEmpty(obj_id) == false)
            _mgr.FireEvent_ObjectsDead(obj_id, obj);

        int phase_id = obj.Data.phase_id;

        if (PluginMM.obj.IsPhaseDead(phase_id, 5))
            _mgr.OnFinishPhase(phase_id);

        MonsterAppearData app_data = obj.Data.appear as MonsterAppearData;

        // Objects whose appear data is not MonsterAppearData, or that have no monster_base, add no
        // timer.
        if (app_data == null)
            return;

        MonsterBase mb = app_data.monster_base;

        if (mb == null)
            return;

        //延时死亡
        if (mb.dead_add_ms > 0)
            _mgr.AddTimer(mb.dead_add_ms);
    }

    /// <summary>
    /// 调试重新加载触发器,但是不重新加载场景和对象
    /// </summary>
    public void DebugReloadTriggers()
    {
        // After the shared triggers and static objects are cleared, StartLoad with no bundle
        // builds a fresh TriggerBundle from the current scene.
        TriggerBundle.DebugClearShareTriggers();
        PluginMM.static_obj.Clear();
        StartLoad();
    }


    public void DebugRunScript(string text)
    {
        _mgr.DebugRunScript(text);
    }

    public void DebugDump()
    {
        _mgr.Dump();
    }

    public void DebugWinForAll()
    {
        // Does nothing unless the manager has started.
        if (_mgr.IsStart)
        {
            _mgr.FireEvent_ObjectsDead(99);
        }
    }




    /// <summary>
    /// 停止所有副本脚本执行
    /// </summary>
    public void StopAll()
    {
        _mgr.StopAll();
    }


    /// <summary>
    /// 发送副本游戏事件 
    /// </summary>
    /// <param name="type"></param>
    public void SendGameEvent(string type)
    {
        if (_mgr.IsStart == false)
        {
            Log.LogError("Scenario not start");
            return;
        }

        TriggerManager.Trace("SendGameEvent {0}", type);

        _mgr.FireEvent_Game(type);
    }
	
	
    /// <summary>
    /// 发送BOSS播放事件
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="type">以V_开始，表示对象命令，否则表示BOSS行动</param>
    public void SendBossEvent(ObjBehaviour obj,string type)
    {
        if (_mgr.IsStart == false)
        {
            Log.LogError("Scenario not start");
            return;
        }

        TriggerManager.Trace("SendBossEvent {0}-{1}", obj, type);

        // For example, "V_cmd=destory_stone&time=2" goes to ProcessBossCommand and never reaches
        // the manager's boss event.
        if (type.StartsWith("V_"))
        {
            ProcessBossCommand(obj, type);
            return;
        }

        _mgr.FireEvent_Boss(type);
    }

    /// <summary>
    /// 返回BOSS触发器的状态
    /// </summary>
    /// <param name="trigger_id"></param>
    /// <returns></returns>
    public int GetTriggerState(string trigger_id)
    {
        TriggerRunner runner = _mgr.FindTriggerById(trigger_id);

        // Returns -1 when no trigger has this id; otherwise returns the manager's state stored at
        // the runner's StateIdx.
        if (runner == null) 
            return -1;

        return _mgr.GetState(runner.StateIdx);        
    }

    void ProcessBossCommand(ObjBehaviour obj,string str)
    {
        Dictionary<string, string> dict = TextParser.ParseUrl(str);

        string cmd = StringDictUtils.GetString(dict, "cmd", null);

        if (cmd == null)
            return;

        // "destory_stone" is the only command handled, with time defaulting to 1 when absent;
        // other commands are ignored.
        if(cmd == "destory_stone")
        {
            float time = StringDictUtils.GetFloat(dict, "time", 1);
            PluginMM.static_obj.DoAttackStone(obj,time);
        }
    }

    /// <summary>
    /// 手动运行剧情触发器 
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public TriggerRunner RunTrigger(string id)
    {
        return _mgr.RunTrigger(id);
    }

    public TaskInfo CurrentTaskGuide
    {
        get { return _mgr.CurrentTaskGuide; }
    }

    public void ShowTimer(int id,int alert_type,int alert_time,int show_ms_sec)
    {
        // The field is passed by ref so ShowPanel can set it before Init is called on it.
        ShowPanel(ref _timer_panel,true);
        _timer_panel.Init(_mgr, id, alert_type, alert_time, show_ms_sec);
    }

    public void HideTimer()
    {
        HidePanels(_timer_panel);
    }
	
    public GameObject FindGo(string go_id, bool raise_error)
    {
        // Ids are looked up with a "STATIC_" prefix, so "door1" searches for "STATIC_door1".
        GameObject go = PluginMM.scene.FindGo("STATIC_" + go_id, raise_error);

        return go;
    }


    public T FindBehaviour<T>(string go_id, bool raise_error) where T : UnityEngine.Component
    {
        GameObject go = FindGo(go_id, raise_error);

        if (go != null)
        {
            T t = go.GetComponent<T>();

            // A missing component is logged only when raise_error is set; null is returned either
            // way.
            if (t == null && raise_error)
            {
                Log.LogError("没有找到组建{0}", typeof(T).Name);
            }

            return t;
        }

        return null;
    }

    //瞬移N步
    public void MoveShenSu(int move_step)
    {
        SceneTask.Run(_MoveShenSu(move_step));
    }

    IEnumerator _MoveShenSu(int move_step)
    {
        if (_is_move_shensu)
        {
            Log.LogError("MoveShenSu is already running");
            yield break;
        }

        if (PluginMM.scene.IsLocalAI == false)
        {
            Log.LogError("MoveShenSu needs local ai scene");
            yield break;
        }

        // Both guards exit before the flag is set and before the leave callback is registered.
        _is_move_shensu = true;

        PluginMM.mainRole.LockInput(true);

        // The leave callback is the only place that clears the flag, restores input and re-enables
        // the guide.
        Task.SetLeave(_MoveShenSu_Leave);

        ResPack pack = new ResPack(true);

        pack.AddItems("Effect/BOSS_日月双轮_移动", "Effect/BOSS_日月双轮_出现", "Effect/BOSS_日月双轮_消失");

        // Waits frame by frame until the three effect resources have loaded.
        while(pack.IsDone == false)
            yield return null;

        ObjBehaviour main_role = PluginMM.mainRole.GetMainRole();

        if (main_role == null)
        {
            Log.LogError("Main role not found");
            yield break;
        }

        Vector3 start_pos = main_role.CenterPos;
        Vector3 end_pos = _mgr.SkipTask(move_step);

        // The path is a flat array of x,z pairs: path[0],path[1] is the start and path[2],path[3]
        // is the first waypoint. This is why the loop below starts at 2 and steps by 2.
        float[] path = PluginMM.scene.FindPath(start_pos.x, start_pos.z, end_pos.x, end_pos.z, 0f, 256, false);

        if (path == null)
        {
            Log.LogError("FindPath failed {0} -> {1}", start_pos, end_pos);
            yield break;
        }

        Vector3 cur_pos = PluginMM.scene.GetPos(path[0], path[1]);
        Vector3 dst_pos = PluginMM.scene.GetPos(path[2], path[3]);

        SimpleEffect se_start = BaseApp.simpleEffect.AddEffect("Effect/BOSS_日月双轮_移动", cur_pos);

        se_start.transform.LookAt(dst_pos);
        main_role.LookAt(dst_pos, true);

        yield return 500;

        se_start.StopPlay();

        //先隐藏角色
        main_role.TempHide();

        // The guide stays disabled until _MoveShenSu_Leave sets it back.
        _mgr.EnableGuide = false;
        _mgr.ObjectDeadAll(0, false);

        SimpleEffect se_move = BaseApp.simpleEffect.AddEffect("Effect/BOSS_日月双轮_出现", cur_pos);
        Transform trans = se_move.transform;

        PluginMM.camera.StartFollow(trans, true);

        LockViewCameraController camera_controller = PluginMM.camera.LockView;
        // The camera's height offset is moved onto the effect's position and zeroed on the
        // controller. The saved value is restored once the move finishes.
        Vector3 offset = new Vector3(0f, camera_controller.offset_y, 0f);
        var saved_offset_y = camera_controller.offset_y;

        camera_controller.offset_y = 0;

        trans.position = cur_pos + offset;
        trans.LookAt(dst_pos + offset);

        for (int j = 2; j < path.Length; j += 2)
        {
            dst_pos = PluginMM.scene.GetPos(path[j], path[j + 1]);

            bool is_end = false;

            while (is_end == false)
            {
                // Each frame advances one step toward the current waypoint until GetNextPos
                // reports that it has arrived.
                cur_pos = GetNextPos(cur_pos, dst_pos, ref is_end);

                trans.LookAt(cur_pos + offset);
                trans.position = cur_pos + offset;

                yield return null;
            }
        }

        se_move.StopPlay();

        // The role reappears at the last position, turned to the effect's yaw.
        main_role.TempShow(cur_pos.x, cur_pos.z, trans.eulerAngles.y);

        camera_controller.offset_y = saved_offset_y;
        PluginMM.camera.StartFollow(null, true);

        SimpleEffect se_end = BaseApp.simpleEffect.AddEffect("Effect/BOSS_日月双轮_消失", cur_pos);

        se_end.transform.rotation = trans.rotation;

        yield return 500;

        se_end.StopPlay();
    }

    void _MoveShenSu_Leave()
    {
        _is_move_shensu = false;
        _mgr.EnableGuide = true;
        PluginMM.mainRole.LockInput(false);
    }


    /// <summary>
    /// Moves at most 20 units per second horizontally and clamps the step to the remaining
    /// distance, setting is_end when it gets there. With deltaTime 0.05 the step limit is 1, so 0.6
    /// units left gives a 0.6 step and is_end becomes true. The height then eases toward the
    /// terrain at the same rate: for a terrain 2 units above, y rises by 1; for one 0.3 below, it
    /// drops 0.3.
    /// </summary>
    static Vector3 GetNextPos(Vector3 cur_pos,Vector3 dst_pos,ref bool is_end)
    {
        Vector3 offset = dst_pos - cur_pos;
        float len = offset.magnitude;

        float max_delta = Time.deltaTime * 20.0f;

        if (max_delta > len) // 走的距离已经大于或这等于目标距离
        {
            max_delta = len;
            is_end = true;
        }

        Vector3 pos = cur_pos + max_delta * offset.normalized;

        float height = PluginMM.scene.GetHeight(pos.x, pos.z);
        float delta_y = height - cur_pos.y;
        float max_delta_y = Time.deltaTime * 20.0f;

        if (delta_y > 0)
        {
            if (max_delta_y > delta_y)
                max_delta_y = delta_y;
        }
        else
        {
            // The magnitude is clamped first and the sign restored afterwards, so a downward move
            // is limited by the same rate as an upward one.
            delta_y = -delta_y;

            if (max_delta_y > delta_y)
                max_delta_y = delta_y;

            max_delta_y = -max_delta_y;
        }

        pos.y = cur_pos.y + max_delta_y;

        return pos;
    }
}
