using System.Collections;
using System.Collections.Generic;

// 按名字只跑一次的任务: 同名的任务还在跑时不再开新的
public static class TaskEx
{
	static Dictionary<string, Task> s_tasks = new Dictionary<string, Task>();

	public static Task RunOnce(IEnumerator fn, string name)
	{
		Task task;
		if (s_tasks.TryGetValue(name, out task) && task.IsRunning)
			return task;
		task = Task.Run(fn);
		s_tasks[name] = task;
		return task;
	}
}
