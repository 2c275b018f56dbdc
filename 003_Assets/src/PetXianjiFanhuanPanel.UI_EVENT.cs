// The constants (child names, text keys) PetXianjiFanhuanPanel reads from UI_EVENT: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class PetXianjiFanhuanPanel
{
	static class UI_EVENT
	{
		const string HIDDEN = "<hidden>";

		public const string CLOSE = HIDDEN + "1";
		public const string CONTINUE_XIANJI = HIDDEN + "2";
	}
}
