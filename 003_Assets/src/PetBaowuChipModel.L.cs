// The constants (child names, text keys) PetBaowuChipModel reads from L: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class PetBaowuChipModel
{
	static class L
	{
		const string HIDDEN = "<hidden>";

		public const string ERR_TITLE1 = HIDDEN + "1";
		public const string ERR_TITLE10 = HIDDEN + "2";
		public const string ERR_TITLE2 = HIDDEN + "3";
		public const string ERR_TITLE3 = HIDDEN + "4";
		public const string ERR_TITLE4 = HIDDEN + "5";
		public const string ERR_TITLE5 = HIDDEN + "6";
		public const string ERR_TITLE8 = HIDDEN + "7";
		public const string ERR_TITLE9 = HIDDEN + "8";
	}
}
