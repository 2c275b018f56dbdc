using UnityEngine;

/// <summary>
/// 每帧的时间预算: 分帧执行的工作 (解析文件列表, 创建场景对象 ...) 在本帧用时超过 BudgetMs 后让出到下一帧
/// </summary>
public static class FrameTime
{
    public static float BudgetMs = 30f;

    static int _frame = -1;
    static float _frame_start;

    public static bool IsFrameTimeout
    {
        get
        {
            float now = Time.realtimeSinceStartup;
            if (Time.frameCount != _frame)
            {
                _frame = Time.frameCount;
                _frame_start = now;
                return false;
            }
            return (now - _frame_start) * 1000f > BudgetMs;
        }
    }
}
