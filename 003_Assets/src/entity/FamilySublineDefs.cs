namespace entity
{
	/// <summary>
    /// 家族副本固定规则
	/// </summary>
	public class FamilySublineDefs
	{
		//开启活动的贡献度
		public const int FB_OPEN_EXP = 50;
		//开启活动的等级
		public const int FB_OPEN_LEVEL = 1;
		//光明阵营
		public const int GAME_TYPE_1 = 1;
		//黑暗阵营
		public const int GAME_TYPE_2 = 2;
		//游戏时间
		public const int GAME_TIME_LONG = 600;
		public const int zhuzi_hp_perc = 0;
		public const int GUANG_DEFENCE = 1;
		public const int GUANG_DOOR = 2;
		public const int GUANG_KING = 3;
		public const int YIN_DEFENCE = 11;
		public const int YIN_DOOR = 12;
		public const int YIN_KING = 13;
		// 阴阳玉据点", yin_points)   
		public object yin_points;
		// 随机刷怪点", monsters_point)   
		public object monsters_point;
		// 准备点", zhun_points)   
		public object zhun_points;
		// 光暗副本对应点", gunang_points)   
		public object gunang_points;
		// 主子阵营对应点", zh_zhu_points)   
		public object zh_zhu_points;
		// 副本1随机怪物刷新点", sub1_monsters_point)   
		public object sub1_monsters_point;
		// 传送点(副本准备点和结束点)", center_point)   
		public object center_point;
		
	}
}
