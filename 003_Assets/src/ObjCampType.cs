using System;
using UnityEngine;

/// <summary>
/// 对象阵营
/// </summary>
public enum ObjCampType:uint
{
    /// <summary>
    /// 无
    /// </summary>
    None = 0,
    /// <summary>
    /// 敌人
    /// </summary>
    Enemy = 1 << 0,
    /// <summary>
    /// 友好
    /// </summary>
    Friend = 1<<1,
    /// <summary>
    /// 中立
    /// </summary>
    Neutral= 1<<2,
    /// <summary>
    /// 所有
    /// </summary>
    All = UInt32.MaxValue,
}
