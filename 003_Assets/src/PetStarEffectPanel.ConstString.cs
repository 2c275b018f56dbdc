// The constants (child names, text keys) PetStarEffectPanel reads from ConstString: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class PetStarEffectPanel
{
	static class ConstString
	{
		const string HIDDEN = "<hidden>";

		public const string CH_SEP = HIDDEN + "1";
		public const string CH_SEP1 = HIDDEN + "2";
		public const string CH_SEP2 = HIDDEN + "3";
		public const string SPACE = HIDDEN + "4";
		public const string STAR_EFF_FILL = HIDDEN + "5";
	}
}
