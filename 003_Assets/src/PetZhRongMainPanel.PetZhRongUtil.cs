// The constants (child names, text keys) PetZhRongMainPanel reads from PetZhRongUtil: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class PetZhRongMainPanel
{
	static class PetZhRongUtil
	{
		const string HIDDEN = "<hidden>";

		public const string LBT_JSBW = HIDDEN + "1";
		public const string LBT_PET_BeiZhanDai = HIDDEN + "2";
		public const string LBT_PET_Grow = HIDDEN + "3";
		public const string LBT_PET_SGuard = HIDDEN + "4";
		public const string LBT_PET_Spirit = HIDDEN + "5";
		public const string LBT_PET_Sprite = HIDDEN + "6";
		public const string LBT_PET_Train = HIDDEN + "7";
		public const string LBT_PET_ZhRong = HIDDEN + "8";
	}
}
