/*
 * Coroutines drive automatic behaviour for units in a MOBA-style mode. The AI loop and the
 * tower-attack loop each start every pass with a supply check and, if needed, hand off to the
 * healing routine before picking a fresh action. Each step runs as a child coroutine through
 * Task.Call, so the loop resumes only after that step finishes. Monsters follow a separate patrol
 * that steps through _moba_forward_path, keeping their progress in _moba_patrol_index.
 */
using System;using System.Collections;using System.Collections.Generic;using UnityEngine;using System.Runtime.CompilerServices;using System.Runtime.InteropServices;using System.Reflection;using System.Text;using System.Threading;using entity;

public partial class ObjBehaviour : MonoBehaviour
{
    IEnumerator _Moba_DoAndroidAI(ObjBehaviour target)
    {
        if (target == null)
            yield break;

        // Every pass re-evaluates from scratch and ends as soon as either side dies.
        while (!target.IsDead && !IsDead)
        {
            // 如果有必要的话，回去加血加蓝
            Vector2 supply_pos = Vector2.zero;
            // Healing has priority; continue re-runs the supply check before any fighting resumes.
            if (MobaNeedSupply(out supply_pos))
            {
                yield return Task.Call(_Moba_Supply_Hp(supply_pos));
                yield return 0;
                continue;
            }

            float distance = VectorUtils.Distance2D(Data.pos, target.Data.pos);
            // A target more than 10 units away is approached by heading toward the tower.
            if (distance > 10)
            {
                yield return Task.Call(_Moba_MoveToTower(target));
            }
            else if (target.AttackTarget != null)
            {
                // If the target is attacking this unit and health is below the retreat threshold,
                // back off instead of trading hits.
                if (target.AttackTarget == this && Data.GetUIHpInfo() < GetMobaFangshouHpPercent())
                {
                    // Flattening y keeps the retreat direction horizontal, pointing from the enemy
                    // tower toward our own.
                    Vector3 v = _self_tower.Data.pos - _target_tower.Data.pos;
                    v.y = 0;
                    v.Normalize();
                    // For example, a target at x=50 with our tower toward smaller x gives a
                    // retreat point at x=40.
                    Vector3 targetPos = target.Data.pos + v * 10;

                    yield return Task.Call(_MoveToPos(targetPos.x, targetPos.z, 0, null));
                }
                else
                {
                    yield return Task.Call(_AutoAttackTarget(target));
                }
            }
            else if (Data.GetUIHpInfo() < GetMobaFangshouHpPercent())
            {
                ObjBehaviour nearsetMonster = PluginMM.obj.FindNearsetMonster(this, ObjCampType.Friend);
                // With no friendly monster to shelter behind, the whole AI coroutine ends, not
                // just this pass.
                if (nearsetMonster == null)
                    yield break;
                yield return Task.Call(_MoveToTarget(nearsetMonster, 1, null));
            }
            else
            {
                yield return Task.Call(_AutoAttackTarget(target));
            }

            yield return 30;
        }
    }


    IEnumerator _Moba_DoAutoAttackTower(ObjBehaviour tower)
    {
        // Stops once within 10 units of the tower or when the tower dies.
        while (!IsNearBy(tower, 10) && !tower.IsDead)
        {
            Vector2 supply_pos;
            if (MobaNeedSupply(out supply_pos))
            {
                yield return Task.Call(_Moba_Supply_Hp(supply_pos));
                yield return 0;
                continue;
            }

            ObjBehaviour enemy = _Moba_GetEnemy();
            // 尝试获取攻击目标
            if (enemy != null)
            {
                // AttackTarget is set before attacking so other units reading it can react.
                AttackTarget = enemy;
                yield return Task.Call(_AutoAttackTarget(enemy));
                yield return 200;
            }
            else
            {
                yield return Task.Call(_MoveToTarget(tower, 10, _Moba_MoveUpdate));
            }

            yield return 30;
        }
    }

    IEnumerator _Moba_Supply_Hp(Vector2 supply_pos)
    {
        // Moving is retried until within 1 unit, since a single move may stop short.
        while (VectorUtils.Distance2D(Data.Pos2, supply_pos) > 1)
        {
            yield return Task.Call(_MoveToPos(supply_pos.x, supply_pos.y, null, 0, null));
        }

        while (!Data.IsFullHp())
        {
            ObjBehaviour enemy = _Moba_GetEnemy();
            // Waiting for full health ends early only when an enemy appears and health no longer
            // needs supply.
            if (enemy != null && !MobaNeedSupply(out supply_pos))
                yield break;
            yield return 300;
        }
    }

    IEnumerator _MonsterPatrol_Moba(MonsterBase mbase)
    {
        // Waits until a path is assigned.
        while (_moba_forward_path == null)
            yield return 0;

        // A usable path needs a start and at least one more waypoint.
        if (_moba_forward_path.Count < 2)
        {
            Log.LogError("error path " + _moba_forward_path.Count);
            yield break;
        }

        // Index 0 means a fresh start, so the monster is placed on the first point and heads for
        // the second.
        if (_moba_patrol_index == 0)
        {
            SetPosAll(_moba_forward_path[0].x, _moba_forward_path[0].y);
            _moba_patrol_index = 1;
        }

        _guard_attack_range = 8;
        _guard_goback_range = 99999;


        while (true)
        {
            yield return 500;

            if (_moba_patrol_index >= _moba_forward_path.Count)
                yield break;

            Vector2 pos = _moba_forward_path[_moba_patrol_index];
            // Within 1 unit of the current waypoint counts as reached, so the next one becomes the
            // goal; the end of the path ends the patrol.
            if (IsNearBy(VectorUtils.VECTOR3(pos), 1))
            {
                _moba_patrol_index = _moba_patrol_index + 1;
                if (_moba_patrol_index >= _moba_forward_path.Count)
                    yield break;
                pos = _moba_forward_path[_moba_patrol_index];
            }

            yield return Task.Call(_MonsterPatrol_Pos(pos.x, pos.y));
        }
    }
}
