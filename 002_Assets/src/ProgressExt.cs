using UnityEngine;

// IProgress 的进度比例 (0~1)
public static class ProgressExt
{
    public static float GetRate(this IProgress prog)
    {
        float total = prog.GetTotal();
        if (total <= 0) return 0;
        return Mathf.Clamp01(prog.GetLoaded() / total);
    }
}
