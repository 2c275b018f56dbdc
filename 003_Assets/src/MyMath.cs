using UnityEngine;

// 位置的小计算
public static class MyMath
{
    // center 周围 min_dist..max_dist 的环上随机一点 (平面)
    public static Vector3 GetRandomPos(Vector3 center, float min_dist, float max_dist)
    {
        float a = Random.Range(0f, Mathf.PI * 2f);
        float d = Random.Range(min_dist, max_dist);
        return center + new Vector3(Mathf.Sin(a), 0f, Mathf.Cos(a)) * d;
    }
}
