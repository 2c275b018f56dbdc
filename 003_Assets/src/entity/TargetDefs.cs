// 王者征途的相关定义
namespace entity
{
	public class TargetDefs
	{
		// 目标状态
		public const int TARGET_STATUS_DEFAULT = 0;		// 默认状态(显示界面，可领取的时候，自动领取)
		public const int TARGET_STATUS_FINISHED = 1;	// 已完成领取

		// 目标类型
		public const int TARGET_TYPE_CHARACTER_LEVEL = 1;		// 人物等级
		public const int TARGET_TYPE_CHARACTER_FC = 2;			// 人物战力
		public const int TARGET_TYPE_ZHANSHALI = 3;				// 战沙力
		public const int TARGET_TYPE_STRONG = 4;				// 装备强化等级
		public const int TARGET_TYPE_BS = 5;					// 宝石等级
		public const int TARGET_TYPE_HORSE = 6;					// 坐骑等级
		public const int TARGET_TYPE_PET = 7;					// 魔宠等级
		public const int TARGET_TYPE_JINLIAN = 8;				// 神铸
		public const int TARGET_TYPE_STAR = 9;					// 假星历

		// 需要广播
		public const int TARGET_NEED_BROADCAST = 12;
		// 目标最大等级
		public const int TARGET_MAX_LEVEL = 31;
	}
}
