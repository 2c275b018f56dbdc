using System.Collections;
using UnityEngine;

/// <summary>
/// 旧动画 (Animation) 的播放: 播放 duration 秒 (0 为剪辑长度), 结束或中途停止时调用 leave
/// </summary>
public static class AnimUtils
{
    public static IEnumerator PlayAnim(Animation anim, float duration, System.Delegate leave)
    {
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

    // 剧情里按帧时间播放: 剪辑从 time_start (Time.time) 起算; front_wait 时等到 time_start 才开始播; 播完或中途停止时调用 on_finish
    public static IEnumerator PlayAnim(Animation anim, float time_start, bool front_wait, System.Delegate on_finish)
    {
        if (on_finish != null)
            Task.SetLeave(() => on_finish.DynamicInvoke());
        if (anim == null || anim.clip == null)
            yield break;
        while (front_wait && Time.time < time_start)
            yield return null;
        anim.Play();
        float end = time_start + GetAnimTime(anim);
        while (anim && Time.time < end)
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
