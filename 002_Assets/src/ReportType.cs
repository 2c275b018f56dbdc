// 上报的种类
public enum ReportType
{
    State,
    Error,
    SysInfo,
    Phase,
    Crash,
}
