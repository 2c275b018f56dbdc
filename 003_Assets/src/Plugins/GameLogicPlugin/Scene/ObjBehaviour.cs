/*
 * Coroutines that turn a chosen skill into an attack, a looping normal-attack combo, playback of a
 * fight result, or a short knockback slide. _CastSkill picks a target and destination from the
 * skill's move and area types and passes them to _Attack. _UseSkill sends each cast through
 * _StartFight, waits out cooldowns and chains skills with GetNextNormalSkillId. It shares
 * _last_play_skill, _last_use_normal_skill_time, _try_normal_attack_time and
 * _need_reset_normal_skill with code elsewhere in the class. It first registers _OnRealDead
 * through SetLeave, which calls ResetNormalSkill.
 */
using System;
using System.Collections.Generic;
using entity;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour
{
    /// <summary>
    /// 按技能范围类型施法
    /// </summary>
    /// <param name="sbase"></param>
    /// <param name="target_pos"></param>
    /// <returns></returns>
    protected IEnumerator<object> _CastSkill(SkillBase sbase, Vector3? target_pos)
    {
        //旋风斩直接结算
        if (sbase.move_type == 5)
        {
            int level = Data.GetSkillData().GetLevel(sbase.id);
            // With no target position the fight is computed at Data.pos, so the skill is settled
            // at once around the caster.
            ObjFightResult result = PluginMM.fight.DoFight(this, null, target_pos ?? Data.pos, sbase, level);
            m_xuanfengzhan_fight_id = result.fight_number_id;
            // End time is the current game time plus duration, e.g. 10000 ms now with a 3000 ms
            // duration gives 13000.
            StartXuanfengZhan(TimeUtils.GetGameTimeMs() + sbase.duration, sbase.id);
            _OnUseSkill(sbase);
            yield break;
        }

        // Without an explicit position, FightControl supplies the target and area center; if it
        // cannot, the cast is logged and dropped.
        if (!target_pos.HasValue)
        {
            ObjBehaviour aiming = null;
            Vector3 area_center = Vector3.zero;
            if (!FightControl.GetSkillAttackInfo(this, sbase.id, out aiming, out area_center))
            {
                Log.LogInfo("自动攻击，技能ID:" + sbase.id, new object[0]);
                yield break;
            }
            yield return Task.Call(_Attack(sbase, aiming, area_center));
            yield break;
        }

        // attack_target stays null unless area type 0 with effect_sort_id 0 requires the current
        // AttackTarget.
        Vector3 dest = target_pos.Value;
        ObjBehaviour attack_target = null;
        switch (sbase.area_type)
        {
            case 0:
                if (sbase.effect_sort_id == 0)
                {
                    // Range includes the target's body size, e.g. distance 2 plus body_size 0.5
                    // allows 2.5.
                    if (AttackTarget == null || !IsNearBy(AttackTarget, sbase.distance + AttackTarget.body_size))
                    {
                        Log.LogError("这次播放技能需要是循环普通技能，而且目标死亡不再循环", new object[0]);
                        yield break;
                    }
                    attack_target = AttackTarget;
                }
                break;
            case 1:
                dest = Data.pos;
                break;
            case 3:
            case 4:
            case 5:
                // The horizontal direction is normalized and projected sbase.distance from the
                // caster, so the skill moves its full distance whatever point was clicked.
                if (sbase.move_type == 1)
                {
                    //沿水平方向移动技能距离
                    Vector3 forwardV3 = dest - _data.pos;
                    forwardV3.y = 0f;
                    forwardV3.Normalize();
                    dest = PluginMM.scene.GetForwardDistancePostion(_data.pos, forwardV3, sbase.distance);
                }
                break;
        }

        yield return Task.Call(_Attack(sbase, attack_target, dest));
    }

    /// <summary>
    /// 施法表现
    /// </summary>
    /// <param name="result"></param>
    /// <returns></returns>
    protected IEnumerator<object> _PlayResult(ObjFightResult result)
    {
        // sort_id 5 shows nothing; any non-zero sort_id calls SetBlock before playback, while sort
        // 0 does not.
        if (result.skillbase.sort_id == 5)
            yield break;

        if (result.skillbase.sort_id != 0)
        {
            SetBlock();
        }

        yield return Task.Call(_PlayFight(result));
    }

    /// <summary>
    /// 自动技能，loop 为循环普通攻击
    /// </summary>
    /// <param name="skill"></param>
    /// <param name="loop"></param>
    /// <returns></returns>
    protected IEnumerator<object> _UseSkill(SkillBase skill, bool loop)
    {
        SetLeave(new Action(_OnRealDead));

        _use_loop_normal_skill = loop;

        Vector3 area_center = Vector3.zero;
        ObjBehaviour aiming = null;
        bool first_cast = true;

        while (true)
        {
            // Attack info is queried again on every pass, so a lost target ends the loop.
            if (!FightControl.GetSkillAttackInfo(this, skill.id, out aiming, out area_center))
                yield break;

            // Area types other than 0 also need a living AttackTarget in range.
            if (skill.area_type != 0)
            {
                if (AttackTarget == null || AttackTarget.IsDead)
                    yield break;

                if (!IsNearBy(AttackTarget, skill.distance + AttackTarget.body_size))
                    yield break;
            }

            if (_need_reset_normal_skill)
                yield break;

            //普通攻击连招衔接
            if (first_cast && _last_play_skill != null && _last_play_skill.sort_id == 0
                && TimeUtils.GetGameTimeMs() - _last_use_normal_skill_time < 1500L)
            {
                // Only on the first pass, and only if the last played normal attack (sort_id 0)
                // was under 1500 ms ago, the chain resumes at its successor, e.g. last at 8000 and
                // now 9200 gives 1200.
                int? combo_skill_id = GetNextNormalSkillId(_last_play_skill.id);
                if (combo_skill_id.HasValue)
                {
                    skill = DB.SkillBaseMap[combo_skill_id.Value];
                }
            }

            // Set before the fight starts, so the checks below measure from this cast.
            _last_use_normal_skill_time = TimeUtils.GetGameTimeMs();

            //进入技能队列
            yield return Task.Call(_StartFight(skill, aiming, true, area_center, null));

            // If _StartFight left a different skill as last played, another action took over and
            // the loop ends.
            if ((object)_last_play_skill != (object)skill)
                yield break;

            if (!loop)
            {
                // Without loop, it continues only if a new attack request came at least 100 ms
                // after this cast and within the last 3000 ms, e.g. cast 5000, request 5050 stops.
                if (_try_normal_attack_time - _last_use_normal_skill_time < 100L)
                    yield break;

                if (TimeUtils.GetGameTimeMs() - _try_normal_attack_time > 3000L)
                    yield break;
            }

            //等待冷却完成
            while (TimeUtils.GetGameTimeMs() - _last_play_skill_time < _last_play_skill.self_cool_msec)
            {
                // Waits frame by frame until self_cool_msec has passed since the last play.
                yield return null;
            }

            // The combo ends when the last skill has no successor.
            int? next_skill_id = GetNextNormalSkillId(_last_play_skill.id);
            if (!next_skill_id.HasValue)
                yield break;

            skill = DB.SkillBaseMap[next_skill_id.Value];
            first_cast = false;
        }
    }

    /// <summary>
    /// 受击位移到指定位置
    /// </summary>
    /// <param name="e_pos"></param>
    /// <returns></returns>
    protected IEnumerator<object> _WoundMoveTo(Vector3 e_pos)
    {
        if (_appear != null)
        {
            // Waits until the wound animation is loaded before moving.
            while (!_appear.IsAnimLoaded("wound"))
            {
                yield return null;
            }
        }

        if (Data == null || Data.appear == null)
        {
            // Without appearance data the object jumps straight to the position.
            SetPosAll(e_pos.x, e_pos.z);
            yield break;
        }

        string anim_name = obj.ObjAnimUtils.GetWoundAnimFileName(Data.appear.res_id, BuildDefine.WoundType.Normal);
        Notice(ObjNotice.OnWound, anim_name);

        Vector3 cur_pos = Data.pos;
        Vector3 move_dir = e_pos - cur_pos;
        move_dir.y = 0f;
        move_dir.Normalize();

        //0.15秒内移动完成
        float speed = VectorUtils.Distance2D(cur_pos, e_pos) / 0.15f;
        // Speed covers the distance in 150 ms, e.g. 3 units gives 20 units per second.
        long end_time = TimeUtils.GetGameTimeMs() + 150L;

        while (TimeUtils.GetGameTimeMs() < end_time)
        {
            cur_pos += move_dir * speed * Time.deltaTime;
            SetPosAll(cur_pos.x, cur_pos.z);
            yield return null;
        }

        // Frame steps rarely land exactly on e_pos, so the final position is set directly.
        SetPosAll(e_pos.x, e_pos.z);
    }

    // 自动技能循环离开时: 结束普通攻击循环
    void _OnRealDead()
    {
        ResetNormalSkill();
    }
}
