using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 属于当前场景的协程: 离开场景 (Stop) 时全部停止。
/// Sync 登记的回调在下一次 Update (PluginApp.Update 每帧调用) 时在主循环里执行。
/// </summary>
public static class SceneTask
{
    static List<Action> s_sync_list = new List<Action>();

    // 新建一个属于场景的 Task (未启动)
    public static Task Add()
    {
        return new Task(false);
    }

    public static Task Run(IEnumerator fn)
    {
        Task task = Add();
        task.Start(fn);
        return task;
    }

    public static void Sync(Action act)
    {
        lock (s_sync_list)
            s_sync_list.Add(act);
    }

    public static void Update()
    {
        Action[] list;
        lock (s_sync_list)
        {
            if (s_sync_list.Count == 0)
                return;
            list = s_sync_list.ToArray();
            s_sync_list.Clear();
        }
        foreach (var act in list)
        {
            try
            {
                act();
            }
            catch (Exception e)
            {
                MyExpception.HandleException(e);
            }
        }
    }

    // 离开场景: 停止所有属于场景的 Task
    public static void Stop()
    {
        Task.StopAll(false);
        lock (s_sync_list)
            s_sync_list.Clear();
    }
}
