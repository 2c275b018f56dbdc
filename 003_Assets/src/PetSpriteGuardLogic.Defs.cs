// The constants (child names, text keys) PetSpriteGuardLogic reads from Defs: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class PetSpriteGuardLogic
{
	static class Defs
	{
		const string HIDDEN = "<hidden>";

		public const string SLASH = HIDDEN + "1";
		public const string UI_ALL_EFFECT = HIDDEN + "2";
		public const string UI_EFFECTS_BOX0 = HIDDEN + "3";
		public const string UI_EFFECTS_BOX001 = HIDDEN + "4";
		public const string UI_EFFECT_DESC = HIDDEN + "5";
		public const string UI_EQUIP_BOX = HIDDEN + "6";
		public const string UI_NEED_SILVER = HIDDEN + "7";
		public const string UI_RIGHT_ARROW = HIDDEN + "8";
		public const string UI_RIGHT_BOX = HIDDEN + "9";
		public const string UI_TOP_LEFT_BOX = HIDDEN + "10";
		public const string UI_TOP_RIGHT_BOX = HIDDEN + "11";
	}
}
