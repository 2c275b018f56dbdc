using UnityEngine;

/// <summary>
/// 攻击结果类型
/// </summary>
public enum ObjResultType
{
    /// <summary>
    /// 客户端
    /// </summary>
    by_client = 0,
    /// <summary>
    /// 服务端
    /// </summary>
    by_server = 1
}
