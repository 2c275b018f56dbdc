namespace entity
{
	public class TargetOperate
	{
		public int id;		// 跳转编号
		public int strong_type;			// 强化类型1,强化 2.精工 3.生产
		public string strong_name;		// 强化名称
		public int op_code;				// 操作编号
		public string op_name;			// 操作名称
		public int level;				// 证物,这一级必须未完成
		public string pic;				// 图片
	}
}
