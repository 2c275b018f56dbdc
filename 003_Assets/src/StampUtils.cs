// 龙印激活条件的类别 (与 DragonActiveType 同值: 巨龙等级, 神兵等级, 前一阶龙印, 装备强化(星)等级)
public static class StampUtils
{
	public const int ACT_COND_DRAGONLEVEL = 4;
	public const int ACT_COND_DRAGONSHENBINLEVEL = 5;
	public const int ACT_COND_DRAGONSTAMP = 6;
	public const int ACT_COND_EQUIPSTRONGLEVEL = 7;
}
