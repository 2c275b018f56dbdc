using UnityEngine;

/// <summary>
/// 按设备能力选默认画质: 内存少于 LOW_MEM_MB 的设备为低内存, 减少缓存与特效
/// </summary>
public static class QualityUtils
{
    public const int LOW_MEM_MB = 1536;

    static float _mipmap_bias;

    public static bool IsLowMem
    {
        get { return SystemInfo.systemMemorySize > 0 && SystemInfo.systemMemorySize < LOW_MEM_MB; }
    }

    public static bool SupportFog
    {
        get { return !IsLowMem; }
    }

    // 画质级别: 0 低, 1 中, 2 高
    public static int GetDefaultQualityLevel()
    {
        int mem = SystemInfo.systemMemorySize;
        if (mem > 0 && mem < LOW_MEM_MB) return 0;
        if (mem > 0 && mem < 3072) return 1;
        return 2;
    }

    // 贴图质量: 0 全尺寸, 1 半尺寸
    public static int GetDefaultTextureQuality()
    {
        return IsLowMem ? 1 : 0;
    }

    public static float MipmapBias { get { return _mipmap_bias; } }

    public static void DebugSetMipmapBias(float bias)
    {
        _mipmap_bias = bias;
        Log.LogInfo("QualityUtils.DebugSetMipmapBias:{0}", bias);
    }
}
