using UnityEngine;

/// <summary>
/// 对象模型品质
/// </summary>
public enum ObjModelQuality
{
    /// <summary>
    /// 默认
    /// </summary>
    Default = 0,
    /// <summary>
    /// 高品质
    /// </summary>
    High = 1,
    /// <summary>
    /// 低品质
    /// </summary>
    Low = 2
}
