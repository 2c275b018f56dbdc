namespace entity
{
	/// <summary>
    /// 家族固定规则
	/// </summary>
	public class FamilyDefs
	{
		//一级传承
		public const int QUALITY_1 = 1;
		//二级传承
		public const int QUALITY_2 = 2;
		//开启1级传承传输消耗1000000铜钱
		public const int QUALITY_1_SILVER = 1000000;
		//一级传承成员数3
		public const int MEMBER_NUM_1 = 3;
		//二级传承成员数5
		public const int MEMBER_NUM_2 = 5;
		//浇灌祖先，增加传承本次贡献给传承经验值的百分比
		public const int JIAOGUAN_EXP = 10;
		//可以浇灌次数
		public const int WATER_TIMES_1 = 3;
		public const int WATER_TIMES_2 = 5;
		// 可以浇灌次数", quality_2_watering_times)   
		public object quality_2_watering_times;
		// 传承可以容纳玩家数", quality_2_member_num)   
		public object quality_2_member_num;
		
	}
}
