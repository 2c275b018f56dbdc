/*
 * Two coroutines walk this object toward a target and, once it is within 5 units, set the main
 * role's target to it if it is an enemy. Each loop pass first looks the target up by its aoi id.
 * If the object is not loaded, the loop moves toward a known position under a 500 ms check and
 * then looks again. If the object is loaded but far away, the loop moves toward it and then checks
 * again. _LinweiTask takes its target from the first monster in the task info, while _X3Task uses
 * the given aoi id with a cached position as fallback.
 */
using System.Collections;
using System.Collections.Generic;
using PackLinwei;
using PackJb;
using BuildDefine;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour
{
    public IEnumerator _LinweiTask(int aoi_id)
    {
        Vector2 pos;
        ObjBehaviour attacker;
        CheckHandler check;

        while (true)
        {
            var task_info = PluginMM.jiebiao.model.TaskInfo;
            // With no monsters left, the coroutine ends without moving or targeting.
            if (task_info.monsters == null || task_info.monsters.Count == 0)
            {
                yield break;
            }
            var monster_pos = task_info.monsters[0].curpos;
            int monster_aoi_id = (int)task_info.monsters[0].aoi_id;
            attacker = PluginMM.obj.GetObject(monster_aoi_id, false);
            if (attacker == null)
            {
                pos = new Vector2(monster_pos.x, monster_pos.y);
                // Example: at game time 10000 ms the check holds while the time is at most 10500.
                long next_check_time = TimeUtils.GetGameTimeMs() + 500;
                check = () =>
                {
                    return TimeUtils.GetGameTimeMs() <= next_check_time;
                };
                yield return Task.Call(_MoveToPos(pos.x, pos.y, 3f, check));
                continue;
            }
            if (!IsNearBy(attacker, 5f))
            {
                // The move stops at 4 units, inside the 5-unit test, so the next pass should find
                // the target near.
                yield return Task.Call(_MoveToTarget(attacker, 4f, null));
                continue;
            }
            // Targeting happens only for the main role and an enemy camp; either way the coroutine
            // then ends.
            if (IsMainRole && PluginMM.scene.CurrentBehavior.GetCamp(Data, attacker.Data) == ObjCampType.Enemy)
            {
                PluginMM.mainRole.SetTarget(attacker, false, true);
            }
            yield break;
        }
    }

    public IEnumerator _X3Task(int aoi_id)
    {
        Vector2 pos;
        ObjBehaviour attacker;
        CheckHandler check;

        while (true)
        {
            attacker = PluginMM.obj.GetObject(aoi_id, false);
            if (attacker == null)
            {
                // With no cached position for an unloaded object, there is nowhere to go, so the
                // task ends.
                if (!PluginMM.outdoor_boss.GetLinweiAoiCachePos(aoi_id, out pos))
                {
                    yield break;
                }
                long next_check_time = TimeUtils.GetGameTimeMs() + 500;
                check = () =>
                {
                    return TimeUtils.GetGameTimeMs() <= next_check_time;
                };
                yield return Task.Call(_MoveToPos(pos.x, pos.y, 3f, check));
                continue;
            }
            if (!IsNearBy(attacker, 5f))
            {
                yield return Task.Call(_MoveToTarget(attacker, 4f, null));
                continue;
            }
            if (IsMainRole && PluginMM.scene.CurrentBehavior.GetCamp(Data, attacker.Data) == ObjCampType.Enemy)
            {
                PluginMM.mainRole.SetTarget(attacker, false, true);
            }
            yield break;
        }
    }
}
