using System;

/// <summary>
/// 平面上的线段计算
/// </summary>
public static class LineUtils
{
    // 点 (px, py) 到线段 (x1, y1)-(x2, y2) 的距离
    public static float PointToLineDistance(float x1, float y1, float x2, float y2, float px, float py)
    {
        float dx = x2 - x1;
        float dy = y2 - y1;
        float len2 = dx * dx + dy * dy;
        float t = len2 > 0 ? ((px - x1) * dx + (py - y1) * dy) / len2 : 0;
        if (t < 0) t = 0;
        else if (t > 1) t = 1;
        float ex = x1 + t * dx - px;
        float ey = y1 + t * dy - py;
        return (float)Math.Sqrt(ex * ex + ey * ey);
    }
}
