using UnityEngine;

/// <summary>
/// 场景坐标的小工具：场景平面是 xz，二维坐标 (x, y) 对应 (x, z)
/// </summary>
public static class VectorUtils
{
    /// <summary>
    /// 平面（xz）上的距离，不计高度
    /// </summary>
    public static float Distance2D(Vector3 a, Vector3 b)
    {
        float dx = a.x - b.x;
        float dz = a.z - b.z;
        return Mathf.Sqrt(dx * dx + dz * dz);
    }

    public static float Distance2D(Vector2 a, Vector2 b)
    {
        return Vector2.Distance(a, b);
    }

    /// <summary>
    /// 二维坐标转成场景坐标（高度为 0）
    /// </summary>
    public static Vector3 VECTOR3(Vector2 v)
    {
        return new Vector3(v.x, 0f, v.y);
    }

    public static Vector2 XZ(Vector3 v)
    {
        return new Vector2(v.x, v.z);
    }

    // 二维坐标转成场景坐标（高度为 0）
    public static Vector3 Vec3(this Vector2 v)
    {
        return VECTOR3(v);
    }

    // y 分量
    public static float getY(this Vector3 v)
    {
        return v.y;
    }
}
