// The ids PetEquipControl reads from UIMenuOpenID: their values are not in the tree, so each one is numbered in order.
partial class PetEquipControl
{
	static class UIMenuOpenID
	{
		public const int MallID = 1;
		public const int PetEquipBWID = 2;
		public const int PetEquipJinglianID = 3;
	}
}
