// The constants (child names, text keys) PetUpAutoSelSetPanel reads from ConstLang: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class PetUpAutoSelSetPanel
{
	static class ConstLang
	{
		const string HIDDEN = "<hidden>";

		public const string AUTO_SEL_SET_PET_BW_UPDATE = HIDDEN + "1";
		public const string AUTO_SEL_SET_PET_DRAGON_EQUIP = HIDDEN + "2";
		public const string AUTO_SEL_SET_PET_RUNE_UPDATE = HIDDEN + "3";
		public const string AUTO_SEL_SET_PET_UPDATE = HIDDEN + "4";
		public const string AUTO_SEL_SET_PK_EQUIP = HIDDEN + "5";
	}
}
