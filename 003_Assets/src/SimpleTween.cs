using System.Collections;
using UnityEngine;

// 简单的补间: 等 delay 秒后在 duration 秒内把 0..1 交给 on_update
public static class SimpleTween
{
    public static IEnumerator CreateFromOne(float delay, float duration, System.Action<float> on_update)
    {
        if (delay > 0f)
            yield return (int)(delay * 1000f);
        float start = Time.time;
        while (true)
        {
            float x = duration > 0f ? Mathf.Clamp01((Time.time - start) / duration) : 1f;
            on_update(x);
            if (x >= 1f)
                break;
            yield return null;
        }
    }
}
