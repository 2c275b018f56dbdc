// The vip function MineralWarMineralPanel checks (VipControl.IsVipFuncOpen); literal ids elsewhere are 6 and 20.
partial class MineralWarMineralPanel
{
	static class VipFuncType
	{
		public const int BonusKill = 1001;  // value not fixed by the code
	}
}
