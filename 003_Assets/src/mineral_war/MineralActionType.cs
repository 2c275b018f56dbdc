namespace mineral_war
{
	// 点一个矿时可做的事
	public enum MineralActionType
	{
		FreeZhanLin,      // 占领无主的矿
		AttackZhanLine,   // 打下来占领
		AttackQuZhu,      // 打跑矿主
		AttackLueDuo,     // 掠夺
		YaoQinZhuZhang,   // 邀请驻守
		QuXiaoZhuZhang,   // 取消驻守
		FangQi,           // 放弃
	}
}
