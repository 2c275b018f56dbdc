using System;
using UnityEngine;

// 颜色工具
public static class ColorUtils
{
    // Color -> "rrggbb" (文字色标 [rrggbb]...[-] 用)
    public static string ColorToHex(Color color)
    {
        return string.Format("{0:x2}{1:x2}{2:x2}", ToByte(color.r), ToByte(color.g), ToByte(color.b));
    }

    static int ToByte(float v)
    {
        return (int)Math.Round(Math.Max(0f, Math.Min(1f, v)) * 255f);
    }
}
