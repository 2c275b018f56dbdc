namespace entity
{
	// 装备(饰品)强化所需银币比例
	public class StrongSilverRatioBase
	{
		public int id;
		public int equip_sort_id;			// 装备类型 100 ~ 500
		public int prof;					// 职业 100 ~ 600
		public float ratio1;				// A
		public float ratio2;				// B
		public float ratio3;				// C
		public int level_min;				// 最低等级
		public int level_max;				// 最高等级
	}
}
