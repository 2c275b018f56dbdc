namespace scenario
{
    /// <summary>
    /// TriggerRunner 的运行状态
    /// </summary>
    public enum RunnerState
    {
        Idle,
        Runing,
    }
}
