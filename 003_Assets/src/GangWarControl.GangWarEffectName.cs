// The main-UI effects GangWarControl plays; their resource names are not in the tree, so each is its own name.
partial class GangWarControl
{
	static class GangWarEffectName
	{
		public const string KilledTitle = "KilledTitle";
		public const string NextWave = "NextWave";
	}
}
