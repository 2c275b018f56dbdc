using UnityEngine;

// 协程里用的定时: Set 之后计时中 (bLock), yield 它的返回值等待相应时间
public class Timer
{
    public bool bLock;
    public float end_time;

    public static Timer GetTimer()
    {
        return new Timer();
    }

    public object Set(float sec)
    {
        bLock = true;
        end_time = Time.time + sec;
        return (int)(sec * 1000f);
    }
}
