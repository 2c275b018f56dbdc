using UnityEngine;

// 在 duration 秒内从 from 线性变到 to
public class LinearTween
{
    public System.Func<Vector3, Vector3, float, Vector3> lerp;
    public Vector3 from;
    public Vector3 to;
    public float duration;

    public Vector3 Evaluate(float time)
    {
        return lerp(from, to, duration > 0f ? Mathf.Clamp01(time / duration) : 1f);
    }
}
