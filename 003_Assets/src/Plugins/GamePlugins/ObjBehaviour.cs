/*
 * Coroutines on ObjBehaviour that move the object along the ground or carry it through being
 * knocked down and getting up, stepping once per yield and checking game time from TimeUtils.
 * _jumpInPlaceIE and TyoeToTarget call SetPosAll each step until an end time. _jifeiInGround sets
 * _is_in_ground and _is_qishen and clears them as its phases pass. _jifeiInterruptIE waits for
 * those flags and IsVertigo to clear. Leave callbacks given to SetLeave clear the same state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using obj;

public partial class ObjBehaviour:MonoBehaviour
{
    //原地跳跃
    IEnumerator _jumpInPlaceIE(Vector3 start_pos, Vector3 stop_pos, AnimationCurve shuiping, AnimationCurve cuizhi, long start_time, long e_time)
    {
        var dist = VectorUtils.Distance2D(stop_pos, start_pos);
        // dir keeps only the horizontal offset; height is worked out separately below.
        var dir = stop_pos - start_pos;
        dir.y = 0;

        var start_y = PluginMM.scene.GetHeight(start_pos.x, start_pos.z);

        while (true)
        {
            long now = TimeUtils.GetGameTimeMs();
            // The loop stops once now passes e_time, and no final position is set after it.
            if (now > e_time)
            {
                break;
            }
            long now_time = now - start_time;
            Vector3 new_pos = CalPostionByAnimatCurve(start_pos,dir,dist,shuiping,now_time);
            var end_y = start_y;
            if (cuizhi!=null)
            {
                // cuizhi is read in seconds and offset from the start ground height, and the
                // result never drops below start_y: a curve value of -0.5 with start_y 2 gives
                // 1.5, which is raised to 2.
                var curve_y = cuizhi.Evaluate(now_time / 1000f) + start_y;
                if (curve_y > end_y)
                    end_y = curve_y;
            }
            new_pos.y = end_y;
            SetPosAll(new_pos);
            yield return 0;
        }
    }


    //跳到目的点
    public IEnumerator TyoeToTarget(Vector3 dest_pos, ObjBehaviour target, long e_time, float stop_distance)
    {
        yield return 200;

        if (target != null)
            dest_pos = target.Data.pos;

        // Copying the current height makes dir and dist horizontal.
        dest_pos.y = Data.pos.y;
        var dir = (dest_pos - Data.pos).normalized;
        var dist = VectorUtils.Distance2D(Data.pos, dest_pos);

        // Only the distance short of stop_distance is covered, and under 0.1 the coroutine ends
        // without moving.
        dist -= stop_distance;
        if (dist < 0.1f)
            yield break;

        var stop = PluginMM.scene.GetForwardDistancePostion(Data.pos, dir, dist);

        float cc = 0f;
        var ori_y = PluginMM.scene.GetHeight(Data.pos.x, Data.pos.z);
        while (TimeUtils.GetGameTimeMs() < e_time)
        {
            cc += Time.deltaTime;
            // The factor grows with elapsed time, so with dist 3 it reaches 1 after 0.1 s, and
            // Lerp then stays at stop.
            var nextp = Vector3.Lerp(Data.pos, stop, 30f * cc / dist);
            // Height stays at the ground height of the start point for the whole move.
            nextp.y = ori_y;
            SetPosAll(nextp);

            yield return 0;
        }
    }

    IEnumerator _jifeiInGround(int time, bool is_tangzhe_in_ground)//是否是炭渣烧入地面
    {
        SetLeave(_onInGroundLeave);
        _is_tangzhe_in_ground = is_tangzhe_in_ground;
        _is_in_ground = true;
        JifeiInterrput();

        yield return time;

        // A dead object skips the get-up phase entirely.
        if (IsDead)
            yield break;

        Notice(ObjNotice.OnJiFeiInSkyEnd);
        Notice(ObjNotice.OnFukongEnd);

        var pos = Data.pos;
        pos.y = PluginMM.scene.GetHeight(pos.x, pos.z);
        SetPosAll(pos);

        _is_qishen = true;

        AnimTimeInfo t;
        int sleep_time = 1000;
        if (_is_tangzhe_in_ground)
        {
            Notice(ObjNotice.QiShen_2);
            if (_appear != null)
            {
                t = _appear.GetAnimLength(ObjAnimType.qishen_2);
                if (t != null)
                    sleep_time = (int)(t.length * 1000) - 200;//动画播放速度有点问题
            }
        }
        else
        {
            Notice(ObjNotice.QiShen_1);
            if (_appear != null)
            {
                t = _appear.GetAnimLength(ObjAnimType.qishen_1);
                if (t != null)
                    sleep_time = (int)( t.length*1000)-200;//动画播放速度有点问题
            }
            Notice(ObjNotice.OnJiDaoStop);
        }

        _is_in_ground = false;

        // A non-positive wait, from a clip of 0.2 s or less, is skipped.
        if (sleep_time > 0)
            yield return sleep_time;

        _is_qishen = false;
    }

    IEnumerator _cantInterruptIE(long e_time)
    {
        SetCantInterrupt();
        while (TimeUtils.GetGameTimeMs() < e_time)
        {
            yield return 0;
        }
    }

    IEnumerator _jifeiInterruptIE()
    {
        SetLeave(_onJifeiInterruptLeave);
        SetCantInterrupt();
        _in_jifei_interrupt = true;

        // The interrupt state lasts while the object is down, getting up or has IsVertigo set.
        while (_is_in_ground || _is_qishen || IsVertigo)
        {
            yield return 0;
        }
    }

    //倒地协程离开: 不再处于倒地/起身中
    void _onInGroundLeave()
    {
        // Clearing both flags also lets the wait in _jifeiInterruptIE end.
        _is_in_ground = false;
        _is_qishen = false;
    }

    //击飞打断协程离开
    void _onJifeiInterruptLeave()
    {
        ClearInJifei();
    }
}
