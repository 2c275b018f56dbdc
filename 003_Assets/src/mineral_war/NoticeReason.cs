namespace mineral_war
{
	// 谁要矿战的通知 (每个原因一个开关)
	public enum NoticeReason
	{
		WorldPanel,
		CityPanel,
		FightScene,
	}
}
