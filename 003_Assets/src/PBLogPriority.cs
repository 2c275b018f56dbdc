// IPBLogger.WriteLog 的日志优先级（第二个参数）
public static class PBLogPriority
{
    public const string DEBUG = "debug";
}
