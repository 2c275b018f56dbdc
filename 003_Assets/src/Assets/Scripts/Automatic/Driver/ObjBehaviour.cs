/*
 * Drives automatic movement for a scene object: walking to a monster position requested from the
 * server, and keeping a pet-like object near its master. Follow mode reads the master's current
 * action through GetActionForPet and branches on its type; move actions lead to _AutoFollow,
 * anything else to _Auto_Idle, and both end when their check handler returns false. The coroutines
 * yield other coroutines via Task.Call or _MoveToPos and yield bare numbers as waits to the
 * driving scheduler, and they share the master reference, the object's own data and the pending
 * monster id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using JLSGUbWRWlHBPFk832;
using PackScene;

public partial class ObjBehaviour : MonoBehaviour
{
    /// <summary>
    /// Requires _auto_request_next_monster_id to be set; it sends the request, then polls for the
    /// reply until two seconds of Time.time pass, and ends without moving if no position arrives.
    /// </summary>
    private IEnumerator _CheckDoCollectAction()
    {
        this.Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(435048));
        Assert.AssertTrue(this._auto_request_next_monster_id.HasValue, null);
        PluginMM.obj.model.RequestServerMonster(this._auto_request_next_monster_id.Value);

        float time_out = UnityEngine.Time.time + 2f;
        while (UnityEngine.Time.time < time_out)
        {
            yield return 500;

            PackScene.M2C_SCENE_FIND_MONSTER pos = PluginMM.obj.model.GetServerMonsterPos(this._auto_request_next_monster_id.Value);
            if (pos != null)
            {
                float next_check_time = UnityEngine.Time.time + 1f;
                // Throttled handler: it returns true until a second has passed, then resets the
                // timer and keeps moving only while a monster id is still pending. Created at
                // t=10.0, calls before 11.0 return true without checking.
                ObjBehaviour.CheckHandler checker = () =>
                {
                    if (UnityEngine.Time.time < next_check_time)
                    {
                        return true;
                    }
                    next_check_time = UnityEngine.Time.time + 1f;
                    return this._auto_request_next_monster_id.HasValue;
                };
                this.Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(435088), pos.x, pos.y);
                yield return this._MoveToPos(pos.x, pos.y, 0f, checker);
                // Only the first position received is used.
                yield break;
            }
        }
    }

    /// <summary>
    /// When the master reports no action, nothing runs beyond the final yield.
    /// </summary>
    private IEnumerator _Auto_Follow()
    {
        ObjBehaviour.CheckHandler checker = null;
        ObjBehaviour.ActionInfo info = this._master.GetActionForPet();
        this.Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(435150), this._data.aoi_id, info);

        if (info != null)
        {
            switch (info.type)
            {
                case ObjBehaviour.ActionType.MovePos:
                case ObjBehaviour.ActionType.MoveObj:
                    // checker is still null here, so this branch assigns _CheckSameAction.
                    if (checker == null)
                    {
                        checker = this._CheckSameAction;
                    }
                    // StopMove below runs after either branch finishes.
                    yield return Task.Call(this._AutoFollow(this._master, checker));
                    break;
                default:
                    yield return Task.Call(this._Auto_Idle());
                    break;
            }
            this.StopMove();
        }
        yield return null;
    }

    /// <summary>
    /// Each pass plans one leg toward the master's target, waits while moving, then asks checker
    /// whether to plan another.
    /// </summary>
    private IEnumerator _AutoFollow(ObjBehaviour master, ObjBehaviour.CheckHandler checker)
    {
        this.Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(435230));

        while (master != null)
        {
            ObjBehaviour.ActionInfo action_info = master.GetActionForPet();
            Vector3 pos;
            if (action_info.type == ObjBehaviour.ActionType.MoveObj)
            {
                if (!action_info.obj)
                {
                    yield break;
                }
                pos = action_info.obj.Data.pos;
            }
            else if (action_info.type == ObjBehaviour.ActionType.MovePos)
            {
                pos = action_info.pos;
            }
            else
            {
                yield break;
            }

            // 移动速度，都是快速移动
            float speed = 3f;
            // Squared so it can be compared with squared distances without square roots.
            float speed_sqr = speed * speed;

            // 根据目标未来的位置，找出最合适的等待时间
            Vector2 self_pos = this._data.Pos2;
            Vector2 master_pos = master.Data.Pos2;
            float min_dis_sqr = (self_pos - master_pos).sqrMagnitude;
            int wait_time = 0;
            // Probes predicted master positions at 200, 400, 600 and 800. A sample wins if it is
            // closer than the best so far or within speed of this object. With a current squared
            // distance of 25, a sample of 16 at 200 wins; 20 at 400 loses (20 ≥ 16 and 20 ≥ 9), so
            // wait_time stays 200.
            for (int time = 200; time < 1000; time += 200)
            {
                master_pos = master.GetFuturePos(time);
                float dis_sqr = (self_pos - master_pos).sqrMagnitude;
                if (dis_sqr < min_dis_sqr || dis_sqr < speed_sqr)
                {
                    wait_time = time;
                    min_dis_sqr = dis_sqr;
                }
            }

            // Waiting only happens when some future position beat the current one.
            if (wait_time > 0)
            {
                this.StopMove();
                yield return wait_time;
            }

            // Objects of aoi_type 3 head to a random point around the target, pass speed 0 to
            // StartMove and add a random delay of 0 to 299.
            if (this.Data.aoi_type == 3)
            {
                // 怪物类，在目标附近随机一个位置
                Vector2 random_pos = PluginMM.scene.GetRandomPos(pos.x, pos.z, 3f, 2f);
                pos.x = random_pos.x;
                pos.z = random_pos.y;
                speed = 0f;
                yield return UnityEngine.Random.Range(0, 300);
            }

            this.StartMove(1, pos.x, pos.z, null, speed, 0u);
            // One frame lets StartMove take effect before IsMoving is polled.
            yield return null;

            while (this.IsMoving)
            {
                if (master == null)
                {
                    break;
                }

                ObjBehaviour.ActionInfo action_new = master.GetActionForPet();
                // 如果目标变换行动路线，那么之前的路线就需要重新计算了
                if (action_new != action_info)
                {
                    break;
                }

                // Movement stops once within 1 of the master; the loop then ends as IsMoving turns
                // false.
                if (this.IsNearBy(master, 1f))
                {
                    this.StopMove();
                }
                yield return null;
            }

            if (checker != null && !checker())
            {
                break;
            }
        }
    }

    private IEnumerator _Auto_Idle()
    {
        this.Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(435256));
        // Idling lasts only while a master exists and reports no action.
        ObjBehaviour.CheckHandler checker = () => this._master != null && this._master.GetActionForPet() == null;

        while (checker())
        {
            // Within 4 but farther than 1 the object stays put; closer than 1 it moves to a random
            // point around the master.
            if (this.IsNearBy(this._master, 4f))
            {
                if (this.IsNearBy(this._master, 1f))
                {
                    Vector3 master_pos = this._master.Data.pos;
                    Vector2 pos = PluginMM.scene.GetRandomPos(master_pos.x, master_pos.z, 4f, 2f);
                    yield return Task.Call(this._MoveToPos(pos.x, pos.y, 0f, checker));
                }
            }
            else if (this.Data.aoi_type == 2)
            {
                // Beyond 4, aoi_type 2 walks up to the master, while other types pick a random
                // point near it.
                yield return Task.Call(this._MoveToTarget(this._master, 4f, checker));
            }
            else
            {
                Vector3 master_pos = this._master.Data.pos;
                Vector2 pos = PluginMM.scene.GetRandomPos(master_pos.x, master_pos.z, 4f, 2f);
                yield return Task.Call(this._MoveToPos(pos.x, pos.y, 0f, checker));
            }

            yield return 100;
        }
    }

    // 主人还在移动时继续跟随
    private bool _CheckSameAction()
    {
        // A missing master ends following.
        if (this._master == null)
        {
            return false;
        }
        ObjBehaviour.ActionInfo info = this._master.GetActionForPet();
        return info != null && (info.type == ObjBehaviour.ActionType.MovePos || info.type == ObjBehaviour.ActionType.MoveObj);
    }
}
