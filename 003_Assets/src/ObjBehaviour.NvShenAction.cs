/*
 * Coroutines that drive a follower object owned by a master object. The main loop waits for a
 * master, copies its speed and asks it for the follower's current action, then runs an idle or
 * follow routine until that routine returns. The follow routine picks a target, may pause while
 * the master draws closer, finds a path and moves until the action changes, then starts over.
 * Smaller helpers move near a point, wait one frame, or show NPC talk tips at random intervals.
 */
using task_guide;
using UnityEngine;
using System.Collections;
using GRandom = UnityEngine.Random;
using System.Collections.Generic;

public partial class ObjBehaviour : MonoBehaviour
{
    // 弟子开始行动
    IEnumerator _NvShen_Action()
    {
        while (true)
        {
            while (_master == null)
            {
                yield return null;
            }
            // Speed is copied on every pass, so the follower keeps pace with any change to the
            // master's speed.
            _data.speed = _master.Data.speed;
            var action = _master.GetActionForPet();
            Trace("弟子[{0}]开始做动作[{1}]", _data.aoi_id, action);

            if (action == null)
            {
                // With no action, yield one frame and ask again rather than spinning in the same
                // frame.
                yield return null;
                continue;
            }

            var action_type = action.type;
            switch (action_type)
            {
                case ActionType.Idle:
                    yield return Task.Call(_Nvshen_Idle(_master));
                    break;
                case ActionType.MovePos:
                case ActionType.MoveObj:
                    yield return Task.Call(_NvShen_MoveObjPos(_master, null));
                    break;
                default:
                    break;
            }

            // Runs after every branch, including unhandled action types, so the follower is never
            // left moving from an earlier routine.
            StopMove();
            yield return null;
        }
    }

    // 弟子跟着主角
    IEnumerator _NvShen_MoveObjPos(ObjBehaviour master, CheckHandler checker)
    {
        Trace("_NvShen_MoveObjPos");
        while (true)
        {
            if (master == null)
                yield break;

            var action = master.GetActionForPet();
            if (action == null)
                yield break;

            Vector3 pos;
            if (action.type == ActionType.MoveObj)
            {
                if (action.obj == null)
                    yield break;
                pos = action.obj.Data.pos;
            }
            else if (action.type == ActionType.MovePos)
            {
                pos = action.pos;
            }
            else
            {
                yield break;
            }

            float radius = 5f;
            // Radius is 5, or 7 when aoi_type is 23, giving radius_sqr 25 or 49.
            if (Data.aoi_type == 23)
            {
                radius = 7f;
            }
            float radius_sqr = radius * radius;

            Vector2 self_pos2 = _data.Pos2;
            Vector2 _master_pos2 = master.Data.Pos2;
            float min_dist_sqr = (self_pos2 - _master_pos2).sqrMagnitude;
            int wait_time = 0;
            // Samples the master's predicted position at 200, 400, 600 and 800, and keeps the last
            // time at which the distance did not grow or stayed within the radius. Example: with
            // radius_sqr 25 and squared distances 100 now, 64 at 200 and 81 at 400, the loop
            // breaks at 400, so wait_time is 200.
            for (int time = 200; time < 1000; time += 200)
            {
                _master_pos2 = master.GetFuturePos(time);
                float dist_sqr = (self_pos2 - _master_pos2).sqrMagnitude;
                if (dist_sqr >= min_dist_sqr && dist_sqr >= radius_sqr)
                    break;
                wait_time = time;
                min_dist_sqr = dist_sqr;
            }

            // If the master is heading closer, stop and yield that wait instead of pathing.
            if (wait_time > 0)
            {
                StopMove();
                yield return wait_time;
            }

            var _path = PluginMM.scene.FindPath(Data.pos.x, Data.pos.z, pos.x, pos.z, radius, 0u, false);
            if (_path == null)
            {
                // With no path, the follower is placed at a random point near the master, but only
                // when it is not within 8 of _master.
                var random_pos = PluginMM.scene.GetRandomPos(master.Data.pos.x, master.Data.pos.z, 5f, 4f);
                if (!IsNearBy(_master, 8f))
                {
                    SetPosAll(random_pos.x, random_pos.y);
                }
                yield break;
            }

            StartMove(1, pos.x, pos.z, _path, radius, 0u);
            yield return null;

            // 如果状态已经改变就重新计算状态
            while (IsMoving && master != null && master.GetActionForPet() == action)
            {
                // Stops once within 1 of the master, which also ends the loop through IsMoving.
                if (IsNearBy(master, 1f))
                {
                    StopMove();
                }
                yield return null;
            }

            // With no checker, following goes on until the master or action runs out.
            var check = true;
            if (checker != null)
            {
                check = checker();
            }
            if (!check)
                yield break;
        }
    }

    IEnumerator _MoveToPosNear(float x, float y)
    {
        Trace("移动到 [{0},{1}]", x, y);
        SetCantInterrupt();
        var pos = PluginMM.scene.GetPos(x, y);
        // Retries the move, with a 200 yield between attempts, until within 1 of the target.
        while (!IsNearBy(pos, 1f))
        {
            yield return Task.Call(_MoveToPos(x, y, 0f, null));
            yield return 200;
        }
    }

    IEnumerator _WaitOneFrame()
    {
        yield return null;
    }

    IEnumerator _NpcTalkTips(NpcTalkTipsHandler tips_handler, entity.NpcBase npc_base)
    {
        while (true)
        {
            // A random value from 2000 to 3000 is yielded before each tip, then 1000 is yielded
            // repeatedly while _is_talk holds.
            yield return GRandom.Range(2000, 3000);
            while (_is_talk)
            {
                yield return 1000;
            }
            var tips = tips_handler(npc_base);
            // A null or empty tip is skipped. Otherwise the tip gets a deadline five seconds past
            // Time.time.
            if (!string.IsNullOrEmpty(tips))
            {
                yield return Task.Call(GuideHelper.ShowTalkTip(this, tips, Time.time + 5f, false));
            }
        }
    }
}
