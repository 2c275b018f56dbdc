/*
 * Coroutines that run a monster's idle behaviour: wandering at random inside a circle, looping
 * through a fixed list of points, or standing guard. Each loop waits with a numeric yield, then
 * runs nested coroutines through Task.Call. Wandering and path modes both pass each chosen point
 * to _MonsterPatrol_Pos, which walks there and fights any enemy it finds on the way. Guard mode
 * stays put, attacking enemies as they are found.
 */
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour
{
    public IEnumerator<object> _MonsterPatrol_Ping(float x, float y, float radius)
    {
        this.Trace("monster patrol ping radius {0}", radius);

        while (true)
        {
            yield return 500;

            yield return Task.Call(_MonsterPatrol_WaitMainWakeUp());

            var dest_pos = PluginMM.scene.GetRandomPos(x, y, radius, 1f);

            yield return Task.Call(_MonsterPatrol_Pos(dest_pos.x, dest_pos.y));
        }
    }

    public IEnumerator<object> _MonsterPatrol_Path(List<float> path)
    {
        this.Trace("monster patrol start");

        // The path holds flat x,y pairs, so idx moves by 2 and wraps to 0; with 6 values it reads
        // indices 0, 2, 4, 0 and so on.
        var walk_path_len = path.Count;
        var idx = 0;

        while (true)
        {
            yield return 500;

            yield return Task.Call(_MonsterPatrol_WaitMainWakeUp());

            var x1 = path[idx];
            var y1 = path[idx + 1];

            idx += 2;
            if (idx >= walk_path_len)
            {
                idx = 0;
            }

            yield return Task.Call(_MonsterPatrol_Pos(x1, y1));
        }
    }

    public IEnumerator<object> _MonsterPatrol_Pos(float x, float y)
    {
        this.Trace("monster patrol to pos ({0}, {1})", x, y);

        while (!_scene_behavior.CanAction())
        {
            yield return 200;
        }

        var pos = PluginMM.scene.GetPos(x, y);

        // Arrival is re-checked after every move step and fight, because an attack can pull the
        // monster off its route before it gets within 1 unit of the target.
        while (!this.IsNearBy(pos, 1f))
        {
            var enemy = _MonsterPatrol_FindEnemy();
            while (enemy != null)
            {
                yield return Task.Call(_MonsterAttack(enemy, true));

                yield return 200;

                enemy = _MonsterPatrol_FindEnemy();
            }

            yield return Task.Call(_MoveToPos(
                    x, y, 0f,
                    _MonsterPatrol_MoveUpdate
                    ));

            yield return 200;
        }
    }

    public IEnumerator<object> _MonsterPatrol_Guard()
    {
        // The flag is never reset here, so the opening delay happens only on the first guard start
        // for this object.
        if (!_has_monster_appear_wait)
        {
            _has_monster_appear_wait = true;

            yield return 500;
        }

        if (_is_sleeping)
        {
            SetMonsterSleep(true);
        }

        this.Trace("guard patrol start");

        while (true)
        {
            yield return Task.Call(_MonsterPatrol_WaitMainWakeUp());

            if (_is_sleeping)
            {
                yield return 200;

                continue;
            }

            while (!_scene_behavior.CanAction())
            {
                yield return 200;
            }

            var enemy = _MonsterPatrol_FindEnemy();
            while (enemy != null)
            {
                yield return Task.Call(_MonsterAttack(enemy, false));

                // When the config flag is set, the guard coroutine ends for good after one attack
                // instead of looking for the next enemy.
                if (BaseApp.config.stop_monster_ai)
                {
                    yield break;
                }

                yield return 200;

                enemy = _MonsterPatrol_FindEnemy();
            }

            yield return 200;

            // Once no enemy is left, a monster with Sleep AI is put back to sleep before the loop
            // begins again.
            if (_obj_ai_type == ObjAIType.Sleep)
            {
                SetMonsterSleep(true);
            }
        }
    }
}
