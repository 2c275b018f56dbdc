/*
 * Coroutines that wait on logic phases, walk to and gather a target, move and wait until idle, and
 * fade the object out before removing it. They yield opcodes or null to a scheduler and chain
 * sub-coroutines through Task.Call or Task.RunSubTask.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour
{

    IEnumerator _WaitFixedUpdate()
    {
        yield return E_ENUM_LOGIC_OPCODE.OP_LOGIC_END_FIXUPDATE;
    }

    IEnumerator _WaitNextFrame()
    {
        yield return null;
    }

    IEnumerator _GatherObj(int aoi_id)
    {
        Trace("远程2怪物{0}失效", aoi_id);
        ObjBehaviour target = PluginMM.obj.GetObject(aoi_id, true);
        if (target == null || !target.IsPlantAlive)
        {
            Log.LogError("远程1找不到怪物");
            yield break;
        }
        // Walks to within 1 unit first when not already that close.
        if (!IsNearBy(target, 1f))
        {
            yield return Task.Call(_MoveToTarget(target, 1f, null));
        }
        StopMove();
        // A non-negative id takes the dynamic gather path and a negative id takes the static one.
        if (aoi_id >= 0)
        {
            yield return Task.Call(_GatherDynamic(target));
        }
        else
        {
            yield return Task.Call(_GatherStatic(target));
        }
    }

    IEnumerator _MoveStart(float x, float y )
    {
        StartMove(1, x, y, null, 0, 0);

        while (IsMoving)
        {
            yield return null;
        }
    }

    IEnumerator _MoveWaitArrive(float duration)
    {
        float start = Time.time;
        while (_valid)
        {
            if (!IsIdle)
            {
                // Any non-idle step restarts the timer, so the loop ends only after duration
                // seconds of continuous idleness, or once _valid turns false.
                start = Time.time;
            }
            if (Time.time - start >= duration)
            {
                break;
            }
            yield return E_ENUM_LOGIC_OPCODE.OP_LOGIC_END_APPFIXUPDATE;
        }
    }

    IEnumerator _FadeOut(Vector3 scale, Vector3 offset, float duration)
    {
        Task.RunSubTask(_FadeOut(0, duration));
        Task.RunSubTask(TweenUtils.Scale(transform, scale, duration, easing.Circ.easeIn, false));
        Task.RunSubTask(TweenUtils.MoveOffset(transform, offset, duration, easing.Circ.easeIn, false));
        while (Task.IsSubTaskRuning())
        {
            yield return E_ENUM_LOGIC_OPCODE.OP_LOGIC_END_APPFIXUPDATE;
        }
        // Reached after all three sub-tasks finish, removing this object by its id.
        PluginMM.obj.RemoveObject(_data.aoi_id);
    }
}
