// The ids PetZhRongMainPanel reads from Fun_idx: their values are not in the tree, so each one is numbered in order.
partial class PetZhRongMainPanel
{
	static class Fun_idx
	{
		public const int PET_SGuard = 1;
		public const int PET_Secret = 2;
		public const int PET_Sprite = 3;
		public const int PET_Twostar = 4;
		public const int PET_Upgrade = 5;
		public const int PET_ZhRong = 6;
	}
}
