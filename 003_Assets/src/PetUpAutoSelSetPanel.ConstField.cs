// The constants (child names, text keys) PetUpAutoSelSetPanel reads from ConstField: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class PetUpAutoSelSetPanel
{
	static class ConstField
	{
		const string HIDDEN = "<hidden>";

		public const string DATA = HIDDEN + "1";
		public const string INDEX = HIDDEN + "2";
		public const string NAME = HIDDEN + "3";
	}
}
