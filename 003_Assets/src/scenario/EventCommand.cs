namespace scenario
{
    /// <summary>
    /// 剧情触发器的事件命令, 以 ToString() 写入 TriggerBase.cmd
    /// </summary>
    public enum EventCommand
    {
        Start,
        SceneEnter,
        StateChange,
        ObjectsDead,
        BoxEnter,
        BoxLeave,
        BoxEnterObj,
        BoxLevelObj,
        BoxStay,
        GameEvent,
        BossEvent,
        TouchObject,
        RunTrigger,
    }
}
