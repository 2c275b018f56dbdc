namespace entity
{
	/// <summary>
	/// 角色一个任务的信息
	/// </summary>
	public class CharacterTask
	{
		// 进行中
		public const int STATUS_INPROGRESS = 1;
		// 已完成, 待交付
		public const int STATUS_DONE = 2;
		// 可接取
		public const int STATUS_CAN_ACCEPT = 12;
		// 等级不足, 未解锁
		public const int STATUS_NOT_READY = 13;

		public int task_id;
		public int status;
		public int need_cnt;
		public int fin_cnt;
		public TaskBase task_base;
	}
}
