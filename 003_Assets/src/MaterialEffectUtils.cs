using System.Collections;
using UnityEngine;

// 材质的临时效果
public static class MaterialEffectUtils
{
    // 先显示 show_color, time 秒后换成 hide_color
    public static IEnumerator r_ShowTempEffectV2(System.Action<Color> show, Color show_color, System.Action<Color> hide, Color hide_color, float time)
    {
        show(show_color);
        yield return (int)(time * 1000f);
        hide(hide_color);
    }

    // 等 wait 秒后跑 duration 秒的效果
    public static IEnumerator r_ShowTempEffectV2(System.Func<float, IEnumerator> effect, float wait, float duration)
    {
        if (wait > 0f)
            yield return (int)(wait * 1000f);
        yield return effect(duration);
    }
}
