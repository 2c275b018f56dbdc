/*
 * Extends the scene object with skill-cooldown helpers for sort_id 2 skills, scripted moves run as
 * queued Move commands, and the positional side of combat hits. The scripted moves are coroutines
 * that SetNextCommand queues and that hand off to _MoveToPos or _AutoAttackTarget through
 * Task.Call. The combat methods read an ObjFightResult and start curve-driven movement on two
 * lazily created tasks. _task_attacker_curve moves this object as the attacker. _task_effect_curve
 * moves it when it is pushed as a target.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;

// 游戏场景中的对象，包括人、怪、宠物和NPC等实体
public partial class ObjBehaviour : MonoBehaviour
{
    #region 技能邀宠
    /// <summary>
    /// Returns true as soon as any skill with sort_id 2 passes CanUseSkill, and false when none
    /// does or none exists.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    bool AdvanceSkillCanbeUse()
    {
        bool use_advance_skill = false;   //是否使用邀宠技能
        foreach (var i in _skills)
        {
            if (i.skill_base.sort_id == 2)
            {
                use_advance_skill = CanUseSkill(i.skill_base);
                if (use_advance_skill) // 假如有一个邀宠技能可以释放，则使用
                {
                    use_advance_skill = true;
                    break;
                }
            }
        }
        return use_advance_skill;
    }
    //清除技能CD(邀宠技能)
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CoolAdvanceSkill()
    {
        // The main role takes its skill ids from its data and looks each one up in
        // DB.SkillBaseMap. Other objects use _skills, which is filled by _AutoInitSkills on first
        // need and left alone if it stays null.
        if (IsMainRole)
        {
            foreach (KeyValuePair<int, int> p in _data.GetSkillData().skills)
            {
                CoolAdvanceSkill(DB.SkillBaseMap[p.Key]);
            }
            return;
        }
        if (_skills == null)
        {
            _AutoInitSkills();
        }
        if (_skills == null)
            return;
        foreach (CharacterSkill s in _skills)
        {
            CoolAdvanceSkill(s.skill_base);
        }
    }
    /// <summary>
    /// Only locked skills (is_lock 1) whose prof is 1 or 3 get a temporary cooldown of 10000. Every
    /// other skill returns without change.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void CoolAdvanceSkill(entity.SkillBase skill)
    {
        int temp_cool = 0;
        if (skill.is_lock == 1)
        {
            if (skill.prof == 1 || skill.prof == 3)
            {
                temp_cool = 10000;
            }
        }
        if (temp_cool <= 0)
            return;
        // _OnUseSkill is run with the swapped value, then the value is put back. Skipping the
        // restore would leave the skill's own cooldown at 10000 from then on.
        int source_cool = skill.self_cool_msec;
        skill.self_cool_msec = temp_cool;
        _OnUseSkill(skill);
        skill.self_cool_msec = source_cool;
    }
    #endregion

    //尝试移动到女神支线NPC处
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TryMoveToNvShen()
    {
        if (IsAlive)
        {
            // The coroutine is queued only while the object is alive.
            SetNextCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(431324), CmdType.Move, _TryMoveToNvShen());
        }
    }
    //尝试攻击当前目标靶子
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TryAttackLinweiTarget(int aoi_id)
    {
        SetNextCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(431358), ObjBehaviour.CmdType.Move, _TryAttackLinweiTarget(aoi_id));
    }

    // 测试随机行为，方便测试各种异形状态下的姿态显示是否正确
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TestRandomAction()
    {
        SetNextCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(431404), CmdType.Move, _TestRandomAction());
    }

    //走到劫镖任务的女神(守)区域中心
    [MethodImpl(MethodImplOptions.NoInlining)]
    System.Collections.IEnumerator _TryMoveToNvShen()
    {
        // Ends quietly when there is no escort task or the outdoor plugin finds no centre for its
        // shou_pos_id area.
        PackJb.JBTask task = PluginMM.jiebiao.model.TaskInfo;
        if (task == null)
            yield break;

        Vector2 pos;
        if (!PluginMM.outdoor.GetAreaCenter(task.shou_pos_id, out pos))
            yield break;

        yield return Task.Call(_MoveToPos(pos.x, pos.y, 1f, null));
    }

    //攻击指定的靶子
    [MethodImpl(MethodImplOptions.NoInlining)]
    System.Collections.IEnumerator _TryAttackLinweiTarget(int aoi_id)
    {
        // Looked up by its aoi_id. An absent or dead target ends the command before any attack
        // starts.
        ObjBehaviour target = PluginMM.obj.GetObject(aoi_id, false);
        if (target == null || target.IsDead)
            yield break;

        yield return Task.Call(_AutoAttackTarget(target));
    }

    //随机走动和停留
    [MethodImpl(MethodImplOptions.NoInlining)]
    System.Collections.IEnumerator _TestRandomAction()
    {
        // Repeats until the object dies, each time picking a point near its current x/z position
        // and walking there.
        while (IsAlive)
        {
            Vector2 pos = PluginMM.scene.GetRandomPos(Data.pos.x, Data.pos.z, 5f, 2f);
            yield return Task.Call(_MoveToPos(pos.x, pos.y, 1f, null));
            // Random.Range with int arguments excludes the upper bound, so the value yielded here
            // is 1000, 2000 or 3000.
            yield return UnityEngine.Random.Range(1, 4) * 1000;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ClearFukongTask() {
       
    }
    #region 战斗的表现处理

    /// <summary>
    /// Moves the attacker during a skill, chosen by skill.move_type. Types 0, 1, 3 and 4 start
    /// movement, and any other type leaves the attacker in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Fight_StartAttackerPostion(ObjFightResult result)
    {
        entity.SkillBase skill = result.skillbase;
        bool flag;
        // The only case that stops here is when Data.speed and skill.sort_id are both 0.
        if (Data.speed != 0)
        {
            flag = true;
        }
        else
        {
            flag = skill.sort_id != 0;
        }
        if (!flag)
        {
            return;
        }
        if (!BaseApp.config.fight_jitui)
        {
            return;
        }
        switch (skill.move_type)
        {
            case 0:
                if (!_use_client_jitui)
                {
                    return;
                }
                // A locked skill always follows its self curve. An unlocked one moves only while
                // AttackTarget is set and attacker_fly_distance is non-zero.
                if (skill.is_lock == 1)
                {
                    if (_task_attacker_curve == null)
                    {
                        _task_attacker_curve = AddTask(true);
                    }
                    // The curve is timed from the current game time and ends at result.e_time.
                    _task_attacker_curve.Start(_FightMove_ByCurve(result.attacker_begin_pos, result.attacker_end_pos, result.skill_config.skill_phrase.selfShuipingCurve, null, TimeUtils.GetGameTimeMs(), result.e_time));
                }
                else if (AttackTarget != null && result.attacker_fly_distance != 0f)
                {
                    if (_task_attacker_curve == null)
                    {
                        _task_attacker_curve = AddTask(true);
                    }
                    _task_attacker_curve.Start(_FightMove_ByCurve(result.attacker_begin_pos, result.attacker_end_pos, result.skill_config.skill_phrase.selfShuipingCurve, null, TimeUtils.GetGameTimeMs(), result.e_time));
                }
                break;
            case 1:
            case 3:
            case 4:
                {
                    float curve_speed = 0f;
                    ObjBehaviour target = null;
                    // Dash types: type 1 runs with a curve_speed of 0, types 3 and 4 with 2, and
                    // only type 4 passes result.target to the dash.
                    if (skill.move_type == 3 || skill.move_type == 4)
                    {
                        curve_speed = 2f;
                    }
                    if (skill.move_type == 4)
                    {
                        target = result.target;
                    }
                    if (_task_attacker_curve == null)
                    {
                        _task_attacker_curve = AddTask(true);
                    }
                    _task_attacker_curve.Start(_FightMove_ChongCi(result.attacker_end_pos, target, result.e_time, curve_speed));
                }
                break;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Fight_StopAttackerPostion(ObjFightResult result)
    {
        // Stops the attacker's curve task only if it exists and is running. A null or idle task is
        // a no-op.
        bool no_jitui = _task_attacker_curve == null || !_task_attacker_curve.IsRunning;
        if (no_jitui)
        {
            return;
        }
        _task_attacker_curve.Stop();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Fight_StartPushEffect(ObjFightResult result)
    {
        if (!BaseApp.config.fight_jitui)
        {
            return;
        }
        entity.SkillBase skill = result.skillbase;
        bool flag;
        if (Data.speed != 0)
        {
            flag = true;
        }
        else
        {
            flag = skill.sort_id != 0;
        }
        if (!flag)
        {
            return;
        }
    }
    /// <summary>
    /// Applies the hit to each target after the same speed, sort_id, fight_jitui, move_type 0 and
    /// _use_client_jitui gates as the attacker side.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Fight_StartEffecterPostion(ObjFightResult result)
    {
        if (!BaseApp.config.fight_jitui)
        {
            return;
        }
        entity.SkillBase skill = result.skillbase;
        bool flag;
        if (Data.speed != 0)
        {
            flag = true;
        }
        else
        {
            flag = skill.sort_id != 0;
        }
        if (!flag)
        {
            return;
        }
        if (skill.move_type != 0)
        {
            return;
        }
        if (!_use_client_jitui)
        {
            return;
        }
        if (result.targets_infos == null)
        {
            return;
        }
        for (int i = 0; i < result.targets_infos.Length; i++)
        {
            ObjFightTargetInfo t = result.targets_infos[i];
            ObjBehaviour effcet_obj = t.obj;
            // Skips null entries, the attacker itself, and targets that reject knock-back for this
            // skill.
            if (effcet_obj == null || !effcet_obj.CanJiTui(skill) || effcet_obj == this)
            {
                continue;
            }
            // Every remaining target is interrupted up to e_time. The push below also requires
            // this attacker's own aoi_type to be a player or robot.
            effcet_obj.OnHitInterrupt(result.e_time);
            if (!ObjUtils.IsPlayerOrRobot(Data.aoi_type))
            {
                continue;
            }
            // The end point keeps the target's starting height and takes usNewX and usNewY as the
            // new x and z. Timing uses result.start_time instead of the current time.
            effcet_obj.OnHit_FightMove_ByCurve(t.begin_pos, new Vector3(t.usNewX, t.begin_pos.y, t.usNewY), result.skill_config.skill_phrase.enemyShuipingCurve, result.skill_config.skill_phrase.enemyCuizhiCurve, result.start_time, result.e_time);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Fight_StopEffecterPostion()
    {
        bool no_jitui = _task_effect_curve == null || !_task_effect_curve.IsRunning;
        if (no_jitui)
        {
            return;
        }
        _task_effect_curve.Stop();
    }

    /// <summary>
    /// Runs on the hit object's own _task_effect_curve, kept apart from _task_attacker_curve so an
    /// object can be pushed without cancelling its own attack movement.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnHit_FightMove_ByCurve(Vector3 start_pos, Vector3 stop_pos, AnimationCurve shuiping, AnimationCurve cuizhi, long start_time, long e_time)
    {
        // A horizontal curve needs at least two keys to describe a motion. With a null or
        // single-key curve the target stays where it is.
        if (shuiping != null && shuiping.length > 1)
        {
            if (_task_effect_curve == null)
            {
                _task_effect_curve = AddTask(true);
            }
            _task_effect_curve.Start(_FightMove_ByCurve(start_pos, stop_pos, shuiping, cuizhi, start_time, e_time));
        }
    }
    #endregion
}
