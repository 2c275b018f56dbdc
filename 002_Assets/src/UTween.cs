/*
 * Runs tweens keyed by an object's instance ID plus a name in one static map. Tween reuses or
 * creates the Task for that key and starts a wrapper that steps the caller's enumerator only while
 * the object is alive; the wrapper removes the key when the task is left. The ChangeAlpha helpers
 * build enumerators to pass in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 挂在对象上的补间: 同一对象同名的补间只保留最新的一个; 对象销毁后自动停止
/// </summary>
public static class UTween
{
    static Dictionary<string, Task> _tasks = new Dictionary<string, Task>();

    public static Task Tween(GameObject go, string name, IEnumerator fn)
    {
        if (go == null) return null;
        // Example: instance id 1234 and name "fade" give the key "1234/fade".
        string key = go.GetInstanceID() + "/" + name;
        Task task;
        if (!_tasks.TryGetValue(key, out task))
        {
            task = new Task(false);
            _tasks.Add(key, task);
        }
        task.Start(RunWhileAlive(go, key, fn));
        return task;
    }

    public static Task Tween(Component c, string name, IEnumerator fn)
    {
        return Tween(c != null ? c.gameObject : null, name, fn);
    }

    static IEnumerator RunWhileAlive(GameObject go, string key, IEnumerator fn)
    {
        Task.SetLeave(() => _tasks.Remove(key));
        // Unity's bool conversion of go turns false once the object is destroyed, which ends the
        // loop before fn can touch it.
        while (go && fn.MoveNext())
            yield return fn.Current;
    }

    // 等 delay 秒后, 把透明度从当前值变到 alpha
    public static IEnumerator ChangeAlpha(CanvasRenderer cr, float alpha, float delay, float duration, bool use_real_time)
    {
        if (delay > 0)
        {
            float t0 = TweenUtils.GetTimeNow(use_real_time);
            while (TweenUtils.GetTimeNow(use_real_time) - t0 < delay)
                yield return null;
        }
        if (cr)
            yield return Task.Call(TweenUtils.ChangeAlpha(cr, cr.GetAlpha(), alpha, duration, use_real_time));
    }

    public static IEnumerator ChangeAlpha(CanvasGroup cg, float alpha, float duration, bool use_real_time)
    {
        if (!cg) yield break;
        float a1 = cg.alpha;
        float tn = TweenUtils.GetTimeNow(use_real_time);
        while (cg)
        {
            float rate = TweenUtils.GetRate(tn, use_real_time, duration, null);
            // Mathf.Lerp clamps the rate, so the pass where rate reaches 1 sets exactly the target
            // alpha before the break; a destroyed group ends the loop early.
            cg.alpha = Mathf.Lerp(a1, alpha, rate);
            if (rate >= 1) break;
            yield return null;
        }
    }
}
