// The constants (child names, text keys) PetStarEffectPanel reads from ConstConfigFieldName: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class PetStarEffectPanel
{
	static class ConstConfigFieldName
	{
		const string HIDDEN = "<hidden>";

		public const string EN_NAME = HIDDEN + "1";
		public const string STAR = HIDDEN + "2";
		public const string VALUE = HIDDEN + "3";
	}
}
