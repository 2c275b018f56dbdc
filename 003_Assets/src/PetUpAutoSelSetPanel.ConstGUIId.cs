// The constants (child names, text keys) PetUpAutoSelSetPanel reads from ConstGUIId: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class PetUpAutoSelSetPanel
{
	static class ConstGUIId
	{
		const string HIDDEN = "<hidden>";

		public const string BUTTON_CLOSE = HIDDEN + "1";
		public const string NAME = HIDDEN + "2";
		public const string PET_AUTO_SEL_SET_ITEM_LIST = HIDDEN + "3";
		public const string TITLE = HIDDEN + "4";
	}
}
