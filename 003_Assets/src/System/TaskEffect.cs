/*
 * Coroutine that moves a value toward a target at speed units per second, passing each frame's
 * value to a callback until it arrives.
 */
using System.Collections;
using UnityEngine;

namespace System {

    /// <summary> 动态效果 </summary>
    static class TaskEffect {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IEnumerator FromTo(float from, float to, float speed, System.Action<float> set_value_handler) {
            var t = from;
            while (true) {
                // Waits a frame first, so the callback never receives the start value.
                yield return null;
                t = Mathf.MoveTowards(t, to, Time.deltaTime * speed);//返回 x 到 y 之间的浮点数。由 maxDelta 参数确定的 x 的移动位置不会超过一帧。当值接近终点时，该方法返回目标
                set_value_handler(t);
                // Exact equality works because MoveTowards returns the target itself once it is
                // within one step.
                if (t == to) {
                    yield break;
                }
            }
        }
    }
}
