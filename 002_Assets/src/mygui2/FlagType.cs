namespace mygui2
{
	/// <summary>
	/// 红点的样式 (UILogic.AddFlag)
	/// </summary>
	public enum FlagType
	{
		None = 0,
		RedDot,			// 红点
		RedDotNumber,	// 带数字的红点
		Full,			// 已满
		New,			// 新
		lockGray,		// 灰色的锁
	}
}
