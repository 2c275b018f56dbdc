/*
 * Tracks a timed task's id, end time, status and targets.
 */
using System.Collections.Generic;

// 限时，客户端id不区分轮回，这是服务端跟客户端的区别
namespace entity
{
	public class TaskLimit
	{
		public int task_id;
		public int end_time;
		public int status; // 1:待接取 2:接取中 4:已完成
		public List<TaskLimitTarget> arr_target;
	}
}
