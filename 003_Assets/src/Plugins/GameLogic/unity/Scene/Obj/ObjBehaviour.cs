/*
 * Keeps a scene object's position, height and facing in step with the server. Each position write
 * goes to both the cached data and the transform and is announced with a ChangePos notice. Slope
 * height changes and turning are smoothed by coroutines that run on reusable tasks. Server move
 * messages enter through the Recv methods: client objects apply them at once, dead objects apply
 * stops at once, and other objects queue them as simulated commands. Starting a move emits a walk
 * or move notice and clears any system protection expiry.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour
{







    // 根据移动类型来发出通知
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void SendMoveTypeNotice(int move_type, bool start)
    {
        // A move type of 0 sends no notice at all, whether starting or ending.
        if (move_type == 0)
        {
            return;
        }

        if (start)
        {
            // NeedWalk picks the walk variant over the move variant. The end branch makes the same
            // choice, so start and end notices pair only while NeedWalk gives the same answer both
            // times.
            if (NeedWalk())
                Notice(ObjNotice.OnWalkStart);
            else
                Notice(ObjNotice.OnMoveStart);

            RoleAppearData app_data = this.Data.appear as RoleAppearData;
            // Any positive sys_protect_expire is zeroed once movement begins, and the attachments
            // are refreshed so the change shows.
            if (app_data != null && app_data.sys_protect_expire > 0)
            {
                // 强制clear protect
                app_data.sys_protect_expire = 0;
                UpdateAttachment();
            }
            return;
        }

        if (NeedWalk())
            Notice(ObjNotice.OnWalkEnd);
        else
            Notice(ObjNotice.OnMoveEnd);

        // Only the main role, and only outside scene autoplay, checks for a transmit when movement
        // ends.
        if (IsMainRole && !PluginMM.autoPlay.IsScenePlay)
        {
            CheckInTransmit();
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void SendMoveTypeNotice()
    {
        // Re-sends the start notice for the current _move_type.
        SendMoveTypeNotice(_move_type, true);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void _SetPos(Vector3 pos)
    {
        // Writes the exact point, including y, with no ground lookup, and leaves any running
        // height animation alone.
        this._data.pos = pos;
        this.transform.position = pos;                        //  -- 直接更新就可以
        Notice(ObjNotice.ChangePos);                        //            -- 通知自己已经变化坐标了
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void _SetPos(float x, float y, bool bAnim)
    {
        Vector3 p = _data.pos;
        float h0 = p.y;
        // The y argument is the world z. Height comes from the scene, and NPCs get an extra
        // scene-specific offset.
        float h = PluginMM.scene.GetHeight(x, y);
        if (this.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_NPC)
            h += PluginMM.scene.CurrentBehavior.GetNpcAddjustHeight();

        //斜坡的变化不能马上设置，之前存在了过渡时间
        if (bAnim && Mathf.Abs(h0 - h) > 0.2f)
        {
            // With bAnim set and a gap over 0.2, for example from 5.0 to 5.5, the object moves
            // horizontally at once but stays at 5.0. _AnimSetHeight then walks only y toward 5.5.
            // The task is created on first use and then reused.
            if (null == _task_set_pos)
                _task_set_pos = AddTask(true);
            p.Set(x, h0, y);
            this._data.pos = p;
            this.transform.position = p;
            Notice(ObjNotice.ChangePos);
            _task_set_pos.Start(_AnimSetHeight(h0, h));
            return;
        }

        // Any running height animation is stopped so it cannot later overwrite the y set here.
        if (null != _task_set_pos)
            _task_set_pos.Stop();
        p.Set(x, h, y);
        this._data.pos = p;
        this.transform.position = p;
        Notice(ObjNotice.ChangePos);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void FallOff()
    {
        // Drops 10 units below the current transform height on the shared task, which replaces any
        // height animation already running.
        float height = base.transform.position.y;
        if (null == _task_set_pos)
            _task_set_pos = AddTask(true);

        _task_set_pos.Start(_AnimSetHeight(height, height - 10));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    IEnumerator _AnimSetHeight(float height0, float height1)
    {
        Timer timer = null;
        float height = height0;
        // The rate is about 1354.5 units per second. With a fixedDeltaTime of 0.02 that is about
        // 27 units per step, so a 0.5 slope gap closes in a single step.
        float per_sec = 298 / 0.22f;

        timer = Timer.GetTimer();
        yield return timer.Set(0.03333f);
        // The loop runs only while the first timer's bLock stays set.
        while (timer.bLock)
        {
            // Steps toward height1 from either side and clamps at the target so it never
            // overshoots.
            if (height < height1)
            {
                if ((height + per_sec * Time.fixedDeltaTime) < height1)
                {
                    height = height + per_sec * Time.fixedDeltaTime;
                }
                else
                {
                    height = height1;
                }
            }
            else if (height > height1)
            {
                if ((height - per_sec * Time.fixedDeltaTime) > height1)
                {
                    height = height - per_sec * Time.fixedDeltaTime;
                }
                else
                {
                    height = height1;
                }
            }
            // Only the cached data y changes here. This coroutine does not move the transform; the
            // ChangePos notice below is its only announcement.
            this._data.pos.y = height;
            if (height == height1)
            {
                // Reaching the target stops the task that FallOff and _SetPos share.
                _task_set_pos.Stop();
            }

            yield return 1;
            // After each step a fresh timer is awaited, and ChangePos is sent only if that timer's
            // bLock is set.
            Timer t = Timer.GetTimer();
            yield return t.Set(0.03333f);
            if (t.bLock)
                Notice(ObjNotice.ChangePos);               // 该通知可能会被过度发送
        }
    }
    // bAnim 为 false 时直接设置方向
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void _SetDirection(float degree, bool bAnim)
    {
        // The check uses exact float equality, so a nearly equal angle still goes through the
        // update.
        if (_degree == degree)
            return;
        if (!bAnim)
        {
            // An immediate set also stops a running turn animation, which would otherwise keep
            // overwriting _degree.
            _degree = degree;
            if (null != _task_set_dir)
                _task_set_dir.Stop();

            var euler = new Vector3();
            euler.Set(0, degree, 0);
            this.transform.eulerAngles = euler;
            return;
        }
        if (null == _task_set_dir)
        {
            _task_set_dir = AddTask(true);                        // 加任务成功
        }
        // Restarting the task replaces any turn in progress with the new target at 1200 degrees
        // per second.
        _task_set_dir.Start(_SetDirectionAnim(degree, 1200));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public float GetDegree()
    {
        return _degree;
    }
    // 让方向慢慢的变化，可选为变化的速度
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    IEnumerator _SetDirectionAnim(float deg1, float speed = 1200)
    {
        var degree = deg1;

        Timer timer = null;
        float deg_old = this._degree;
        timer = Timer.GetTimer();
        yield return timer.Set(0.03333f);
        while (timer.bLock)
        {
            // Each frame turns by the smaller of the remaining angle and speed × deltaTime, for
            // example 1200 × 0.016 = 19.2 degrees. get_clockdir supplies the sign.
            float distance = Mathf.Min(MathUtils.DegreeDistance(degree, deg_old), speed * Time.deltaTime);
            int delta = (int)GameCommon.get_clockdir(deg_old, degree);
            // When the step is 0.02 degrees or less the task stops, so _degree can end up to that
            // much off the target.
            if (distance > 0.02f)
            {
                // Adding 360 before the modulo keeps the angle in 0..360 when turning past zero.
                // For example, (360 + 10 − 19.2) % 360 = 350.8.
                deg_old = (360 + deg_old + distance * delta) % 360;
                _degree = deg_old;
                this.transform.eulerAngles = new Vector3(0, deg_old, 0);
            }
            else
            {
                _task_set_dir.Stop();
            }
            yield return 1;
        }
    }
    // 设置玩家的正常朝向
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void SetDefaultDirection()
    {
        // Applies only when a scene aoi id exists and no direction was given. It then turns,
        // animated, to that aoi entry's direction.
        if ((_data.sceneaoi_id != 0) && (_data.direction == 0))// -- 朝向没有被设置
        {
            var aoi = DB.SceneAoiMap[_data.sceneaoi_id];
            _SetDirection(aoi.direction, true);
            return;
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LookAt(Vector3 target, bool bAnim)
    {
        // 看向 target
        if (target == this.Data.pos) // 看向用户当前位置
        {
            return;
        }

        //设置方向之前判断下是不是防御塔,防御塔的方向是固定的
        if (ObjUtils.IsMobaTowerOrHome(this.Data))
        {
            return;
        }

        // Towers, homes and gold-box monsters keep a fixed facing.
        if (this.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER && ObjUtils.IsGoldBoxMonster(this.Data.base_id))
        {
            return;
        }
        // Only x and z are compared, so a target directly above or below hits the zero-offset
        // return.
        float dif_x = target.x - _data.pos.x;
        float dif_z = target.z - _data.pos.z;

        if ((dif_x == 0) && (dif_z == 0))
        {
            return;                                 // -- 没有朝向的情况下返回
        }
        var deg = MathUtils.XZ2Degree(dif_x, dif_z);
        _SetDirection(deg, bAnim);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void SetPosAll(Vector3 pos)
    {
        this._data.pos = pos;
        // A failure in the transform update or the notice is only logged, and the motion position
        // is still set afterwards.
        try
        {
            this.transform.position = pos;
            Notice(ObjNotice.ChangePos);
        }
        catch (Exception e)
        {
            Log.LogError(e.Message);
        }
        _motion.SetPosition(pos.x, pos.z);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void SetPosAll(float x, float y)
    {
        // Unlike _SetPos, this height lookup adds no NPC offset.
        this._data.pos.x = x;
        this._data.pos.z = y;
        this._data.pos.y = PluginMM.scene.GetHeight(x, y);
        SetPosAll(this._data.pos);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetInitHeight()
    {
        Vector3 pos = this.Data.pos;
        // SetInitHeight snaps straight to the ground height. UpdateHeight passes true so that
        // slope changes are animated.
        _SetPos(pos.x, pos.z, false);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UpdateHeight()
    {
        Vector3 pos = this.Data.pos;
        _SetPos(pos.x, pos.z, true);
    }

    #region Recv DataMethod
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RecvStartMove(ObjMoveData data)
    {
        Trace("Player Is Dead , Can't Move", new object[] { });

        // 客户端对象直接开始移动
        if (_is_client)
        {
            _motion.StartMoveByServer(data);
            return;
        }

        // A dead non-client object ignores start-move messages.
        if (!IsAlive) // -- 无法移动
        {
            return;
        }

        // Queued: the coroutine hands the data to the motion and then yields once.
        PushSimulateCommand("StartMove", CmdType.Move, _SimulateStartMove(data));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    IEnumerator _SimulateStartMove(ObjMoveData data)
    {
        _motion.StartMoveByServer(data);
        yield return 1;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RecvShunyi(float x, float y)
    {
        // Snaps to the given point without animation and without the 10-unit tolerance used by
        // _DoRecvStopMove, then stops both the motion and the movement.
        _SetPos(x, y, false);                       // 移动到正确的位置
        _motion.StopMoveByServer(x, y);
        StopMoveNow();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RecvStopMove(ObjStopData data)
    {
        Trace("Move Stop");
        // If the current fight result uses a special move skill, its fight number id is recorded
        // as interrupted.
        if (_current_fight_result != null)
        {
            if (FightControl.IsSpecialMoveSkill(_current_fight_result.skillbase))
            {
                _interrupt_fight_num_id = _current_fight_result.fight_number_id;
            }
        }
        if (_is_client)
        {
            _DoRecvStopMove(data);
            return;
        }
        // Dead objects apply the stop at once instead of queueing it.
        if (IsDead)
        {
            _DoRecvStopMove(data);
            return;
        }
        PushSimulateCommand("StopMove", CmdType.Move, _SimulateStopMove(data));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    IEnumerator _SimulateStopMove(ObjStopData data)
    {
        _DoRecvStopMove(data);
        yield return 1;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void _DoRecvStopMove(ObjStopData data)
    {
        // A server point within 10 of the current position is replaced by the current position, so
        // the object stays put. For example, at (100,100) a stop at (105,100) keeps (100,100),
        // while a stop at (115,100) snaps. The passed data object itself is changed.
        if (Vector2.Distance(Data.Pos2, new Vector2(data.x, data.y)) < 10f)                                          // 两点之间仅相差10米
        {
            data.x = Data.Pos2.x;
            data.y = Data.Pos2.y;
        }
        _SetPos(data.x, data.y, false);
        _motion.StopMoveByServer(data.x, data.y);                             // 停止移动
        StopMoveNow();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RecvChangeSpeed(ObjSpeedData data)
    {
        Trace("Speed is zero!");
        // A zero speed carries a stop point, which gets the same 10-unit tolerance before going to
        // the motion.
        if (data.speed == 0)
        {
            if (Vector2.Distance(_data.Pos2, new Vector2(data.su_stop_x, data.su_stop_y)) < 10f)
            {
                data.su_stop_x = Data.Pos2.x;
                data.su_stop_y = Data.Pos2.y;
            }
        }
        _motion.ChangeSpeed(data, false);
    }

    #endregion

    // 计算 跑动 需要跑的路程时间
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public float GetMoveTime(float dist)
    {
        // Time is distance over speed, for example 12 / 6 = 2 seconds. With a speed of 0, float
        // division gives infinity for a positive distance and NaN for a zero distance.
        float speed = GetSpeed();
        return dist / speed;
    }
}
