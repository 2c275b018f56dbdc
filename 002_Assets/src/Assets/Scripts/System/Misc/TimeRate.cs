/*
 * Turns the time elapsed since the last Reset, in either scaled game time or real time, into an
 * eased progress value from 0 to 1, and drives subscribers with it from a coroutine. Init stores
 * the settings and calls Reset. GetRate reads the clock on every call. Run loops once per frame,
 * pushing the rate (or its complement when running backward) into the combined UpdateEvent
 * delegate. Run also hands Leave1 or Leave0 to Task.SetLeave, which sends the end value 1 or 0 and
 * detaches every subscriber.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A time based rate controller
/// </summary>
public class TimeRate
{
    private SetRateFunc _update_fn;

    private bool _use_real_time = false;
    private float _duration = 0f;
    private easing.EaseFunc _ease_fn = null;

    private float _time_start = 0;

    public event SetRateFunc UpdateEvent
    {
        add
        {
            _update_fn = System.Delegate.Combine(_update_fn, value) as SetRateFunc;
        }
        remove
        {
            _update_fn = System.Delegate.Remove(_update_fn, value) as SetRateFunc;
        }
    }

    public TimeRate(bool use_real_time, float duration)
    {
        Init(use_real_time, duration, null);
    }

    public TimeRate(bool use_real_time, float duration, easing.EaseFunc ease_fn)
    {
        Init(use_real_time, duration, ease_fn);
    }

    private void Init(bool use_real_time, float duration, easing.EaseFunc ease_fn)
    {
        _use_real_time = use_real_time;
        _duration = duration;
        // A null easing function falls back to the linear easing.
        _ease_fn = ease_fn != null ? ease_fn : easing.Linear.easeNone;

        Reset();
    }

    public void Reset()
    {
        _time_start = _use_real_time ? Time.realtimeSinceStartup : Time.time;
    }

    public float GetRate()
    {
        float time_now = _use_real_time ? Time.realtimeSinceStartup : Time.time;

        float time_pass = time_now - _time_start;

        // A zero duration yields 1 at once, so Run exits on its first frame without calling
        // subscribers.
        if (_duration == 0f) return 1f;

        // Elapsed time is capped at the duration, so easing is never evaluated past its end: with
        // a duration of 2 and 3 seconds passed, it is evaluated at 2.
        if (time_pass > _duration) time_pass = _duration;

        float rate = _ease_fn(time_pass, 0, 1, _duration);
        // A NaN result becomes 0, and any other result is clamped into [0, 1].
        rate = float.IsNaN(rate) ? 0f : Mathf.Clamp01(rate);

        return rate;
    }

    public IEnumerator Run(bool forward)
    {
        if (forward) Task.SetLeave(Leave1);
        else         Task.SetLeave(Leave0);

        Reset();

        while (true)
        {
            float rate = GetRate();
            // A rate of 0 (no time passed yet) skips the callback, and a rate of 1 or more exits
            // the loop before calling it, so subscribers get the exact end value only through
            // Leave.
            if (rate > 0)
            {
                if (rate >= 1) break;

                // Running backward mirrors the value: an eased rate of 0.25 is delivered as 0.75.
                this._update_fn(forward ? rate : (1 - rate));
            }

            yield return null;
        }
    }

    private void Leave1() { Leave(1); }
    private void Leave0() { Leave(0); }

    private void Leave(float rate)
    {
        // Subscribers are detached before the final call, so the end value is their last
        // notification from this instance.
        SetRateFunc update_fn = this._update_fn;
        this._update_fn = null;

        update_fn(rate);
    }

}
