/*
 * Object coroutines for a buff effect, a short dash to a point, continuous forward movement along
 * an angle, and chasing another object. Each is an iterator stepped once per yield by its runner;
 * several register a callback through SetLeave, such as StopMove or ForwardEnd.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour
{
    IEnumerator __PlayEffect(int buf_id, long expire)
    {
        bool buffer_add = false;
        // The leave callback clears _play_suite and, unless buffer_add is set, adds buffer buf_id
        // with its expire value.
        SetLeave(() =>
        {
            _play_suite = false;
            if (buffer_add)
                return;
            DoAddBuffer(buf_id, expire);
        });
        SceneEffect.PlayPosEffect("bjtj_bg", Data.pos.x, Data.pos.z);
        yield break;
    }

    IEnumerator __MoveTo(Vector3 e_pos)
    {
        if (null != _appear)
        {
            while (_appear.IsAnimLoaded("ldz") == false)
                yield return null;
        }
        Notice(ObjNotice.HouFan);
        int prof = 0;
        if (null != Data.appear)
        {
            var app = Data.appear as RoleAppearData;
            if (null != app)
                prof = app.prof;
        }
        // Profession 2 plays an effect, waits, teleports straight to e_pos and spawns a trail
        // effect 2 units behind, facing backward.
        if (prof == 2)
        {
            SceneEffect.PlayPosEffect("bjtj", _data.pos, null);
            yield return 300;
            SetPosAll(e_pos.x, e_pos.z);
            BaseApp.simpleEffect.AddEffect("fjlz", _data.pos + transform.forward * -2f, 0f, 3f, transform.forward * -1f, null, null, false, false);
            yield break;
        }
        Vector3 p = Data.pos;
        Vector3 dir = e_pos - p;
        dir.y = 0;
        dir.Normalize();
        // Speed is chosen so the distance is covered in 0.4 s, matching the 400 ms window; 8 units
        // gives 20 units per second.
        float spd = VectorUtils.Distance2D(p, e_pos) / 0.4f;
        long stop = TimeUtils.GetGameTimeMs() + 400;
        while (TimeUtils.GetGameTimeMs() < stop)
        {
            p = p + dir * spd * Time.deltaTime;
            SetPosAll(p.x, p.z);
            yield return null;
        }
        // Per-frame steps rarely land exactly on the target, so the final position is snapped to
        // e_pos.
        SetPosAll(e_pos.x, e_pos.z);
        yield break;
    }

    IEnumerator __MoveForward()
    {
        Trace("map mask changed");
        SetLeave(ForwardEnd);
        Notice(ObjNotice.OnForwardStart);
        float f_t = float.MinValue;
        float check_time = 0;
        while (_forward_count > 0)
        {
            // Re-planning is skipped while the angle is unchanged, the map mask has not changed,
            // and the object is still moving or within 0.5 s of the last start.
            bool fob = f_t == _forward_angle && (IsMoving || Time.time <= check_time) && _map_mask_change == false;
            if (fob == false)
            {
                _map_mask_change = false;
                f_t = _forward_angle;
                Vector3 p = _data.pos;
                // Picks a destination 50 units ahead along _forward_angle; if StartMove refuses,
                // the object only turns to face that angle.
                Vector2 e_pos = PluginMM.scene.GetMoveForward(p.x, p.z, _forward_angle, 50);
                if (StartMove(1, e_pos.x, e_pos.y, null, 0f, 0u) == false)
                {
                    _SetDirection(_forward_angle, true);
                }
                else
                {
                    SetCurrentAction(ActionType.MovePos, null, e_pos.x, e_pos.y);
                }
                check_time = Time.time + 0.5f;
            }
            // One count is consumed per frame, so the loop ends once _forward_count reaches zero.
            _forward_count--;
            yield return null;
        }
        Trace("time out gt 0.5s");
        yield break;
    }

    IEnumerator __MoveToTargetTask(ObjBehaviour target, float error)
    {
        yield return Task.Call(_MoveToTarget(target, error, null));
    }

    IEnumerator __MoveToTarget(ObjBehaviour target, float error, CheckHandler check)
    {
        Trace("MoveToTarget {0} {1} {2}", target.Data.aoi_id, error, check);
        SetLeave(StopMove);
        // Unity's object truth test ends the chase when the target is destroyed.
        while (target)
        {
            if (IsNearBy(target, error))
            {
                Trace("MoveToTarget fail1");
                yield break;
            }
            SetCurrentAction(ActionType.MoveObj, target, 0, 0);
            Vector3 e_pos = target.Data.pos;
            if (StartMove(1, e_pos.x, e_pos.z, null, error, true, 0u) == false)
                yield break;
            yield return null;
            while (target && IsMoving)
            {
                if (IsNearBy(target, error))
                {
                    Trace("MoveToTarget fail1");
                    yield break;
                }
                // A target that has moved more than 3 units (squared distance 9) from the aimed
                // point breaks to the outer loop, which re-paths.
                if ((target.Data.pos - e_pos).sqrMagnitude > 9)
                {
                    Trace("MoveToTarget fail2");
                    break;
                }
                yield return null;
                // The caller's check runs after each frame and can abort the chase.
                if (check != null && check() == false)
                {
                    Trace("MoveToTarget fail3");
                    yield break;
                }
            }
        }
        yield break;
    }
}
