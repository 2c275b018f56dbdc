namespace scenario
{
	// 剧情任务状态 (TaskInfo.state)
	public enum TaskState
	{
		Unknown,	// 未开始
		Start,		// 进行中
		Finish,		// 已完成
	}
}
