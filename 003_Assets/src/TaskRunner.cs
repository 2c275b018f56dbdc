using System.Collections.Generic;

/// <summary>
/// 一组属于同一个物件（或触发器）的 Task：统一更新、统一停止
/// </summary>
public class TaskRunner
{
    private readonly List<Task> _tasks = new List<Task>();

    /// <summary>
    /// 申请一个任务（属于场景，离开场景时停止）
    /// </summary>
    public Task AddTask()
    {
        Task task = new Task(false);
        _tasks.Add(task);
        return task;
    }

    public Task[] GetRunningTasks()
    {
        Update();
        return _tasks.ToArray();
    }

    /// <summary>
    /// 所有任务都已结束
    /// </summary>
    public bool IsDone
    {
        get
        {
            for (int i = 0; i < _tasks.Count; i++)
            {
                if (_tasks[i].IsRunning)
                    return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 去掉已经结束的任务（任务本身由 Task.UpdateAll 驱动）
    /// </summary>
    public void Update()
    {
        _tasks.RemoveAll(t => !t.IsRunning);
    }

    public void Stop()
    {
        Task[] tasks = _tasks.ToArray();
        _tasks.Clear();
        for (int i = 0; i < tasks.Length; i++)
        {
            tasks[i].Stop();
        }
    }
}
