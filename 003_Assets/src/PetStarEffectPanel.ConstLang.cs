// The constants (child names, text keys) PetStarEffectPanel reads from ConstLang: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class PetStarEffectPanel
{
	static class ConstLang
	{
		const string HIDDEN = "<hidden>";

		public const string EFF_POINT = HIDDEN + "1";
		public const string STAR_EFFECT = HIDDEN + "2";
		public const string STAR_EFF_ATTR_PREFIX = HIDDEN + "3";
	}
}
