namespace entity
{
	/// <summary>
	/// 角色一个任务的信息
	/// </summary>
	public class CharacterTask
	{
		public int task_id;
		public int status;
		public int need_cnt;
		public int fin_cnt;
		public TaskBase task_base;
	}
}
