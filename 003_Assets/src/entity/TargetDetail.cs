namespace entity
{
	public class TargetDetail
	{
		public int id;
		public int peerage;					// 爵位等级
		public string target_title;			// 目标标题
		public int target_type;				// 目标类型
		public int target_value1;			// 目标数值1
		public int target_value2;			// 目标数值2
		public string intro;				// 目标描述
		public int strong_type;				// 强化类型1,强化 2.精工 3.生产
		public int is_schedule_visible;		// 是否在进度页面可见
		public int op_code;					// 跳转编号
		public string pic;					// 图片
	}
}
