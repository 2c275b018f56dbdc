using System.Diagnostics;

/// <summary>
/// Stopwatch 计时的简写
/// </summary>
public static class StopwatchUtils
{
    public static void ResetAndStart(this Stopwatch sw)
    {
        sw.Reset();
        sw.Start();
    }

    // 停止并返回经过的毫秒数
    public static long StopAndGetTimeMs(this Stopwatch sw)
    {
        sw.Stop();
        return sw.ElapsedMilliseconds;
    }
}
