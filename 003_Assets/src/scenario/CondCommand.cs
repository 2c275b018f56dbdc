namespace scenario
{
    /// <summary>
    /// 剧情触发器的条件命令, 由 TriggerBase.cmd 的字符串解析而来 (EnumUtils.Parse)
    /// </summary>
    public enum CondCommand
    {
        None,
        Invalid,
        State,
        HasTask,
        IsAllDead,
    }
}
