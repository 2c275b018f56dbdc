using System;
public class WanfaGoalInfo
{
    /// <summary>
    /// 目标描述
    /// </summary>
    public string desc;
    /// <summary>
    /// 用于表示时间目标
    /// </summary>
    public Func<string> get_remain_time;
}
