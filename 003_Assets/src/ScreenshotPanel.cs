/*
 * Fades the panel's alpha from a1 to a2 as a coroutine, one step per frame, until the eased rate
 * reaches 1.
 */
using mygui2;
using UnityEngine;
using easing;
using System.Collections;

class ScreenshotPanel : MyPanel2
{
    public IEnumerator ChangeAlpha(float a1, float a2, EaseFunc func, float duration, bool use_real_time)
    {
        float start_time = TweenUtils.GetTimeNow(use_real_time);

        while (true)
        {
            float rate = TweenUtils.GetRate(start_time, use_real_time, duration, func);

            hideAlpha = selfAlpha = Mathf.Lerp(a1, a2, rate);

            SetBackColor(new Color(1.0f, 1.0f, 1.0f, selfAlpha));

            // The Lerp above has already applied a rate of at least 1, which clamps to a2, so the
            // fade ends exactly on a2.
            if (rate >= 1.0f)
                break;

            yield return null;
        }
    }
}
