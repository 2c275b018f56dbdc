/*
 * Game-side behaviour of a scene object, built on its ObjData: it decides whether the object
 * belongs to the main role, runs commands and waits through the object's tasks, and keeps the
 * visible position and direction in step with a MotionController or a custom motion handler. Each
 * frame UpdateMotion lets a custom MotionInfo override the controller, and _SetMotion sends stop
 * and start notices whenever the move type changes. When the object starts or stops moving,
 * CheckFootStep runs or stops a reusable task that waits for the body model and then plays a
 * footstep effect under the object.
 */
using UnityEngine;
using System;
using System.Collections;
using entity;

public partial class ObjBehaviour : MonoBehaviour
{
    public ObjData Data { get { return _data; } }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override string ToString()
    {
        // Gives "type-id", e.g. aoi_type 5 and aoi_id 1001 give "5-1001"; _data must already be
        // set, as in most members here.
        return string.Format("{0}-{1}", _data.aoi_type, _data.aoi_id);
    }

    /*------------------------
    Log
    --------------------------*/
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Trace(string fmt, params object[] args)
    {
        // Logging is off unless DebugMe is true, so calls cost little beyond building the argument
        // array.
        if (!DebugMe) return;
        Log.LogInfo(fmt, args); return;
    }

    /*--------------------------------
    Util
    --------------------------------*/
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsNearBy(ObjBehaviour target, float range)
    {
        // A null target, or one with no Data yet, counts as not near instead of throwing.
        if (target == null)
            return false;

        if (target.Data == null)
            return false;

        return IsNearBy(target.Data.pos, range);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsNearBy(Vector3 pos, float range)
    {
        float dist = VectorUtils.Distance2D(_data.pos, pos);
        // The range is inclusive: a distance exactly equal to range counts as near.
        return dist <= range;
    }

    public bool IsMainRole
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _data.aoi_id == _main_aoi_id;
        }
    }

    public bool IsMainRolePet
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // The pet check needs both aoi_type 2 and the main role as master; an object of
            // another type with the same master fails it.
            return _data.aoi_type == 2 && _data.master_aoi_id == _main_aoi_id;
        }
    }

    public bool IsMainRoleOrPet
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return IsMainRole || IsMainRolePet;
        }
    }

    public bool IsMainRoleRobot
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _data.aoi_type == 3 && _data.master_aoi_id == _main_aoi_id;
        }
    }

    public bool IsMainRoleOrOther
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // Matches the main role itself or any object whose master is the main role, whatever
            // its aoi_type.
            return _data.aoi_id == _main_aoi_id || _data.master_aoi_id == _main_aoi_id;
        }
    }

    /* ---------------------------
     任务相关
     -----------------------*/
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    bool CancelCommand(string name)
    {
        // Only the named current command is cancelled: the main task stops and _cur_cmd is
        // cleared; any other name leaves both untouched and returns false.
        if (IsCommandName(name))
        {
            _main_task.Stop();
            _cur_cmd = null;
            return true;
        }
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void DoCommandNow(string name, IEnumerator func)
    {
        Trace("DoCommandNow {0}", name);
        // The current command is cleared before the new one is queued as _next_client_cmd, and
        // _CheckNextCommand then picks it up at once instead of waiting for the next check.
        ClearCommand(false);

        CmdInfo info = new CmdInfo();
        info.name = name;
        info.type = CmdType.Idle;
        info.func = func;

        _next_client_cmd = info;
        _CheckNextCommand();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Sleep(float sec)
    {
        // Replaces whatever the main task is running with a plain timed wait.
        Interrupt(_main_task, _Sleep(sec));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    IEnumerator _Sleep(float sec)
    {
        yield return new WaitForSeconds(sec);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void SetBlock()
    {
        // Blocks nest as a counter; registering ClearBlock as the task's leave handler releases
        // this block when the task leaves.
        ++_is_block;
        Task.SetLeave(ClearBlock);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void ClearBlock()
    {
        // The counter never drops below zero, so an extra ClearBlock does nothing.
        bool need_clear = _is_block != 0;
        if (need_clear)
            --_is_block;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void SetLeave(Action handler)
    {
        Task.SetLeave(handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void InvokeLeave()
    {
        Task.InvokeLeave();
    }
    /*-------------------------------------------
    motion
    ---------------------------------------------*/
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void InitMotion()
    {
        // Position and direction are applied without animation before the controller exists, and
        // _move_type starts at 0, so the first differing move type reported later will send
        // notices.
        _last_stop_move_time = TimeUtils.GetGameTimeMs();

        Vector3 pos = _data.pos;
        _SetPos(pos.x, pos.z, false);
        _SetDirection(_data.direction, false);

        _motion = new MotionController();
        _motion.Init(_data.aoi_id, _is_client, pos.x, pos.z, _data.direction);
        _move_type = 0;

        // Client-side objects, or those with no waypoints, start standing; otherwise the
        // controller resumes the path in _data.ways.
        bool is_init_pos = _is_client || _data.ways == null;

        if (!is_init_pos)
        {
            _motion.ResumeMove(_data.ways);
        }
        SetDefaultDirection();
        SetCustomMotion();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void UpdateMotion()
    {
        // Custom motion is checked every frame, even when the controller is idle.
        bool change_custom = SetCustomMotion();

        if (!_motion.IsMoving) return;

        _motion.Update();

        // When a custom MotionInfo was applied this frame, the controller's position is not
        // applied, so the custom motion wins.
        if (change_custom)
            return;

        _SetMotion(null, true);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool SetCustomMotion()
    {
        MotionInfo info = null;
        // True is returned only when a handler is set and it returns a MotionInfo; that info is
        // applied without animation.
        bool init_npc = GetCustomMotionHandler != null;

        if (init_npc)
            info = GetCustomMotionHandler(this);

        if (info == null)
            return false;

        _SetMotion(info, false);
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnChangeCustomMotion()
    {
        bool ok = SetCustomMotion();
        // With no custom motion left, the object snaps back to the controller's position.
        if (!ok)
            _SetMotion(null, false);

        if (IsMainRolePet)
        {
            StopNow();
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void _SetMotion(MotionInfo info, bool bAnim)
    {
        float x, y;
        float dir;

        int cur_move_type;
        bool has_info = info != null;

        // The move type, position and direction come either all from info or all from the
        // controller.
        if (has_info) cur_move_type = info.move_type;
        else
        {
            cur_move_type = _motion.MoveType;
        }

        if (has_info)
        {
            x = info.x;
            y = info.y;
            dir = info.dir;
        }
        else
        {
            _motion.GetPosition(out x, out y, out dir);
        }

        _SetPos(x, y, bAnim);
        _SetDirection(dir, bAnim);

        // Position and direction are always applied, but notices go out only on a change: with
        // _move_type 0 and the controller reporting 1, a stop notice for 0 is sent, then
        // _move_type becomes 1 and a start notice for 1 is sent.
        bool no_change = cur_move_type == _move_type;

        if (no_change) return;


        // old stop
        SendMoveTypeNotice(_move_type, false);


        _move_type = cur_move_type;

        // new start
        SendMoveTypeNotice(_move_type, true);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    bool NeedWalk()
    {
        bool r = false;
        // Type 6 always returns true; type 5 returns true only when its MonsterBase has is_nvsheng
        // 1 and the controller's speed is at most 0.003; type 3 returns true only in scene sort id
        // 26; every other type returns false.
        switch (Data.aoi_type)
        {
            case 6:
                r = true;
                break;
            case 5:
                {
                    entity.MonsterBase mb = DB.MonsterBaseMap[Data.base_id];
                    if (mb.is_nvsheng == 1 && _motion.NowSpeed <= 0.003f)
                    {
                        r = true;
                    }
                    break;
                }
            case 3:
                r = PluginMM.scene.model.scene_base.scene_sort_id == 26;
                break;
        }
        return r;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CheckFootStep(bool start_move)
    {
        // Nothing changes, not even the stop time, unless the current scene behaviour allows
        // footsteps.
        bool ok = PluginMM.scene.CurrentBehavior.CheckFootStep();
        if (!ok)
            return;

        if (start_move)
        {
            // While moving the stop time is long.MaxValue; on stopping it becomes the current game
            // time.
            _last_stop_move_time = long.MaxValue;
        }
        else
        {
            _last_stop_move_time = TimeUtils.GetGameTimeMs();
        }

        if (Data.appear == null)
            return;

        // Only RoleAppearData appearances get footsteps; other appearance types return here.
        RoleAppearData appear = Data.appear as RoleAppearData;

        if (appear == null)
            return;

        // Without an active suite transformation the effect id is function_value1 of the foot
        // equipment; with one, it comes from the transformation's equip_id_4.
        if (appear.suite_id <= 0 || !appear.IsSuiteBianshen)
        {
            if (appear.foot_equip_id <= 0)
            {
                // Without foot equipment a start does nothing, but a stop still halts a task left
                // running.
                if (start_move)
                    return;

                if (_foot_step != null && _foot_step.IsRunning)
                {
                    _foot_step.Stop();
                }
            }
            else
            {
                if (_foot_step == null)
                {
                    // The footstep task is created once and reused; a start does nothing while it
                    // is still running.
                    _foot_step = AddTask(true);
                }

                if (start_move)
                {
                    if (!_foot_step.IsRunning)
                    {
                        entity.EquipBase equip = DB.EquipBaseMap[appear.foot_equip_id];
                        _foot_step.Start(_CheckFootStep(start_move, equip.function_value1));
                    }
                }
                else
                {
                    if (_foot_step.IsRunning)
                    {
                        _foot_step.Stop();
                    }
                }
            }
        }
        else
        {
            if (_foot_step == null)
            {
                _foot_step = AddTask(true);
            }

            if (start_move)
            {
                if (!_foot_step.IsRunning)
                {
                    entity.BianshenBase binaishen = PluginMM.bianshen.model.getBianshenInfo(appear.suite_id, appear.prof);
                    entity.EquipBase equip = DB.EquipBaseMap[binaishen.equip_id_4];
                    _foot_step.Start(_CheckFootStep(start_move, equip.function_value1));
                }
            }
            else
            {
                if (_foot_step.IsRunning)
                {
                    _foot_step.Stop();
                }
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    IEnumerator _CheckFootStep(bool start_move, int partical_id)
    {

        // The effect is first held back until the appearance body has loaded.
        yield return LoadEff(partical_id);
        while (true)
        {
            // Retries each frame until the effect can be played under the object.
            bool anim_ok = PlayFootStepEff(partical_id, start_move);

            if (anim_ok)
                break;

            yield return null;
        }
        while (true)
        {
            if (!start_move)
                break;

            bool load_ok = _foot_step.IsRunning;
            if (load_ok)
                break;

            yield return null;
        }
    }

    //等外观模型加载好
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    IEnumerator LoadEff(int partical_id)
    {
        // Waits frame by frame with no timeout, so the coroutine runs until the body loads or the
        // task is stopped.
        while (_appear == null || !_appear.IsBodyLoaded())
        {
            yield return null;
        }
    }

    //在脚下播放脚步特效, 模型还没好时返回 false
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    bool PlayFootStepEff(int partical_id, bool start_move)
    {
        if (_appear == null || !_appear.IsBodyLoaded())
        {
            return false;
        }
        if (start_move)
        {
            // The effect is placed at the object's position at this moment and does not follow it
            // afterwards.
            BaseApp.simpleEffect.AddEffect(partical_id.ToString(), Data.pos, 0f, 1f);
        }
        return true;
    }

    // 能正常行动: 活着, 没有眩晕和受限
    public bool IsNormalState()
    {
        return IsAlive && !IsVertigo && !IsRestric();
    }

    // 按 aoi_id 设攻击目标, 0 为清除
    public void SetTargetID(int aoi_id)
    {
        AttackTarget = aoi_id == 0 ? null : PluginMM.obj.GetObject(aoi_id, false);
    }

    // 走到平面上的一点
    public IEnumerator WalkTo(Vector2 pos)
    {
        // The vector's y is used as the second plane coordinate, with an error of 0.
        return _MoveToPos(pos.x, pos.y, 0f, null);
    }

    // 走到目标跟前 (距离 error 内)
    public IEnumerator WalkTo(ObjBehaviour target, float error)
    {
        return _MoveToTarget(target, error, null);
    }

    // 和目标在平面上的距离
    public float Dist(ObjBehaviour target)
    {
        // Unlike IsNearBy, a null target here throws.
        return VectorUtils.Distance2D(Data.pos, target.Data.pos);
    }
}
