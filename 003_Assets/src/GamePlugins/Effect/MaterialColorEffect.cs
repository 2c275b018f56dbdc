using UnityEngine;
using System.Collections;

partial class MaterialColorEffect : MaterialEffectBase {

    /// <summary>change color</summary>
    /// <param name="c1">start color</param>
    /// <param name="c2">end color</param>
    /// <param name="duration">duration time</param>
    /// <param name="color_name">color property name, default color is _Color</param>
    /// <param name="restore">restore old color after done</param>
    public IEnumerator ChangeColor(Color c1, Color c2, float duration, string color_name = null, bool restore = false) {
        if (!enabled) yield break;

        if (color_name == null)
            color_name = R.PropertyId._Color;

        // when leave, remove color
        Task.SetLeave(
            () => {
                if (!restore) return;
                RemoveColor(color_name);
            }
        );

        ClearColors();

        // vars
        var start_time = Time.time;
        var p = 0f;

        // tmps
        var color = Color.white;

        // main loop
        while (IsEnabled) {
            p = TweenUtils.GetRate(start_time, false, duration);
            color = Color.Lerp(c1, c2, p);
            SetColor(color_name, color);

            if (p >= 1f) yield break;
            yield return null;
        }
    }
}
