using UnityEngine;

/// <summary>
/// 对象AI类型
/// </summary>
public enum ObjAIType
{
    /// <summary>
    /// 不确定
    /// </summary>
    Default = 0,
    /// <summary>
    /// 跟随
    /// </summary>
    Follow = 1,
    /// <summary>
    /// None Dynamic Monster Not Attack Main Character!
    /// </summary>
    Sleep= 2,
}
