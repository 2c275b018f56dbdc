using UnityEngine;

/// <summary>
/// 粒子特效的工具函数
/// </summary>
public static class ParticleSystemUtils
{
    // 打开/关闭物体及其子物体上所有粒子的发射
    public static void EnableEmission(GameObject go, bool enable)
    {
        if (go == null)
            return;
        foreach (var ps in go.GetComponentsInChildren<ParticleSystem>(true))
            ps.enableEmission = enable;
    }
}
