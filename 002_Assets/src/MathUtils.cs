using UnityEngine;

/// <summary>
/// 数学工具: 比例, 角度, 平面距离, 随机
/// </summary>
public static class MathUtils
{
    // Stand-in for one more spelling of the obfuscator's hidden-string routine (the encoded text as argument):
    // like sIUofD4GjFdvBpIyHZ.AiVF0Wc6T it decodes nothing and returns the one fixed placeholder.
    public static string Dec(string encoded)
    {
        return "<hidden>";
    }

    static System.Random s_random = new System.Random();

    // 摇晃角度: 每 period 秒来回摆一次, 幅度 max_angle 度
    public static float GetShakeAngle(float time, float period, float max_angle)
    {
        return Mathf.Sin(time / period * 2f * Mathf.PI) * max_angle;
    }

    // cur/max, 限定在 0~1, max 为 0 时为 0
    public static float GetRate(float cur, float max)
    {
        if (max <= 0) return 0;
        return Mathf.Clamp01(cur / max);
    }

    // 两个角度（度）之间最近的距离, 0..180
    public static float DegreeDistance(float a, float b)
    {
        return Mathf.Abs(Mathf.DeltaAngle(a, b));
    }

    // 两个角度（度）之间最近的差, -180..180
    public static float DiffDegree(float a, float b)
    {
        return Mathf.DeltaAngle(a, b);
    }

    // 从 (x0, y0) 沿角度 angle (同 XZ2Degree: 从 +z 转向 +x) 走 distance
    public static void GetPosition(float x0, float y0, float angle, float distance, ref float x, ref float y)
    {
        float rad = angle * Mathf.Deg2Rad;
        x = x0 + Mathf.Sin(rad) * distance;
        y = y0 + Mathf.Cos(rad) * distance;
    }

    // 以 angle 为中心左右交替, 每次偏 step 度, 直到 max_angle, 依次给出距离 dist 处的点
    public static System.Collections.Generic.IEnumerable<Vector2> ForeachPosByAngle(float x0, float y0, float dist, float angle, float step, float max_angle)
    {
        float x = 0f, y = 0f;
        for (float d = step; d <= max_angle; d += step)
        {
            GetPosition(x0, y0, angle + d, dist, ref x, ref y);
            yield return new Vector2(x, y);
            GetPosition(x0, y0, angle - d, dist, ref x, ref y);
            yield return new Vector2(x, y);
        }
    }

    // xz 平面上的方向 -> 角度 (z 轴为 0 度, 顺时针, 0~360)
    public static float XZ2Degree(float x, float z)
    {
        float deg = Mathf.Atan2(x, z) * Mathf.Rad2Deg;
        if (deg < 0) deg += 360f;
        return deg;
    }

    // 把角度归到 step 个方向之一 (返回方向序号)
    public static int GetAngleStep(float degree, int step)
    {
        float d = 360f / step;
        degree = (degree % 360f + 360f) % 360f;
        return ((int)Mathf.Floor((degree + d / 2) / d)) % step;
    }

    public static float Distance(float x0, float y0, float x1, float y1)
    {
        float dx = x1 - x0, dy = y1 - y0;
        return Mathf.Sqrt(dx * dx + dy * dy);
    }

    public static float Distance2D(Vector3 a, Vector3 b)
    {
        float dx = a.x - b.x, dz = a.z - b.z;
        return Mathf.Sqrt(dx * dx + dz * dz);
    }

    public static bool IsNearBy2D(Vector3 a, Vector3 b, float dist)
    {
        float dx = a.x - b.x, dz = a.z - b.z;
        return dx * dx + dz * dz <= dist * dist;
    }

    // [min, max)
    public static int GetRandom(int min, int max)
    {
        lock (s_random)
            return max > min ? s_random.Next(min, max) : min;
    }

    public static int GetRandomIndex(int count)
    {
        return GetRandom(0, count);
    }

    // 按权重 probs 随机出一个下标 (权重和为 0 时返回 probs.Length)
    public static int GetRandomIndex(int[] probs)
    {
        int sum = 0;
        for (int i = 0; i < probs.Length; i++)
            sum += probs[i];
        int r = GetRandom(0, sum);
        for (int i = 0; i < probs.Length; i++)
        {
            r -= probs[i];
            if (r < 0)
                return i;
        }
        return probs.Length;
    }

    // 数组中随机取一个元素
    public static T GetRandom<T>(T[] arr)
    {
        return arr[GetRandomIndex(arr.Length)];
    }

    // 以概率 prob ([0, 1]) 返回 true
    public static bool TestRand01(float prob)
    {
        lock (s_random)
            return s_random.NextDouble() < prob;
    }
}
