/////////////////////////////////////////////////////////////
// Automatic gengerate - do not modify
/////////////////////////////////////////////////////////////

namespace entity
{
	public class MonsterSkillAiDefs
	{
		public const int TRIGGER_ID_FOR_HP_PERCENT = 1;		// 血量触发
		public const int TRIGGER_ID_FOR_DEAD = 2;		// 死亡触发
		public const int TRIGGER_ID_FOR_DISTANCE = 3;		// 距离触发
		public const int TRIGGER_ID_FOR_STUN = 4;		// 眩晕触发
		public const int TRIGGER_ID_FOR_HAS_MONSTER = 5;	// 有怪物存在

		public const int DISTANCE_TYPE_FOR_INSIDE = 1; // 玩家在AI范围内
		public const int DISTANCE_TYPE_FOR_OUTSIDE = 2; // 玩家处于AI范围外

		public const int QI_QUNGONG_INTERVAL_MSEC = 500;	// 气功法则专用的射线检测间隔
		public const int QI_YUNXUAN_QUNGONG_INTERVAL_MSEC = 1000;	// 气功法则专用的射线检测间隔 - 缩圈时

	}
}
