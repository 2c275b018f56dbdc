using UnityEngine;

/// <summary>
/// 复活配置
/// </summary>
public class ReliveConf
{
    /// <summary>
    /// 复活消耗钻石
    /// </summary>
    public bool MoneyRelive;
    /// <summary>
    /// 自动复活到某一个已购复活点
    /// </summary>
    public int AutoRelivePlace;
    /// <summary>
    /// 显示转轮读取
    /// </summary>
    public bool ShowLoadingRelive;
    /// <summary>
    /// 复活点坐标
    /// </summary>
    public Vector2 RelivePos;
    /// <summary>
    /// 本地复活时间
    /// </summary>
    public int localReliveTime;
}
