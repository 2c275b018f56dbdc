/*
 * Runs an object's automatic combat as coroutines called through Task.Call. _AutoAttackOrFollow
 * checks the current attack target, replaces it if needed, and then attacks it or follows _master
 * when one exists. _AutoAttackTarget sets AttackTarget and checks that the object can act and that
 * the target is an enemy. It then either keeps chasing while InXuanFengzhan holds, fights with a
 * chosen skill, or moves into range, and it falls back to _AutoOnNoSkillCanUse when no attack
 * starts. Two more coroutines move the object toward the target, one of them keeping it within 8
 * units of _local_follow_unmoveable_beast.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//主动搜索敌人方法
public partial class ObjBehaviour : MonoBehaviour
{
    IEnumerator _AutoAttackOrFollow()
    {
        Trace("gwwLTAngXI53lixyDGhq");

        ObjBehaviour enemy = _attack_target;

        // A target whose camp is no longer Enemy is also cleared from _attack_target, so later
        // passes do not pick it up again.
        if (enemy != null && _scene_behavior.GetCamp(Data, enemy.Data) != ObjCampType.Enemy)
        {
            _attack_target = null;
            enemy = null;
        }

        // _AutoGetEnemy may also return null, in which case the object follows _master, or only
        // yields a frame when there is no master.
        if (enemy == null || enemy.IsDead)
        {
            enemy = _AutoGetEnemy();
        }

        if (enemy != null)
        {
            yield return Task.Call(_AutoAttackTarget(enemy));
        }
        else if (_master != null)
        {
            yield return Task.Call(_AutoFollowMaster());
        }

        yield return null;
    }

    IEnumerator _AutoAttackTarget(ObjBehaviour enemy)
    {
        AttackTarget = enemy;

        if (!_scene_behavior.CanAction())
        {
            yield break;
        }

        if (_scene_behavior.GetCamp(Data, enemy.Data) != ObjCampType.Enemy)
        {
            yield break;
        }

        if (InXuanFengzhan())
        {
            // No skill is chosen in this state: the object keeps moving to within 2f of
            // AttackTarget, using _XuanFengzhanMoveCheck, until the state ends or the target is
            // gone or dead.
            while (InXuanFengzhan())
            {
                yield return Task.Call(_MoveToTarget(AttackTarget, 2f, _XuanFengzhanMoveCheck));

                if (AttackTarget == null || AttackTarget.IsDead)
                {
                    break;
                }
            }

            yield break;
        }

        if (IsWudiProtect())
        {
            yield break;
        }

        bool ok = false;
        CharacterSkill skill = _AutoGetFightSkill();

        if (skill != null)
        {
            // Objects that are not players or robots, and skills whose sort_id is not 0, get their
            // target and position from FightControl.GetSkillAttackInfo. Players or robots with
            // sort_id 0 use the reach check below instead.
            if (!ObjUtils.IsPlayerOrRobot(Data.aoi_type) || skill.skill_base.sort_id != 0)
            {
                ObjBehaviour target = null;
                Vector3 target_pos = Vector3.zero;

                if (FightControl.GetSkillAttackInfo(this, skill.skill_base.id, out target, out target_pos))
                {
                    Trace("gwwLTAngXI2+Xxtc1ur64Q==");

                    ok = true;
                    yield return Task.Call(_StartFight(skill.skill_base, target, true, target_pos, null));
                }
            }
            else if (VectorUtils.Distance2D(Data.pos, _attack_target.Data.pos) < _default_skill.skill_base.distance + body_size + _attack_target.body_size)
            {
                // Reach is the default skill distance plus both body sizes, for example 3 + 0.5 +
                // 0.5 = 4.
                ok = true;
                Trace("gwwLTAngXI46HEWOwEmD+1lVLw107ZE1ylJIMC5YAOoPfm3E/yK6p9Y/Pw==");

                yield return Task.Call(_UseNormalSkill(skill.skill_base, true));
            }
            else if (enemy != null)
            {
                // Moving into range leaves ok false, so _AutoOnNoSkillCanUse still runs after the
                // move.
                yield return Task.Call(_MoveToTarget(enemy, _default_skill.skill_base.distance + enemy.body_size, null));
            }
        }

        if (!ok)
        {
            yield return Task.Call(_AutoOnNoSkillCanUse());
        }
    }

    IEnumerator _AutoPMoveToTarget()
    {
        Trace("gwwLTAngXI54kv2/t7Wez294R+UsLKzqpumA0cIkozoQw0UcE0l5L3gXYCq4JPQLCSWFiw==");

        if (_attack_target == null)
        {
            // With no target, the value 500 is yielded and no movement happens.
            yield return 500;
        }
        else if (ObjUtils.IsPlayerOrRobot(Data.aoi_type))
        {
            // The approach distance is 3 by default and 6 when _prof is 2. Other object types do
            // not move here.
            int distance = 3;

            if (_prof == 2)
            {
                distance = 6;
            }

            yield return Task.Call(_MoveToTarget(_attack_target, distance, null));
        }
    }

    IEnumerator _AutoFashiMoveToTarget()
    {
        Trace("gwwLTAngXI4ward7dletb/6maCv68G53eZwmZaGdfMIFu2EavY+LLAE3ixW6O3T");

        if (VectorUtils.Distance2D(Data.pos, _local_follow_unmoveable_beast.Data.pos) > 8f)
        {
            // More than 8 units from the beast, the object moves back toward it with an arrival
            // distance of 0.
            Vector3 last_pos = _AutoGetFashiMoveTarget(_local_follow_unmoveable_beast);

            yield return Task.Call(_MoveToPos(last_pos.x, last_pos.z, 0, null));
        }
        else if (VectorUtils.Distance2D(_attack_target.Data.pos, _local_follow_unmoveable_beast.Data.pos) < 8f)
        {
            // Normal combat runs only when both the object and its target are within 8 units of
            // the beast.
            Trace("gwwLTAngXI4waAq3lPUmMok3HtWAIlJf74izNhE3Nqln7Xw7L1AwAdw3");

            yield return Task.Call(_AutoDefaultLogic());
        }
        else
        {
            // If the target has strayed beyond 8 units from the beast, the object stays by the
            // beast instead of chasing.
            Trace("gwwLTAngXI4ward7dlc9aHQcV/lfBhzpL5xTTd3zuBOlgZU6irJ2ZiSsWCBdfTq");

            Vector3 pos = _AutoGetFashiMoveTarget(_local_follow_unmoveable_beast);
            yield return Task.Call(_MoveToPos(pos.x, pos.z, 0, null));
        }
    }
}
