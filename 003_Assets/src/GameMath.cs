using UnityEngine;

// 曲线运动的计算
public static class GameMath
{
    // 二次贝塞尔曲线: p0 起点, p1 控制点, p2 终点, t 0..1
    public static Vector3 BezierCurve2(Vector3 p0, Vector3 p1, Vector3 p2, float t)
    {
        float u = 1f - t;
        return u * u * p0 + 2f * u * t * p1 + t * t * p2;
    }
}
