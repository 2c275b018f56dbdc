// The constants (child names, text keys) PetBasicInfoUILogic reads from RES_ID: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class PetBasicInfoUILogic
{
	static class RES_ID
	{
		const string HIDDEN = "<hidden>";

		public const string BTN_PET_CHUNRUN = HIDDEN + "1";
		public const string BTN_SELPLAYER = HIDDEN + "2";
	}
}
