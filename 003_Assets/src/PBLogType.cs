// IPBLogger.WriteLog 的日志级别
public static class PBLogType
{
    public const string PB_LOG_TRACE = "trace";
    public const string LOGTYPE_BYTEBUF = "bytebuf";
    public const string NET = "net";
}
