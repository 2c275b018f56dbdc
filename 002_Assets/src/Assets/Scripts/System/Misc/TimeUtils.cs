/*
 * Keeps a client clock and derives a server clock from it. The client clock is the wall time
 * captured at Init plus Unity's real-time counter. The server clock applies an offset learned from
 * one send/receive round trip in SetServerTime. UpdateFrame caches client and server milliseconds,
 * so every server-time and game-time read between two UpdateFrame calls gets the same value.
 * Server milliseconds become DateTime values by adding them to 1970-01-01 plus a whole-hour
 * timezone shift. The class also holds a clock-speed check against server timestamps, a per-key
 * rate limiter, time-scale setters and string formatting helpers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class TimeUtils
{
    /// <summary>
    /// Ten thousand DateTime ticks per millisecond.
    /// </summary>
    public const long TicksPerMs = TimeSpan.TicksPerMillisecond;

    /// <summary>
    /// Round-trip time in milliseconds, written by SetServerTime or SetDelay.
    /// </summary>
    public static long NetDelay = 0;

    #region Client

    private static long _start_tick = 0;
    private static float _start_time = 0f;
    /// <summary>
    /// Init must run before the client-time getters, otherwise they count from DateTime tick 0
    /// rather than from the current wall time.
    /// </summary>
    public static void Init()
    {
        _start_tick = DateTime.Now.Ticks;
        _start_time = Time.realtimeSinceStartup;
    }

    public static long GetClientTimeTicks()
    {
        float pass = Time.realtimeSinceStartup - _start_time;
        // Elapsed time is truncated to whole milliseconds before the conversion: 1.2345 s becomes
        // 1234 ms, which is 12,340,000 ticks.
        long delta = ((int)(pass * 1000)) * TicksPerMs;
        return _start_tick + delta;
    }

    public static long GetClientTimeMs()
    {
        return GetClientTimeTicks() / TimeSpan.TicksPerMillisecond;
    }

    /// <summary>
    /// Whole seconds since Init, truncated.
    /// </summary>
    public static int GetClientPassSec()
    {
        long now = GetClientTimeTicks();
        long delta = now - _start_tick;
        long sec = delta / TimeSpan.TicksPerMillisecond / 1000;
        return (int)sec;
    }
    #endregion

    #region Server
    /// <summary>
    /// Epoch that all server millisecond and second values count from.
    /// </summary>
    private static DateTime _server_base_time = new DateTime(1970, 1, 1);

    //当前帧
    private static long _frame_client_time_tick = 0;
    private static long _frame_client_time_ms = 0;
    private static long _frame_server_time_ms = 0;

    /// <summary>
    /// GetServerTimeMs and GetGameTimeMs return the values cached by the most recent call here, and
    /// 0 before the first call.
    /// </summary>
    public static void UpdateFrame()
    {
        _frame_client_time_tick = GetClientTimeTicks();
        _frame_client_time_ms = _frame_client_time_tick / TimeSpan.TicksPerMillisecond;
        _frame_server_time_ms = _frame_client_time_ms + _server_time_add_ms;
    }

    public static long GetServerTimeMs()
    {
        return _frame_server_time_ms;
    }

    public static int GetServerTimeSec()
    {
        return (int)(_frame_server_time_ms / 1000);
    }

    private static int _server_timezone = 0;
    private static long _server_time_add_ms = 0;
    private static long _server_time_add_tick = 0;

    /// <summary>
    /// Half the round trip is assumed for the return leg. If the client sent at 1000 ms and
    /// received at 1100, NetDelay is 100. A server send time of 5000 then gives 5050 at receipt, so
    /// the ms offset is 3950. The tick offset also carries the timezone hours through
    /// GetServerTick, while the ms offset does not.
    /// </summary>
    public static void SetServerTime(long client_send_ms, long server_send_ms, int timezone)
    {
        long client_recv_tick = GetClientTimeTicks();
        long client_recv_ms = client_recv_tick / TimeSpan.TicksPerMillisecond;

        NetDelay = client_recv_ms - client_send_ms;
        long server_recv_ms = server_send_ms + NetDelay / 2;

        long server_recv_tick = GetServerTick(server_recv_ms, timezone);

        _server_timezone = timezone;
        _server_time_add_ms = server_recv_ms - client_recv_ms;
        _server_time_add_tick = server_recv_tick - client_recv_tick;
    }

    public static int get_server_timezone()
    {
        return _server_timezone;
    }

    public static void SetDelay(int delay_ms)
    {
        NetDelay = delay_ms;
    }

    public static long GetServerTick(long server_ms, int timezone)
    {
        // Whole timezone hours are added in milliseconds, so timezone 8 adds 28,800,000 ms before
        // the value is converted to ticks.
        long timezone_ms = server_ms + timezone * 3600 * 1000;
        long timezone_tick = timezone_ms * TimeSpan.TicksPerMillisecond;
        long server_tick = _server_base_time.Ticks + timezone_tick;

        return server_tick;
    }
    #endregion

    #region UnityTime
    public static bool UseLocalGameTime = false;

    // 这一帧游戏时间的增量 (秒)
    public static float gmt_delta_time { get { return Time.deltaTime; } }

    /// <summary>
    /// UseLocalGameTime switches from the cached server time to Unity's scaled Time.time.
    /// </summary>
    public static long GetGameTimeMs()
    {
        if (UseLocalGameTime)
        {
            return (long)(Time.time * 1000);
        }
        return _frame_server_time_ms;
    }
    public static int GetGameTimeSec()
    {
        return (int)(GetGameTimeMs() / 1000);
    }

    /// <summary>
    /// Places a server timestamp on the game timeline by its distance from the current frame's
    /// server time. With a frame server time of 10000 and a target of 12500, the result is game
    /// time plus 2500.
    /// </summary>
    public static long ServerTime2GameTimeMs(long server_ms)
    {
        long pass_ms = server_ms - GetServerTimeMs();
        return GetGameTimeMs() + pass_ms;
    }

    /// <summary>
    /// The same distance is expressed in seconds and added to Time.time, so it lines up with Unity
    /// timers.
    /// </summary>
    public static float ServerTime2UnityTime(long server_ms)
    {
        long pass_ms = server_ms - GetServerTimeMs();
        return Time.time + pass_ms / 1000.0f;
    }
    #endregion


    #region Time
    /// <summary>
    /// Unlike GetServerTimeMs, this reads the clock now instead of the frame cache, and it includes
    /// the timezone shift.
    /// </summary>
    public static DateTime GetServerTimeAsDateTime()
    {
        long now_client_tick = GetClientTimeTicks();
        long now_server_tick = now_client_tick + _server_time_add_tick;
        return new DateTime(now_server_tick);
    }

    public static DateTime GetServerTimeAsDateTime_AtMs(long server_ms)
    {
        long server_tick = GetServerTick(server_ms, _server_timezone);
        return new DateTime(server_tick);
    }

    public static DateTime GetServerTimeAsDateTime_AtSec(int server_sec)
    {
        long server_ms = server_sec * 1000L;
        return GetServerTimeAsDateTime_AtMs(server_ms);
    }

    public static DateTime GetServerTimeAsDateTime_Offset(long offset_ms)
    {
        // The offset in milliseconds is added as ticks on top of the current timezone-shifted
        // server time.
        long now_client_tick = GetClientTimeTicks() + _server_time_add_tick + offset_ms * TimeSpan.TicksPerMillisecond;
        return new DateTime(now_client_tick);
    }

    /// <summary>
    /// Inverse of GetServerTick at second precision, removing the stored timezone hours.
    /// </summary>
    public static int GetServerTimeSecByDateTime(DateTime dt)
    {
        long server_tick = dt.Ticks;
        long timezone_tick = server_tick - _server_base_time.Ticks;
        long timezone_ms = timezone_tick /= TimeSpan.TicksPerMillisecond;
        long server_sec = timezone_ms / 1000;
        server_sec -= _server_timezone * 3600;
        return (int)server_sec;
    }

    /// <summary>
    /// The stamp is in seconds from the epoch, shifted by the stored timezone hours.
    /// </summary>
    public static DateTime GetTimeFromStamp(long stamp)
    {
        TimeSpan span = new TimeSpan(_server_timezone, 0, 0);
        DateTime dt = _server_base_time.AddSeconds(stamp) + span;
        return dt;
    }
    #endregion

    #region Check SpeedUp
    private static long _ts_last_send = 0;
    private static long _ts_last_recv = 0;
    private static long _ts_last_server = 0;

    public static void ResetTimeSpeed()
    {
        _ts_last_server = _ts_last_recv = _ts_last_send = 0;
    }

    /// <summary>
    /// Compares the client time from the previous receive to this send against the server time
    /// between the two server stamps. Client 2100 ms against server 2000 gives a rate of 1.05,
    /// which passes. Client 2200 against server 2000 gives 1.1, which fails and is logged. The
    /// first call (last_send 0) and gaps of 10 or less only record values.
    /// </summary>
    public static bool CheckTimeSpeed(long time_send, long time_server)
    {
        bool success = true;
        long time_recv = GetClientTimeMs();

        long last_send = _ts_last_send;
        long last_recv = _ts_last_recv;
        long send = time_send;
        long recv = time_recv;

        float client_pass = send - last_recv;
        float server_pass = time_server - _ts_last_server;
        if (last_send != 0 && client_pass > 10 && server_pass > 0)
        {
            float rate = client_pass / server_pass;
            if (rate > 1.05f)
            {
                success = false;
                Log.LogError("[REPORT]time speed error!  client_times:{0},{1},{2},{3}, server_times:{4},{5}, client_pass:{6}, server_pass:{7}, pass_rate:{8}",
                    last_send, last_recv, send, recv,
                    _ts_last_server, time_server,
                    client_pass, server_pass,
                    rate);
            }
        }

        // The stamps are stored whether or not the check passed, so each call measures only the
        // interval since the previous one.
        _ts_last_send = time_send;
        _ts_last_recv = time_recv;
        _ts_last_server = time_server;

        return success;
    }
    #endregion

    #region Misc
    /// <summary>
    /// Joins today's server date with a time-of-day string such as "12:00:00", parses the result,
    /// and returns its seconds from the epoch with the timezone hours removed.
    /// </summary>
    public static long ToStampByTimeStr(string time_str)
    {
        string date_str = Format_Date(GetServerTimeAsDateTime());
        long stamp = (long)(DateTime.Parse(date_str + " " + time_str) - _server_base_time).TotalSeconds - _server_timezone * 3600L;
        return stamp;
    }
    #endregion


    #region Format
    //时间格式化
    public const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
    public static string ToDateTimeStr(this DateTime dt)
    {
        return dt.ToString(DATE_TIME_FORMAT);
    }
    public static string ToTimeStr(this DateTime dt)
    {
        return dt.ToString("HH:mm:ss");
    }
    public static DateTime Parse_DateTime(string str)
    {
        return DateTime.Parse(str);
    }
    public static string Format_Date(DateTime dt)
    {
        return string.Format( "{0:yyyy-MM-dd}", dt);
    }
    public static string Format_DateTime(DateTime dt)
    {
        return string.Format("{0:yyyy-MM-dd HH:mm:ss}", dt);
    }
    public static string Format_MonthTime_ServerSec(int server_time_sec)
    {
        long server_time_ms = server_time_sec * 1000L;
        DateTime dt = GetServerTimeAsDateTime_AtMs(server_time_ms);
        return string.Format("{0:MM-dd HH:mm:ss}", dt);
    }
    public static string Format_DateTime_ServerSec(int server_time_sec)
    {
        long server_time_ms = server_time_sec * 1000L;
        DateTime dt = GetServerTimeAsDateTime_AtMs(server_time_ms);
        return string.Format("{0:yyyy-MM-dd HH:mm:ss}", dt);
    }
    public static string Format_Date_ServerSec(int server_time_sec)
    {
        long server_time_ms = server_time_sec * 1000L;
        DateTime dt = GetServerTimeAsDateTime_AtMs(server_time_ms);
        return string.Format("{0:yyyy-MM-dd}", dt);
    }
    public static string Format_DateHour(DateTime dt)
    {
        return string.Format("{0:HH:mm:ss}", dt);
    }
    /// <summary>
    /// Minutes and seconds are shown without padding: 125 gives 2'5" and 45 gives 45". Negative
    /// input is shown as 0".
    /// </summary>
    public static string Format_Time_Sec_XX(int sec)
    {
        if (sec < 0) sec = 0;
        if (sec >= 60)
        {
            return sec / 60 + "'" + (sec % 60) + "\"";
        }
        else
        {
            return sec + "\"";
        }
    }

    /// <summary>
    /// 3725 gives 01:02:05 with hours. Without hours it gives 62:05, because minutes are not
    /// wrapped at 60.
    /// </summary>
    public static string Format_Time_By_Seconds(int seconds, bool hasHour)
    {
        if (seconds < 0) seconds = 0;
        if (hasHour)
        {
            int hour = seconds / 3600;
            seconds -= hour * 3600;
            int m = seconds / 60;
            seconds -= m * 60;
            int s = seconds;
            return string.Format("{0:D2}:{1:D2}:{2:D2}", hour, m, s);
        }
        else
        {
            int m = seconds / 60;
            seconds -= m * 60;
            int s = seconds;
            return string.Format("{0:D2}:{1:D2}", m, s);
        }   
    }

	/// <summary>
	/// The hour field is shown only when nonzero: 3725 gives 01:02:05 and 125 gives 02:05.
	/// </summary>
	public static string Format_Time_By_Seconds(int seconds)
    {
        if (seconds < 0) seconds = 0;
        int hour = seconds / 3600;
        seconds -= hour * 3600;
        int m = seconds / 60;
        seconds -= m * 60;
        if (hour > 0)
            return string.Format("{0:D2}:{1:D2}:{2:D2}", hour, m, seconds);
        else
            return string.Format("{0:D2}:{1:D2}", m, seconds);
    }

    /// <summary>
    /// Picks a day label relative to the current server time: tomorrow, the day after, or
    /// yesterday, each requiring both the time span and the day-of-month difference to agree.
    /// Otherwise it falls back to day, month/day or year/month/day text decided against the local
    /// DateTime.Now, and then appends HH:mm.
    /// </summary>
    public static string DateTimeToDisplayStr(DateTime datetime)
    {
        DateTime nowTime = GetServerTimeAsDateTime();
        String dispStr = "";
        if (datetime > nowTime && (datetime - nowTime).TotalDays < 2 && datetime.Day - nowTime.Day == 1)  //明天
        {
            dispStr = Lang.GetString("datetime_006");
        }
        else if (datetime > nowTime && (datetime - nowTime).TotalDays < 3 && datetime.Day - nowTime.Day == 2)  //后天
        {
            dispStr = Lang.GetString("datetime_007");
        }
        else if (nowTime > datetime && (nowTime - datetime).TotalDays < 2 && nowTime.Day - datetime.Day == 1)  //昨天
        {
            dispStr = Lang.GetString("datetime_002");
        }
        else if (datetime.Day == nowTime.Day && (datetime - nowTime).TotalDays == 0)
        {
            dispStr = Lang.GetString("datetime_001");//"今天";
        }
        else if (datetime.Year == System.DateTime.Now.Year)
        {
            if (datetime.Month == System.DateTime.Now.Month)
            {
                if(datetime.Day == System.DateTime.Now.Day)
                    dispStr = Lang.GetString("datetime_001");
                else
                    dispStr = Lang.GetString("datetime_003", datetime.Day);
            }
            else
                dispStr = Lang.GetString("datetime_004", datetime.Month, datetime.Day);
        }
        else
        {
            dispStr = Lang.GetString("datetime_005", datetime.Year, datetime.Month, datetime.Day);
        }
        dispStr = dispStr + "  " + string.Format("{0:d2}:{1:d2}", datetime.Hour, datetime.Minute);
        return dispStr;
    }
    #endregion

    #region Misc

    public static int CheckFreq_LastWaitTimeSec = 0;

    private static Dictionary<object, int> _freq_last_times = new Dictionary<object, int>();
    /// <summary>
    /// Per-key throttle measured in milliseconds of Time.time, and the time is stored only on
    /// success. With duration 3000, last success at 10000 and now 11200, the wait is 1800 ms, so
    /// the call returns false and sets CheckFreq_LastWaitTimeSec to 2. An unseen key counts as last
    /// used at 0 ms.
    /// </summary>
    public static bool CheckFreq(object key, int duration)
    {
        int last_time;
        if (!_freq_last_times.TryGetValue(key, out last_time))
            last_time = 0;

        int now_time = (int)(Time.time * 1000);
        int delta_time = now_time - last_time;
        int wait_time = duration - delta_time;
        if (wait_time <= 0)
        {
            _freq_last_times[key] = now_time;
            return true;
        }
        else
        {
            CheckFreq_LastWaitTimeSec = Mathf.CeilToInt(wait_time / 1000f);
            return false;
        }
    }

    public static void ResumeTimeScale()
    {
        // The scale is assigned and logged only when it actually changes.
        if (Time.timeScale != 1f)
        {
            Log.LogGameState("ResumeTimeScale, scale:{0}", 1);
            Time.timeScale = 1f;
        }
    }
    public static void SetTimeScale(float scale)
    {
        if (Time.timeScale != scale)
        {
            Log.LogGameState("SetTimeScale, scale:{0}", scale);
            Time.timeScale = scale;
        }
    }

    //今天之前
    public static bool isBeforeToday(long dtime)
    {
        DateTime curTimeSpace = new DateTime();
        curTimeSpace = GetTimeFromStamp(dtime);

        DateTime curTime = GetServerTimeAsDateTime();
        // Midnight of the current server date. The stamp, shifted by the timezone, counts as
        // before today when it precedes this moment.
        DateTime curTimeZero = new DateTime(curTime.Year, curTime.Month, curTime.Day, 0, 0, 0, 0);

        return curTimeSpace < curTimeZero;
    }

    //今天
    public static bool isSameToday(long dtime)
    {
        DateTime curTimeSpace = new DateTime();
        curTimeSpace = GetTimeFromStamp(dtime);
        DateTime curTime = GetServerTimeAsDateTime();
        DateTime curTimeZero = new DateTime(curTime.Year, curTime.Month, curTime.Day, 0, 0, 0, 0);

        // Both times are cut to midnight, so only the calendar date is compared.
        DateTime curTimeSpaceZero = new DateTime(curTimeSpace.Year, curTimeSpace.Month, curTimeSpace.Day, 0, 0, 0, 0);
        return curTimeSpaceZero == curTimeZero;
    }

    public static int GetTodaySpace(long dtime)
    {
        DateTime curTimeSpace = new DateTime();
        curTimeSpace = GetTimeFromStamp(dtime);

        DateTime curTime = GetServerTimeAsDateTime();
        DateTime curTimeZero = new DateTime(curTime.Year, curTime.Month, curTime.Day, 0, 0, 0, 0);

        DateTime curTimeSpaceZero = new DateTime(curTimeSpace.Year, curTimeSpace.Month, curTimeSpace.Day, 0, 0, 0, 0);
        // Difference in calendar days: a stamp on tomorrow's server date gives 1, and one on
        // yesterday's gives -1.
        int space = (curTimeSpaceZero - curTimeZero).Days;

        return space;
    }

    public static DateTime GetServerBeijingTime()
    {
        // Uses a fixed +8 hour zone rather than the stored server timezone.
        long server_tick = GetServerTick(GetServerTimeMs(), 8);
        return new DateTime(server_tick);
    }

    //北京时间转成游戏时间
    public static DateTime BeijingTimeToServerTime(DateTime beijing)
    {
        // Shifts by the server zone minus 8 hours: with a server timezone of 9, 3600 seconds are
        // added.
        int dis = (_server_timezone  - 8)* 3600;
        return beijing.AddSeconds(dis);
    }
    #endregion
}
