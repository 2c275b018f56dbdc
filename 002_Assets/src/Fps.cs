/*
 * Measures frame rate in two ways. Fps counts Update calls until more than one second of unscaled
 * time has passed, then keeps that count. FpsEx also records each frame's duration in milliseconds
 * in DataStatistics, so it can derive average, minimum and maximum rates.
 */
using UnityEngine;

public class Fps
{
    float _time;
    int _count;
    int _fps;

    public void Update()
    {
        ++_count;
        if (Time.unscaledTime - _time > 1.0f)
        {
            _time = Time.unscaledTime;
            _fps = _count;
            _count = 0;
        }
    }

    public int fps
    {
        get { return _fps; }
    }
}

public class FpsEx
{
    float _time_last;
    DataStatistics _stat;

    float _fps_start = 0;
    int _fps_count = 0;

    int _fps;

    public FpsEx(int num_frame)
    {
        _time_last = Time.realtimeSinceStartup;
        _stat = new DataStatistics(num_frame);
    }

    public void Update()
    {
        float t = Time.realtimeSinceStartup;
        // The elapsed time is rounded up to whole milliseconds, so 16.2 ms becomes 17, which gives
        // 1000/17 = 58 fps.
        int t2 = Mathf.CeilToInt((t - _time_last) * 1000);
        _time_last = t;

        // Frames with no measurable elapsed time are not recorded.
        if (t2 <= 0) return;

        _stat.AddValue(t2);

        if (t - _fps_start > 1)
        {
            _fps_start = t;
            _fps = _fps_count;
            _fps_count = 0;
        }

        ++_fps_count;
    }

    int GetFps(float time)
    {
        return time == 0 ? 0 : (int)(1000 / time);
    }

    public int AvgFps { get { return GetFps(_stat.AvgValue); } }
    public int Fps { get { return _fps; } }
    /// <summary>
    /// The lowest rate comes from the longest frame time and the highest rate from the shortest, so
    /// the Min and Max sources are swapped here.
    /// </summary>
    public int MinFps { get { return GetFps(_stat.MaxValue); } }
    public int MaxFps { get { return GetFps(_stat.MinValue); } }

    public int MinTime { get { return (int)_stat.MinValue; } }
    public int AvgTime { get { return (int)_stat.AvgValue; } }
    public int MaxTime { get { return (int)_stat.MaxValue; } }
}
