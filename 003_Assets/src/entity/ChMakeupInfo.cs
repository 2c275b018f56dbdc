namespace entity
{
	/* 角色等级补偿信息 */
	public class ChMakeupInfo
	{
		public int id=0;//补偿信息id
		public bool is_reward = false;//是否已经领取补偿
		public int level = 0;//升级达到的级别
		public int num = 0;//补偿元宝数量
	}
}
