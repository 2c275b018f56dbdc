// The z layer PetUpgradeLogic plays its effects at (UILogic.PlayEffect's z).
partial class PetUpgradeLogic
{
	static class RenderQueue
	{
		public const int UI4 = -5;  // value not fixed by the code: PlayEffect's default z
	}
}
