/*
 * Drives the combat actions of an ObjBehaviour, mostly as coroutines that advance one frame per
 * `yield return 0`. They cover arcing and dash movement, knock-down timing run through a lazily
 * created Task, and hit or knock-up interrupts that find a nearby navmesh point and re-send MoveTo
 * to every stored order. Around a skill they handle searching for a strike point near the target,
 * playing each skill frame, and cleaning up when the skill ends or is cut off. The methods share
 * instance state (destination, _move_target, target_near_pos, ObjOrder_Base, _task_layin_ground,
 * _main_task, m_fight_result_dict) and report to other components through Notice calls rather than
 * return values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using BuildDefine;
using UnityEngine;


using AgentCallback_OnMoveEnd = System.Action<System.Collections.Generic.List<UnityEngine.Vector3>, bool>;
using AgentCallback_OnMoveError = System.Action;

using ObjSkillCanActCheck = System.Func<ObjBehaviour, bool, int>; //外部加入的检查函数, bool => 是否可以立刻打断, int => 错误码

public partial class ObjBehaviour : MonoBehaviour
{
    /// <summary>
    /// 按照曲线运动
    /// </summary>
    /// <param name="start_pos"></param>
    /// <param name="stop_pos"></param>
    /// <param name="shuiping"></param>
    /// <param name="cuizhi"></param>
    /// <param name="start_time"></param>
    /// <param name="e_time"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private System.Collections.IEnumerator _FightMove_ByCurve(Vector3 start_pos, Vector3 stop_pos, AnimationCurve shuiping, AnimationCurve cuizhi, long start_time, long e_time)
    {
        Log.write(Log.LV.INFO, this, "按照曲线运动", start_pos, stop_pos);
        // Snaps to start_pos first so the arc begins from a known point whatever the object's
        // previous position was.
        this.transform.position = start_pos;
        var diff_a = stop_pos - start_pos;

        // Duration in game milliseconds; progress is measured against game time, so each frame's
        // position depends on elapsed time, not on the number of frames.
        var total_time = e_time - start_time;
        while (true)
        {
            var diff_time = TimeUtils.GetGameTimeMs() - start_time;
            if (diff_time >= total_time)
            {
                break;
            }

            // Normalized progress from 0 up to (not including) 1, used both to sample the two
            // curves and as the Bezier and lerp parameter.
            var percent = diff_time * 1.0f / total_time;
            var b = shuiping.Evaluate(percent);
            var d = cuizhi.Evaluate(percent);

            var sx = start_pos.x;
            var sy = start_pos.z;
            // The horizontal curve value scales the whole start-to-stop offset, e.g. start
            // (0,0,0), stop (1000,0,0) and b = 0.5 give an offset of (500,0,0).
            var xy_diff = diff_a * b;
            
            // Builds a point that lies b of the way along the path, then replaces its height with
            // the terrain height there.
            var top_pos = new Vector3(sx, 0, sy) + xy_diff;
            top_pos = GameTerrain.GetTerrainPosition(this.IsFlying, top_pos.x, top_pos.z);
            // The peak sits 2000 above the ground under that point, and is raised to 2000 above
            // stop_pos when the destination is higher.
            top_pos.y += 2000;
            if (stop_pos.y > top_pos.y)
            {
                top_pos.y = stop_pos.y + 2000;
            }
            var y_diff = top_pos.y - start_pos.y;

            // The Bezier control point is straight above start_pos at the peak height, so the
            // object rises near the start and descends toward stop_pos.
            var obj_top_pos = start_pos + new Vector3(0, y_diff, 0);
            var cur_pos = GameMath.BezierCurve2(start_pos, obj_top_pos, stop_pos, percent);
            // Pulls the height toward stop_pos.y as progress grows, e.g. at percent 0.5 the height
            // is halfway between the Bezier height and stop_pos.y.
            cur_pos = Vector3.Lerp(cur_pos, new Vector3(cur_pos.x, stop_pos.y, cur_pos.z), percent);
            if (cur_pos.y > top_pos.y)
            {
                cur_pos.y = top_pos.y;
            }

            // Data.pos must be written before GetHighGroundY, which samples the ground at Data.pos
            // x and z.
            Data.pos = cur_pos;
            //设置高度
           float flag =  GetHighGroundY();
            
                // A result of -99999 leaves the transform untouched this frame; otherwise the
                // object is placed 0.3 above the ground, which overrides the arc height computed
                // above.
                if (flag != -99999)
                {
                    this.transform.position = new Vector3(cur_pos.x, flag+0.3f, cur_pos.z);
                    Data.pos.y = flag + 0.3f;
                }

                yield return 0;
            
        }
    }

    /// <summary>
    /// 实现突进
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private System.Collections.IEnumerator _FightMove_ChongCi(Vector3 dest_pos, ObjBehaviour target, long e_time, float stop_distance = 0f)
    {
        // Only records the dash target and waits; nothing in this method moves the object, so the
        // position must change elsewhere for the distance test to succeed.
        Log.write(Log.LV.INFO, this, "实现突进");
        //突进
        destination = dest_pos;
        _move_target = target;

        var start_time = TimeUtils.GetGameTimeMs();
        while (true)
        {
            var cur_time = TimeUtils.GetGameTimeMs();

            // Arrival is a distance of 1 or less from destination; the e_time check below bounds
            // the wait if that never happens.
            if (Vector3.Distance(
                    this.transform.position,
                    destination) <= 1f)
            {
                //到达目的地
                Log.write(Log.LV.INFO, this, "到达目的地");
                break;
            }

            if (cur_time >= e_time)
            {
                Log.write(Log.LV.WARN, this, "运动超时, 直接跳出. 起始时间:", start_time, "现在时间:", cur_time);
                break;
            }

            yield return 0;
            // While the game is paused the coroutine keeps yielding, but the game-time timeout is
            // still checked on the next pass.
            while (BaseApp.pause_play)
            {
                yield return 0;
            }

        }//end while
    }

    /// <summary>
    /// 落地处理
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LayInGround(int time, bool is_tangzhe_in_ground = true)
    {
        // The Task is created on first use and reused, so a new knock-down restarts on the same
        // task.
        if (_task_layin_ground == null)
        {
            _task_layin_ground = new Task(true);
        }
        _task_layin_ground.Start(_LayInGround(time, is_tangzhe_in_ground));
    }

    /// <summary>
    /// 停止落地协程
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ClearInGround()
    {
        // OnJiDaoStop is sent even when no knock-down is running, so listeners always get a stop
        // signal.
        Notice(ObjNotice.OnJiDaoStop);
        var is_stoped = _task_layin_ground == null ? true : !_task_layin_ground.IsRunning;
        if (is_stoped)
        {
            return;
        }
        _task_layin_ground.Stop();
    }

    /// <summary>
    /// 落地处理
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private System.Collections.IEnumerator _LayInGround(int time, bool is_tangzhe_in_ground)
    {
        Log.write(Log.LV.IMPORTANT, this, "落地处理");
        //处理平躺的问题
        if (is_tangzhe_in_ground)
        {
            // time is in milliseconds and is passed to listeners in seconds, e.g. 1500 becomes
            // 1.5.
            Notice(ObjNotice.OnJiDao, (float)time * 0.001f);
        }
        // Waits the same duration, then signals the end; the stop notice is skipped if
        // ClearInGround stops the task first.
        yield return new WaitForSeconds(time * 0.001f);

        Notice(ObjNotice.OnJiDaoStop);
    }

    /// <summary>
    /// 被外部技能打断
    /// </summary>
    /// <param name="e_time"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnHitInterrupt(long e_time)
    {
        // Movement is stopped before the interrupt replaces _main_task's current work.
        var is_moveing = IsMoving;
        if (is_moveing)
        {
            StopMoveNow();
        }

        Notice(ObjNotice.OnPlaySkillEnd);
        Interrupt(_main_task, _OnHitInterrupt(e_time));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private System.Collections.IEnumerator _OnHitInterrupt(long e_time)
    {
        //播完才能继续当前任务

        var stop_pos = AgentUtils.NavMesh_SamplePos(this.transform.position, 1);
        // Vector3.zero is treated as "no navmesh point found", in which case the coroutine ends
        // without issuing a move.
        if (stop_pos != Vector3.zero)
        {
            yield return new WaitForSeconds(0.5f);
            // After a 0.5 second pause, retries once per frame until a path to the sampled point
            // exists or e_time passes; if time runs out no move is sent.
            while (TimeUtils.GetGameTimeMs() < e_time)
            {
                if (AgentUtils.CalcPath(this.agent, stop_pos) == null)
                {
                    yield return 0;
                    continue;
                }
                BaseApp.UI.PlayWalkEffect(stop_pos);
                BaseApp.UI.PlayArriveEffect(stop_pos);
                // Re-sends MoveTo for every stored order, with e_time as the deadline, then stops
                // after the first successful path.
                foreach (var order in ObjOrder_Base)
                {
                    MessageManager.simple_cast(ObjEvent.MoveTo, order.Value.order_id, stop_pos, (long)e_time);
                }
                Notice(ObjNotice.StartMove);
                break;
            }
        }
    }

    /// <summary>
    /// jifei处理
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void JifeiInterrput()
    {
        if (IsMoving)
        {
            StopMoveNow();
        }

        // Movement is stopped on every call, but a second knock-up interrupt is not queued while
        // one is already flagged as running.
        if (_in_jifei_interrupt)
        {
            return;
        }
        Interrupt(_main_task, _JifeiInterrupt());
    }

    /// <summary>
    /// jifei处理
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private System.Collections.IEnumerator _JifeiInterrupt()
    {
        var stop_pos = AgentUtils.NavMesh_SamplePos(this.transform.position, 1);
        if (stop_pos != Vector3.zero)
        {
            yield return new WaitForSeconds(0.5f);
            // The loop depends on _in_jifei_interrupt being true; if it is false when the 0.5
            // second wait ends, no move is sent.
            while (_in_jifei_interrupt)
            {
                if (AgentUtils.CalcPath(this.agent, stop_pos) == null)
                {
                    yield return 0;
                    continue;
                }
                BaseApp.UI.PlayWalkEffect(stop_pos);
                BaseApp.UI.PlayArriveEffect(stop_pos);
                foreach (var order in ObjOrder_Base)
                {
                    // The move deadline is three seconds after the current server game time.
                    MessageManager.simple_cast(ObjEvent.MoveTo, order.Value.order_id, stop_pos, (long)GameServer.Instance.GameTimeMs + 3000L);
                }
                Notice(ObjNotice.StartMove);
                break;
            }
        }
    }

    /// <summary>
    /// 找出空余位置
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private System.Collections.IEnumerator _Fight_FindEmptyPos(ObjBehaviour target, float act_distance, CheckHandler check)
    {
        //以target为中心, 逐渐扩大统计
        float min_angle = float.MaxValue;
        float s_angle = 0;
        float e_angle = 0;
        // Samples the circle every 5 degrees from 0 through 360 inclusive, 73 points, each snapped
        // to the terrain and announced with PlayTargetPostion.
        for (float angle = 0; angle <= 360; angle += 5)
        {
            var pos = GameTerrain.CircleUtils.GetSectorPoint(target.Data.pos, act_distance, angle, 25f);
            pos = GameTerrain.GetTerrainPosition(this.IsFlying, pos.x, pos.z);
            Notice(ObjNotice.PlayTargetPostion, (object)pos);
            {
                // diff_angle is measured from s_angle, which only moves to the last accepted angle
                // when a point is too close. With s_angle at 0, the first point that passes gets
                // the smallest difference and later points cannot beat it, so in practice the
                // first qualifying angle wins.
                var diff_angle = angle - s_angle;
                if (diff_angle < min_angle)
                {
                    //如果测试点与自身过近, 则不去
                    if (Vector3.Distance(this.Data.pos, pos) <= 500f)
                    {
                        Debug.Log("位置离自身过近, 测试下一个点" + pos);
                        s_angle = e_angle;
                        continue;
                    }

                    // check takes no arguments, so it does not judge the candidate point itself; a
                    // null check accepts every point that is far enough away.
                    if (check == null || check())
                    {
                        min_angle = diff_angle;
                        target_near_pos = pos;
                        Debug.Log("找到打击点" + target_near_pos);
                        Notice(ObjNotice.PlayTargetPostion, (object)target_near_pos);

                    }
                }
                e_angle = angle;
            }
        }
        // The whole search runs in the first step of the coroutine; if no point qualifies,
        // target_near_pos keeps its previous value.
        yield break;
    }

    /// <summary>
    /// 技能播放结束
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnPlaySkillEnd(ObjFightResult result)
    {
        // Clears the current-skill state before the cleanup steps, so nothing they trigger sees
        // the skill as still playing.
        _current_fight_result = null;
        _is_playing_fight = false;
        Fight_StopAttackerPostion(result);

        if (result.target != null)
        {
            result.target.Notice(ObjNotice.OnWoundInSkyStop);
        }

        //停止目标浮空受击
        if (result.targets_infos != null)
        {
            for (var i = 0; i < result.targets_infos.Length; ++i)
            {
                var info = result.targets_infos[i];
                if(info.obj != null)
				{
                    info.obj.Notice(ObjNotice.OnWoundInSkyStop);
				}
            }
        }

        // Each health change recorded against the attacker is applied to this object through OnHit
        // as main-type damage.
        if (result.attacker_change_hp_info != null)
        {
            for (int i = 0; i < result.attacker_change_hp_info.Length; ++i)
            {
                var change_hp_info = result.attacker_change_hp_info[i];

                OnHit(
                    this,
                    change_hp_info.change_hp,
                    0,
                    WoundType.main,
                    null,
                    0
                    );
            }
        }

        // effect_list is iterated without a null check, so a result must always carry a list,
        // which may be empty.
        for (var i = 0; i < result.effect_list.Count; ++i)
        {
            result.effect_list[i].StopFollow();
        }

        SetCombatidle();

        // The fight result is removed from the tracking dictionary by its fight_number_id if
        // present.
        if (m_fight_result_dict.ContainsKey(result.fight_number_id) == true)
        {
            m_fight_result_dict.Remove(result.fight_number_id);

        }

        // Only for the main role and skills whose is_lock equals 1 does local AI re-check its lock
        // state.
        if (result.skillbase.is_lock == 1 && IsMainRole)
        {
            PluginMM.obj.LocalAI_CheckFallOff();
        }
    }

    /// <summary>
    /// 播放技能打断
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnPlaySkillInterrupt(ObjFightResult result)
    {
        Notice(ObjNotice.OnPlaySkillEnd);

        // Effects are stopped and the list cleared here, so a later OnPlaySkillEnd on the same
        // result has nothing left to stop following.
        for (var i = 0; i < result.effect_list.Count; ++i)
        {
            var item = result.effect_list[i];
            item.StopPlay();
        }
        result.effect_list.Clear();

        if (result.target != null)
        {
            LookAt(result.target.Data.pos, false);
        }

        // The attack sound is stopped only for the main role or objects with aoi_type 5, and only
        // when the skill has a positive sound id.
        if (result.skill_config != null
            && (IsMainRole || Data.aoi_type == 5)
            && result.skill_config.sound_id > 0)
		{
            StopAttackSound(result.skill_config.sound_id);
        }
    }

    /// <summary>
    /// 检查免疫信息
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CheckIsMianyi(ObjFightResult result)
    {
        // Targets with a null object are skipped; each immune target shows the immunity effect
        // with the value 300.
        if (result.targets_infos != null)
        {
            for (var i = 0; i < result.targets_infos.Length; ++i)
            {
                var target_info = result.targets_infos[i];
                if(target_info.obj == null)
					continue;
                if (target_info.is_mianyi)
                {
                    target_info.obj.ShowMianyiEffect(300);
                }
            }
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PlaySkillFrame(SkillConfig skill_config, ObjFightResult result, SkillFrameInfo frame_info, ObjBehaviour target, Vector3 target_pos)
    {
        //播放攻击特效
        if (!string.IsNullOrEmpty(frame_info.attackerEffect)
            && BaseApp.config.show_fight_partical)
        {
            // Attacker particles need a non-empty effect name and the global show_fight_partical
            // setting.
            AddAttackParticle(
                frame_info.attackerEffect,
                target,
                target_pos, frame_info.isDirect,
                frame_info.attackerEffectSpeed,
                frame_info.attackerEffectDestroyDistance,
                frame_info.attackerPostion,
                frame_info.attacker_bone_name,
                frame_info.isAttachToRole,
                result
                );
        }

        // Only frames whose attackerEffectSpeed is 0 and that set showHitAnim resolve the hit
        // here, counting it in current_hit.
        if (frame_info.attackerEffectSpeed == 0 && frame_info.showHitAnim)
        {
            CheckHarmInfo(result);
            // has_effect_jitui makes Fight_StartEffecterPostion run once per fight result, however
            // many hit frames it has.
            if (!result.has_effect_jitui)
            {
                Fight_StartEffecterPostion(result);
                result.has_effect_jitui = true;
            }
            result.current_hit++;

            //播放被击特效
            PlayHitEffect(skill_config, result, frame_info, target);
        }

        {
            // revert_time is in seconds; the resume time is stored in milliseconds, e.g. 0.25
            // gives now plus 250.
            if (frame_info.revert_time > 0)
            {
                var param = new obj.SlowAnimParam();
                param.slow_speed = frame_info.slow_speed;
                param.revert_time = frame_info.revert_time;
                Notice(ObjNotice.SlowAttackAnim, (object)param);
                result.revert_attack_speed_time = TimeUtils.GetGameTimeMs() + (int)(
                    param.revert_time * 1000);
            }
        }

        {
            //摄像机震动
            if (frame_info.attackerEffectSpeed == 0 && IsMainRole && frame_info.cameraShock)
            {
                // Camera shake is limited to the main role and to frames whose attackerEffectSpeed
                // is 0.
                PluginMM.camera.PlayShock();
            }
        }

    }

    /// <summary>
    /// 恢复动画速度
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ResumeAttackAnimSpeed()
    {
        // Sends the same notice as a frame slowdown, with speed 1 and a 0.1 second revert time, to
        // return the attack animation to normal speed.
        var param = new obj.SlowAnimParam();
        param.slow_speed = 1f;
        param.revert_time = 0.1f;
        Notice(ObjNotice.SlowAttackAnim, (object)param);
    }

    // 突进的目的地和目标, 找到的打击点
    private Vector3 destination;
    private ObjBehaviour _move_target;
    private Vector3 target_near_pos;

    // 收到的移动指令, 按指令id
    private Dictionary<int, ObjOrder> ObjOrder_Base = new Dictionary<int, ObjOrder>();

    // 寻路用的对象 (自己)
    private ObjBehaviour agent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return this; }
    }

    // 场景里的对象都站在地面上
    public bool IsFlying
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return false; }
    }

    // 脚下地面的高度
    [MethodImpl(MethodImplOptions.NoInlining)]
    private float GetHighGroundY()
    {
        // Samples at Data.pos rather than transform.position, so callers must update Data.pos
        // first.
        return PluginMM.scene.GetHeight(Data.pos.x, Data.pos.z);
    }
}
