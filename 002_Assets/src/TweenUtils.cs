/*
 * Coroutine helpers for animating Unity UI and scene objects over time. Most tweens capture a
 * start time from GetTimeNow, then each frame turn elapsed time into a 0..1 rate with GetRate
 * (optionally passing it through an easing function). They apply the interpolated value and finish
 * once the rate reaches 1. Some helpers end early when their target is destroyed, and a few hand a
 * cleanup lambda to Task.SetLeave. AddRate and NearValue are per-frame steppers for callers that
 * drive their own loops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using mygui2;
using UnityEngine.UI;

public static class TweenUtils
{
    // canvase always-hide-show
    public static IEnumerator FlashCanvasRender(CanvasRenderer cr, float duration)
    {
        float tn = Time.time;
        while (cr)
        {
            // The modulo makes the cycle repeat forever. For example, 2.5 s elapsed with a 1 s
            // duration gives a rate of 0.5. The loop ends only when the renderer is destroyed.
            float rate = ((Time.time - tn) % duration / duration);
            // The alpha climbs from 0 to 1 over the first half of the cycle and falls back over
            // the second half. For example, rate 0.25 gives Lerp(0,2,0.25)=0.5, and rate 0.75
            // gives Lerp(2,0,0.75)=0.5.
            float alpha = rate < 0.5f ? Mathf.Lerp(0, 2, rate) : Mathf.Lerp(2, 0, rate);
            cr.SetAlpha(alpha);

            yield return null;
        }
    }

    public static IEnumerator ChangeAlpha(this CanvasRenderer cr, float alpha1, float alpha2, float duration, bool use_real_time = false, easing.EaseFunc func = null)
    {
        float tn = GetTimeNow(use_real_time);
        while (cr)
        {
            float rate = GetRate(tn, use_real_time, duration, func);
            float offset = Mathf.Lerp(alpha1, alpha2, rate);
            cr.SetAlpha(offset);

            // The break comes after SetAlpha, so the final frame always writes alpha2 exactly when
            // no easing function is used.
            if (rate >= 1) break;

            yield return null;
        }
    }

    public static IEnumerator MovePos(RectTransform rt, Vector2 dst_pos, float duration, bool useRealTime = false, easing.EaseFunc func = null)
    {
        float tn = GetTimeNow(useRealTime);

        // The start position is captured once, so later outside changes to anchoredPosition are
        // overwritten rather than blended in.
        Vector2 src_pos = rt.anchoredPosition;

        while (true)
        {
            float rate = GetRate(tn, useRealTime, duration, func);

            Vector2 pos = Vector2.Lerp(src_pos, dst_pos, rate);

            // A destroyed RectTransform ends the tween quietly instead of throwing.
            if (rt == null) break;
            rt.anchoredPosition = pos;

            if (rate >= 1.0f) break;

            yield return null;
        }

        yield break;
    }

    public static IEnumerator EffectMovePos(Transform transform, Vector3 start_pos, Vector3 dst_pos, float duration, bool use_real_time = false, easing.EaseFunc func = null)
    {
        float tn = GetTimeNow(use_real_time);
        while (true)
        {
            float rate = GetRate(tn, use_real_time, duration, func);

            // Vector2.Lerp drops z through the implicit conversion. The next line therefore pins z
            // to dst_pos.z for the whole move, and start_pos.z is never used.
            Vector3 pos = Vector2.Lerp(start_pos, dst_pos, rate);
            pos.z = dst_pos.z;

            if (transform == null) break;
            transform.position = pos;


            if (rate >= 1) break;

            yield return null;
        }
    }

    public delegate bool CheckHandler();

    public static IEnumerator Shake(Transform transform, float angle, float duration
        , CheckHandler check = null
        , bool use_real_time = false
        , easing.EaseFunc func = null)
    {
        // This lambda, handed to Task.SetLeave, puts the transform back to zero local rotation.
        Action leave = () =>
        {
            transform.localEulerAngles = Vector3.zero;
        };
        Task.SetLeave(leave);

        // Each outer pass is one full swing from -angle to +angle and back, so a cycle takes 2 ×
        // duration. Without a check delegate, nothing inside stops the loop.
        while (true)
        {
            var vbeg = new Vector3(0, 0, angle * -1);
            var vend = new Vector3(0, 0, angle);


            float tn = GetTimeNow(use_real_time);
            for (; ; )
            {
                // The check is asked before every frame. When it returns false, the current
                // half-swing stops, and the same check at the end of the cycle then leaves the
                // outer loop.
                if (check != null) { if (!check()) break; }

                float rate = GetRate(tn, use_real_time, duration, func);
                var v = Vector3.Lerp(vbeg, vend, rate);

                transform.localEulerAngles = v;
                if (rate >= 1) break;

                yield return null;
            }

            tn = GetTimeNow(use_real_time);
            for (; ; )
            {
                if (check != null) { if (!check()) break; }

                float rate = GetRate(tn, use_real_time, duration, func);
                var v = Vector3.Lerp(vend, vbeg, rate);

                transform.localEulerAngles = v;
                if (rate >= 1) break;

                yield return null;
            }

            if (check != null) { if (!check()) break; }
        }

        yield break;
    }


    public static void PlayPress(this Component comp)
    {
        comp.gameObject.PlayPress();
    }

    public static void PlayPress(this GameObject go)
    {
        // The press effect scales from 0.75 back to 1 over 0.2 s, registered with UTween under the
        // "PlayPress" key.
        UTween.Tween(go, "PlayPress", PlayScale(go.transform, 0.75f, 0.2f, null));
    }

    public static IEnumerator PlayScale(this Transform t, float from, float duration, easing.EaseFunc func = null)
    {
        // This lambda, handed to Task.SetLeave, restores unit scale if the transform still exists.
        Action leave = () =>
        {
            if (t) t.localScale = Vector3.one;

        };
        Task.SetLeave(leave);

        // This always uses scaled game time, matching the false passed to GetRate below.
        float tn = Time.time;
        while (t != null)
        {
            float rate = GetRate(tn, false, duration, func);


            float v = Mathf.Lerp(from, 1.0f, rate);
            t.localScale = v * Vector3.one;

            if (rate >= 1)
                break;

            yield return null;
        }
    }

    public static IEnumerator PlaySin(Transform t, float value, float duration)
    {
        Action leave = () =>
        {
            if (t) t.localScale = Vector3.one;

        };
        Task.SetLeave(leave);

        float tn = Time.time;
        while (t != null)
        {
            float rate = GetRate(tn, false, duration, null);

            // Sin over 0..π rises from 0 to 1 and back to 0, so the scale goes 1 → value → 1. For
            // example, at rate 0.5, f = 1 and the scale equals value.
            float f = Mathf.Sin(rate * 3.1415926f);
            float v = Mathf.Lerp(1.0f, value, f);

            t.localScale = v * Vector3.one;

            if (rate >= 1)
                break;

            yield return null;
        }
    }

    public static void Pingpong(this GameObject go, float scale, float time)
    {
        // This is a PlayScale from the given scale back to 1 over time seconds, keyed as
        // "Pingpong".
        UTween.Tween(go, "Pingpong", PlayScale(go.transform, scale, time, null));
    }



    public static IEnumerator RotateY(this Transform t, float to, float duration, bool useRealTime = false, easing.EaseFunc func = null)
    {
        var tn = GetTimeNow(useRealTime);
        // Only the starting y is captured. Each frame re-reads the current angles so that x and z
        // stay as they are.
        var from = t.localEulerAngles.y;
        while (t != null)
        {
            float rate = GetRate(tn, useRealTime, duration, func);
            var v2 = t.localEulerAngles;
            v2.y = Mathf.Lerp(from, to, rate);

            t.localEulerAngles = v2;
            if (rate >= 1) break;
            yield return null;
        }
    }

    // 绕X轴
    public static IEnumerator RotateX(Transform t, float start, float to, float duration, bool useRealTime = false, easing.EaseFunc func = null)
    {
        var tn = GetTimeNow(useRealTime);
        while (t != null)
        {
            float rate = GetRate(tn, useRealTime, duration, func);

            float v = Mathf.Lerp(start, to, rate);

            // Building a fresh quaternion replaces the whole local rotation, so any y or z
            // rotation is reset to 0 each frame.
            Quaternion q = Quaternion.Euler(v, 0, 0);
            t.localRotation = q;
            if (rate >= 1) break;

            yield return null;
        }
    }

    // 绕Z轴
    public static IEnumerator RotateZ(Transform t, float start, float to, float duration, bool useRealTime = false, easing.EaseFunc func = null)
    {
        var tn = GetTimeNow(useRealTime);
        while (t != null)
        {
            float rate = GetRate(tn, useRealTime, duration, func);

            float v = Mathf.Lerp(start, to, rate);

            // As in RotateX, x and y rotation are reset to 0 each frame.
            Quaternion q = Quaternion.Euler(0, 0, v);
            t.localRotation = q;
            if (rate >= 1) break;

            yield return null;
        }
    }

    public static IEnumerator ScaleAndMoveby(RectTransform target, Vector2 moveoffset, Vector2 scalefrom, float duration, bool useRealTime = false, easing.EaseFunc func = null)
    {
        var tn = GetTimeNow(useRealTime);

        var src_pos = target.anchoredPosition;
        // The element starts displaced by moveoffset and slides back to where it stood when the
        // tween began, because the Lerp below runs from dst_pos to src_pos.
        var dst_pos = target.anchoredPosition + moveoffset;

        Vector2 start = scalefrom;
        Vector2 end = Vector2.one;

        while (true)
        {
            float rate = GetRate(tn, useRealTime, duration, func);

            // A zero offset leaves anchoredPosition untouched, so other code may move the element
            // during the scale.
            if (moveoffset != Vector2.zero)
            {
                var rpos = Vector2.Lerp(dst_pos, src_pos, rate);
                target.anchoredPosition = rpos;
            }

            var real_size = Vector2.Lerp(start, end, rate);
            target.localScale = real_size;


            if (rate >= 1) break;

            yield return null;
        }
    }

    // 这个的scalefrom是实际的值（小于1表示缩小，大于1表示放大）
    public static IEnumerator Scale(Transform target, Vector2 scalefrom, Vector2 scaleto, float duration, bool useRealTime = false, easing.EaseFunc func = null)
    {
        var tn = GetTimeNow(useRealTime);

        Vector2 start = scalefrom;
        Vector2 end = scaleto;

        while (true)
        {
            float rate = GetRate(tn, useRealTime, duration, func);

            var real_size = Vector2.Lerp(start, end, rate);
            target.localScale = real_size;

            if (rate >= 1) break;

            yield return null;
        }
    }




    /// <summary>
    /// These are the settings for EffectInSameTime. Each start/dest pair only animates when its two
    /// values differ. With the defaults (equal pairs), the object keeps its current position, scale
    /// and alpha.
    /// </summary>
    public class SameEffectClass
    {
        public Vector2 start_pos;
        public Vector2 dest_pos;

        public float start_alpha = 1.0f;
        public float dest_alpha = 1.0f;

        // scalefrom是实际的值（小于1表示缩小，大于1表示放大）
        public Vector2 start_scale = new Vector2(1, 1);
        public Vector2 dest_scale = new Vector2(1, 1);
    }

    public static IEnumerator EffectInSameTime(Transform transform, SameEffectClass parma, float duration, bool use_real_time = false, easing.EaseFunc func = null)
    {
        // Position is written through this cast, so the transform is expected to be a
        // RectTransform.
        var rt = transform as RectTransform;
        var pos1 = parma.start_alpha;
        var pos2 = parma.dest_alpha;

        CanvasGroup cg = null;
        // A CanvasGroup is only fetched or added when alpha actually changes. With equal alphas,
        // cg stays null and opacity is left alone.
        if (pos1 != pos2)
        {
            cg = transform.gameObject.GetOrCreateComponent<CanvasGroup>();
        }

        // The current scale and position serve as both start and end unless the settings give
        // differing values. Either way, they are rewritten every frame.
        var St = new Vector2(transform.localScale.x, transform.localScale.y);
        var Ct = new Vector2(rt.anchoredPosition.x, rt.anchoredPosition.y);

        var start = St;
        var end = St;

        var start2 = Ct;
        var end2 = Ct;

        if (parma.start_scale != parma.dest_scale)
        {
            start = parma.start_scale;
            end = parma.dest_scale;
        }

        if (parma.start_pos != parma.dest_pos)
        {
            start2 = parma.start_pos;
            end2 = parma.dest_pos;
        }

        float tn = GetTimeNow(use_real_time);

        while (true)
        {
            float rate = GetRate(tn, use_real_time, duration, func);
            var real_pos = Vector2.Lerp(start2, end2, rate);
            rt.anchoredPosition = real_pos;

            var real_size = Vector2.Lerp(start, end, rate);
            transform.localScale = real_size;

            if (cg != null)
            {
                float alpha = Mathf.Lerp(pos1, pos2, rate);
                cg.alpha = alpha;
            }

            if (rate >= 1) break;

            yield return null;
        }
    }

    //计算计数器
    public static bool AddRate(ref float rate, bool bAdd, float speed)
    {
        bool ret = false;
        // The rate is stepped by speed per second and clamped to [0,1]. It returns true only on
        // the frame a bound is hit. For example, rate 0.9, speed 2 and deltaTime 0.1 give 1.1,
        // which clamps to 1 and returns true.
        float addValue = Time.deltaTime * speed;
        if (bAdd)
        {
            rate = rate + addValue;
            if (rate >= 1.0f)
            {
                rate = 1.0f;
                ret = true;
            }

        }
        else
        {
            rate = rate - addValue;
            if (rate <= 0f)
            {
                rate = 0f;
                ret = true;
            }
        }

        return ret;
    }

    public static IEnumerator ExpGrowEffect(float begin, float stop, ClipSlider slider, float duration, bool use_real_time = false)
    {
        float tn = GetTimeNow(use_real_time);
        while (true)
        {
            float rate = GetRate(tn, use_real_time, duration, null);

            float v = Mathf.Lerp(begin, stop, rate);

            slider.Value = v;
            if (rate >= 1) break;

            yield return null;
        }
    }

    public static IEnumerator ScaleY(Transform t, float dst, float speed)
    {
        // Only y changes, while x and z keep the values captured here. speed is in units per
        // second and its sign picks the direction. For example, y 0.5, speed 2 and deltaTime 0.1
        // give 0.7 after one frame.
        Vector3 v = t.localScale;
        bool ready = false;
        while (true)
        {
            float add = Time.deltaTime * speed;
            v.y += add;
            // A speed of 0 takes the else branch, so the loop ends only if y is already at or
            // below dst.
            if (speed > 0)
            {
                if (v.y >= dst)
                {
                    v.y = dst;
                    ready = true;
                }
            }
            else
            {
                if (v.y <= dst)
                {
                    v.y = dst;
                    ready = true;
                }
            }

            t.localScale = v;

            if (ready) break;

            yield return null;
        }
    }

    public static IEnumerator Scale(Transform t, Vector3 dst, float duration, easing.EaseFunc func, bool use_real_time = false)
    {
        Vector3 src = t.localScale;
        float tb = GetTimeNow(use_real_time);
        while (true)
        {
            float rate = GetRate(tb, use_real_time, duration, func);

            t.localScale = Vector3.Lerp(src, dst, rate);
            if (rate >= 1) break;

            yield return null;
        }
    }

    public static IEnumerator MoveOffset(Transform t, Vector3 offset, float duration, easing.EaseFunc func, bool use_real_time)
    {
        // The offset is applied in local space, relative to where the transform is when the
        // coroutine starts.
        Vector3 src = t.localPosition;
        Vector3 dst = src + offset;
        float tb = GetTimeNow(use_real_time);
        while (true)
        {
            float rate = GetRate(tb, use_real_time, duration, func);

            t.localPosition = Vector3.Lerp(src, dst, rate);
            if (rate >= 1) break;

            yield return null;
        }
    }

    public static bool AddRate(ref float rate, float speed)
    {
        bool ret = false;
        // Unlike the other overload, the sign of speed sets the direction. A speed of 0 returns
        // true only when the rate is already at or below 0.
        rate = rate + speed * Time.deltaTime;
        if (speed > 0)
        {
            if (rate >= 1f)
            {
                rate = 1f;
                ret = true;
            }
        }
        else
        {
            if (rate <= 0)
            {
                rate = 0;
                ret = true;
            }
        }

        return ret;
    }

    // 用来做逼近Value 的动画效果
    public static bool NearValue(ref float value, float dst_value, float delta_time, float speed)
    {
        // Each call moves value toward dst_value by delta_time × speed and snaps it on overshoot.
        // It returns true on arrival or when the value is already equal. For example, value 3, dst
        // 5, delta 0.5 and speed 2 give 4 and return false.
        bool ret = false;
        if (value < dst_value)
        {
            value += (delta_time * speed);
            if (value >= dst_value)
            {
                value = dst_value;
                ret = true;
            }
        }
        else if (value > dst_value)
        {
            value -= (delta_time * speed);
            if (value <= dst_value)
            {
                value = dst_value;
                ret = true;
            }
        }
        else
        {
            ret = true;
        }

        return ret;
    }

    public static float GetTimeNow(bool useRealTime = false)
    {
        // realtimeSinceStartup ignores Time.timeScale, so real-time tweens keep running while the
        // game is paused or slowed.
        return useRealTime ? Time.realtimeSinceStartup : Time.time;
    }

    public static float GetRate(float time_start, bool useRealTime, float duration = 1f, easing.EaseFunc func = null)
    {
        float t = GetTimeNow(useRealTime) - time_start;
        // Elapsed time is clamped to [0,1] before easing. The easing function is then called with
        // (rate, 0, 1, 1), so its output is the final rate.
        float rate = Mathf.Clamp01(t / duration);
        if (func != null) rate = func(rate, 0, 1.0f, 1.0f);

        return rate;
    }

    public static IEnumerator ChangeTimeScale(float value2, float duration, easing.EaseFunc func)
    {
        // Real time is required here because this tween changes Time.timeScale. Scaled time would
        // slow or freeze as the scale approached 0.
        var tn = GetTimeNow(true);
        var value1 = Time.timeScale;
        while (true)
        {
            float rate = GetRate(tn, true, duration, func);
            Time.timeScale = Mathf.Lerp(value1, value2, rate);

            if (rate >= 1) break;

            yield return null;
        }
    }

    public static IEnumerator MoveAlongPath(Transform target, Transform path, float duration)
    {
        // This lambda snaps the target to the path's final pose and is given to AnimUtils.PlayAnim
        // along with the path's animation.
        Action leave = () =>
        {
            target.position = path.position;
            target.rotation = path.rotation;
        };

        var animation = path.animation;
        yield return Task.Call(AnimUtils.PlayAnim(animation, duration, leave));
    }

    public static IEnumerator AlighToEffect(Transform target, SimpleEffect eft, string eft_child_id)
    {
        // The target follows the named effect child every frame until the effect reports it has
        // stopped.
        while (!eft.IsStopped)
        {
            var t = eft.FindEffectChild(eft_child_id);
            if (t != null)
            {
                target.position = t.position;
                target.rotation = t.rotation;
            }
            else
            {
                // While the child cannot be found, the target is parked at UIChain.HidePos instead
                // of keeping its last pose.
                target.position = mygui2.UIChain.HidePos;
            }

            yield return null;
        }
    }
}
