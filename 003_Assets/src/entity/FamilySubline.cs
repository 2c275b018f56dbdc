using System.Collections;

namespace entity
{
	/// <summary>
    /// 家族副本挑战阶段
	/// </summary>
	public class FamilySubline
	{
		// 唯一标识ID   
		public int   id;
		// 推荐战力星星数", star)
		public int   star;
		// 抽查战力", fight_capacity)
		public int   fight_capacity;
		// 奖励", reward)   
		public Hashtable reward;
		// 加入家族奖励", join_reward)   
		public Hashtable join_reward;
		
	}
}
