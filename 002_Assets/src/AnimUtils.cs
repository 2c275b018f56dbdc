/*
 * Coroutine helpers for legacy Animation: each PlayAnim starts the clip and yields once per frame
 * until its duration passes or the Animation is destroyed, registering leave with Task before
 * anything else.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 旧动画 (Animation) 的播放: 播放 duration 秒 (0 为剪辑长度), 结束或中途停止时调用 leave
/// </summary>
public static class AnimUtils
{
    public static IEnumerator PlayAnim(Animation anim, float duration, System.Delegate leave)
    {
        // Registered before the null check, so it is set even when there is nothing to play.
        if (leave != null)
            Task.SetLeave(() => leave.DynamicInvoke());
        if (anim == null || anim.clip == null)
            yield break;
        anim.Play();
        if (duration <= 0)
            duration = GetAnimTime(anim);
        float t0 = Time.time;
        while (anim && Time.time - t0 < duration)
            yield return null;
    }

    // 从 time_start (开始的时刻) 起算的进度处播放, 播完为止; 结束或中途停止时调用 leave
    public static IEnumerator PlayAnim(Animation anim, float time_start, bool use_real_time, System.Delegate leave)
    {
        if (leave != null)
            Task.SetLeave(() => leave.DynamicInvoke());
        if (anim == null || anim.clip == null)
            yield break;
        anim.Play();
        float duration = GetAnimTime(anim);
        AnimationState state = anim[anim.clip.name];
        // Seeks to the time already elapsed: time_start 10 and now 10.4 give state.time 0.4, and
        // the loop ends once now minus 10 reaches the clip length.
        if (state != null)
            state.time = TweenUtils.GetTimeNow(use_real_time) - time_start;
        while (anim && TweenUtils.GetTimeNow(use_real_time) - time_start < duration)
            yield return null;
    }

    public static float GetAnimTime(Animation anim)
    {
        if (anim == null || anim.clip == null) return 0;
        return anim.clip.length;
    }

    public static void StopAnim(Animation anim, float time)
    {
        if (anim == null) return;
        anim.Stop();
    }

    // 从头重新播放
    public static void ReplayAnim(Animation anim)
    {
        if (anim == null) return;
        // Stop first so Play begins at the start instead of continuing a clip that is already
        // running.
        anim.Stop();
        anim.Play();
    }

    // 停止并回到第一帧
    public static void ResetAnim(Animation anim)
    {
        if (anim == null) return;
        anim.Stop();
        anim.Sample();
    }
}
