/*
 * Three coroutines steer a pet around its master: _petfollow keeps it within a distance band,
 * _petattack casts the pet's base skill on the master's attack target, and _petmove walks it to
 * the object or position the master commands. Each loops while the master exists and hands
 * movement or fighting to sub-coroutines through Task.Call, passing a checker delegate so they
 * stop when the loop's condition fails.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Diagnostics;
using UnityEngine;

public partial class ObjBehaviour
{
    IEnumerator _petfollow(ObjBehaviour master)
    {
        Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(434304));
        CheckHandler checker = () => master != null;
        // Beyond 3.5 the pet walks back to within 2.5; closer than 1 it steps out to a random
        // point near the master; between 1 and 3.5 it stays put.
        float distance = 3.5f;
        while (checker())
        {
            if (!IsNearBy(master, distance))
            {
                yield return Task.Call(_MoveToTarget(master, distance - 1f, checker));
            }
            else if (IsNearBy(master, 1f))
            {
                var vm = master.Data.pos;
                var pos = PluginMM.scene.GetRandomPos(vm.x, vm.z, distance, distance - 1f);
                yield return Task.Call(_MoveToPos(pos.x, pos.y, 0f, checker));
            }
            yield return 100;
        }
    }

    IEnumerator _petattack(ObjBehaviour master, ActionInfo act)
    {
        Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(434326));
        var apdata = Data.appear as PetAppearData;
        var sk = _pet_skill_base;
        if (sk == null)
        {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(434358));
            yield break;
        }

        // The loop, and any fight started from it, runs only while the master's pet action stays
        // Attack.
        CheckHandler checker = () => master != null && master.GetActionForPet().type == ActionType.Attack;
        while (checker())
        {
            if (!CanUseSkill(_pet_skill_base))
                yield break;

            // The target is read from _master's _attack_target, and the loop ends once it is
            // missing or cannot be attacked.
            var tg = _master._attack_target;
            if (tg == null || !tg.IsCanBeAttack())
                yield break;

            AttackTarget = tg;
            yield return Task.Call(_StartFight(sk, tg, true, tg.Data.pos, checker));
            yield return null;
        }
    }

    IEnumerator _petmove(ObjBehaviour master, CheckHandler checker)
    {
        Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(434262));
        while (master != null)
        {
            var act = master.GetActionForPet();
            Vector3 pos;
            if (act.type == ActionType.MoveObj)
            {
                if (!act.obj)
                    yield break;
                pos = act.obj.Data.pos;
            }
            else if (act.type == ActionType.MovePos)
            {
                pos = act.pos;
            }
            else
                yield break;

            float speed = 3.5f;
            float speed2 = speed * speed;
            Vector2 selfPos = _data.Pos2;
            Vector2 masterPos = master.Data.Pos2;
            float distance = (selfPos - masterPos).sqrMagnitude;
            int wait_time = 0;
            // Probes the master's future position at 200, 400, 600 and 800, keeping the last probe
            // that is closer than the best so far or within speed2 (12.25, squared 3.5). If the
            // probe at 200 is closer and the one at 400 is farther and beyond 3.5, wait_time
            // becomes 200.
            for (int _try_count = 200; _try_count < 1000; _try_count += 200)
            {
                masterPos = master.GetFuturePos(_try_count);
                float distance2 = (selfPos - masterPos).sqrMagnitude;
                if (!(distance2 < distance || distance2 < speed2))
                    break;
                wait_time = _try_count;
                distance = distance2;
            }

            // When the master is heading toward the pet, it stops and waits rather than walking.
            if (wait_time > 0)
            {
                StopMove();
                yield return wait_time;
            }

            float[] path = PluginMM.scene.FindPath(Data.pos.x, Data.pos.z, pos.x, pos.z, speed, 0u, false);
            // With no path, the pet is placed near the master only if it is more than 8 from
            // _master.
            if (path == null)
            {
                var p = PluginMM.scene.GetRandomPos(master.Data.pos.x, master.Data.pos.z, 3.5f, 2.5f);
                if (!IsNearBy(_master, 8f))
                    SetPosAll(p.x, p.y);
                yield break;
            }

            StartMove(1, pos.x, pos.z, path, speed, 0u);
            yield return null;

            // Walking ends when the path is done, the master's action object changes, or the pet
            // comes within 1 of the master.
            while (IsMoving && master != null)
            {
                var act2 = master.GetActionForPet();
                if (act2 != act)
                    break;
                if (IsNearBy(master, 1f))
                    StopMove();
                yield return null;
            }

            // A null checker means only the master's action type ends the loop.
            if (checker != null && !checker())
                yield break;
        }
    }
}
