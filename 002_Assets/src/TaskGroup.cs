using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 一组按名字管理的 Task (界面的动态效果等): 同名的新任务替换旧的, 界面隐藏时一起停止
/// </summary>
public class TaskGroup
{
    Dictionary<string, Task> _tasks = new Dictionary<string, Task>();
    List<string> _tmp_names = new List<string>();

    public Task AddTask(string name, IEnumerator fn)
    {
        Task task = GetTask(name, true);
        task.Start(fn);
        return task;
    }

    public Task GetTask(string name, bool create)
    {
        Task task;
        if (!_tasks.TryGetValue(name, out task) && create)
        {
            task = new Task(true);
            _tasks.Add(name, task);
        }
        return task;
    }

    public void StopTask(string name)
    {
        Task task;
        if (_tasks.TryGetValue(name, out task))
            task.Stop();
    }

    public bool IsRunning(string name)
    {
        Task task;
        return _tasks.TryGetValue(name, out task) && task.IsRunning;
    }

    public int Count { get { return _tasks.Count; } }

    public void Stop()
    {
        foreach (var task in _tasks.Values)
            task.Stop();
        _tasks.Clear();
    }

    // 清掉已结束的任务
    public void Update()
    {
        _tmp_names.Clear();
        foreach (var kv in _tasks)
        {
            if (!kv.Value.IsRunning)
                _tmp_names.Add(kv.Key);
        }
        foreach (var name in _tmp_names)
            _tasks.Remove(name);
        _tmp_names.Clear();
    }
}
