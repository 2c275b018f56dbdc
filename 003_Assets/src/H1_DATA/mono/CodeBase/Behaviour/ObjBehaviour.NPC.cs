/*
 * Coroutines for NPCs and monsters, run through Task.Call: a patrol over a list of coordinates, a
 * monster attack loop that moves, uses an AI or a skill and then returns to its start, and an
 * endless talk loop that faces a target. The monster and talk coroutines register leave callbacks
 * that reset shared state (_monster_attack_state, _is_talk) when their task ends. _MonsterPatrol
 * stores the start position in _monster_attack_start_pos before _MonsterGoBack reads it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour
{
    /// <summary>
    /// path holds flat x,y pairs that are visited in order, with a random wait before each; with
    /// six values the pairs (0,1), (2,3), (4,5) are walked and then i wraps back to 0.
    /// </summary>
    private IEnumerator _NpcPatrol_Random(List<float> path) {
        Trace("_NpcPatrol_Random");
        int pathLength = path.Count;
        int i = 0;
        while (true) 
        {
            yield return UnityEngine.Random.Range(500, 1000);

            var x = path[i];
            var y = path[i+1];
            i += 2;
            if (i >= pathLength)
                i = 0;

            yield return Task.Call(_NpcPatrol_Pos(x, y));
        }
    }

    private IEnumerator _MonsterPatrol(ObjBehaviour target, bool attack_once)
    {
        Vector3 start_pos = _data.pos;
        Trace("_MonsterPatrol:{0},{1},{2}", start_pos, _guard_goback_range, target);
        MonsterAppearData monster_appear = _data.appear as MonsterAppearData;

        //记录
        bool guard_goback = (_guard_goback_range > 0);
        // Saved in a field so that _MonsterGoBack can return here later.
        _monster_attack_start_pos = start_pos;

        //进入战斗状态
        _monster_attack_state = MonsterAttackState.Attack;

        // Waits one frame at a time until the appear data is a MonsterAppearData, because its base
        // speed and skill are needed below.
        while (monster_appear == null)
        {
            yield return null;
            monster_appear = _data.appear as MonsterAppearData;
        }

        Data.speed = monster_appear.monster_base.speed / 1000f;
        // Whenever this task ends, the monster is marked as going back.
        Task.SetLeave(()=>{
            _monster_attack_state = MonsterAttackState.GoBack;
        });

        yield return UnityEngine.Random.Range(1, 500);

        while (!target.IsDead)
        {
            AttackTarget = target;
            AIEntity ai = null;

            // The radius is the sum of both body sizes, and a monster that is within it moves to a
            // random position around the target before it acts.
            float radius = _attack_target.body_size + this.body_size;
            if (IsNearBy(_attack_target, radius) && _data.speed > 0 && CanMove())
            {
                Vector3 target_pos = _attack_target.Data.pos;
                Vector2 pos = PluginMM.scene.GetRandomPos(target_pos.x, target_pos.z, radius + 2, radius);
                yield return Task.Call(_MoveToPos(pos.x, pos.y, 0f, null));
            }

            // AI is not used while transformed or in XuanFengzhan.
            if (!BufferAttrib.InBianshen && !InXuanFengzhan())
                ai = GetReadyAI();

            if (ai != null)
            {
                yield return Task.Call(this._UseAI(ai));
            }
            else if (!InXuanFengzhan())
            {
                int buffer_skillId = monster_appear.monster_base.skill_id;
                // While transformed, the buffer skill replaces the base skill, and the coroutine
                // ends if the body part no longer maps to the transformed resource.
                if (BufferAttrib.InBianshen)
                {
                    buffer_skillId = this.BufferAttrib.BufferSkillID;

                    //被变身
                    bool beAlter = ObjUtils.GetOriResId(_appear.GetPartResId(ObjDefine.PART_BODY)) == this.BufferAttrib.BianshenResID;
                    if (!beAlter)
                        yield break;
                }

                if (buffer_skillId > 0)
                {
                    entity.SkillBase skillBase = DB.SkillBaseMap[buffer_skillId];

                    if (skillBase != null && target.IsCanBeAttack() && CanUseSkill(skillBase))
                    {
                        // Going back during the fight is allowed only when a guard range is set
                        // and the monster can move.
                        yield return Task.Call(this._StartFight(skillBase, target, guard_goback && _data.speed > 0 && CanMove(), target.Data.pos, _MonsterAttack_Update));
                        if (attack_once)
                            yield break;
                    }
                }
            }
            else
            {
                // Keeps chasing AttackTarget while XuanFengzhan lasts, and the move predicate
                // stops once the target is null or dead.
                while (InXuanFengzhan())
                {
                    yield return Task.Call(this._MoveToTarget(AttackTarget, 2, () => {
                        ObjBehaviour attack_target = AttackTarget;

                        if(attack_target == null || attack_target.IsDead) 
                        {
                            return false;
                        }

                        return true;
                    }));

                    if (AttackTarget == null || AttackTarget.IsDead)
                        yield break;
                }
            }

            if (BaseApp.config.stop_monster_ai)
                yield break;

            // Leaving the loop here, or through the target's death, leads on to _MonsterGoBack.
            if (_guard_goback_range > 0)
            {
                if (!IsNearBy(start_pos, _guard_goback_range))
                    break;
                if (target != null && !target.IsNearBy(start_pos, _guard_goback_range))
                    break;
            }

            yield return UnityEngine.Random.Range(1, 500);
        }

        //回退
        yield return Task.Call(_MonsterGoBack());
    }

    private IEnumerator _MonsterGoBack()
    {
        //移动
        Trace("_MonsterGoBack");
        _monster_attack_state = MonsterAttackState.GoBack;
        SetLeave(()=>{
            _monster_attack_state = MonsterAttackState.GoBack;
        });

        Vector3 pos = _monster_attack_start_pos;
		yield return Task.Call(_MoveToPos(pos.x, pos.z, null, 0, null));
    }

    private IEnumerator _NpcTalk(ObjBehaviour target)
    {
        _is_talk = true;
        Task.SetLeave(()=>{
            _is_talk = false;
        });

        float degree = GetDegree();
        while (true)
        {
            // The loop never ends by itself, so _is_talk stays true until the task is left.
            LookAt(target.Data.pos, true);
            yield return 100;
        }
    }
}
