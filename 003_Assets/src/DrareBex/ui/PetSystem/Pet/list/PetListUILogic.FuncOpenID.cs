// The ids PetListUILogic reads from FuncOpenID: their values are not in the tree, so each one is numbered in order.
partial class PetListUILogic
{
	static class FuncOpenID
	{
		public const int FUNCID_PET_HETI_USE_GOOUT = 1;
		public const int FUNCID_PET_INTENSIFY = 2;
		public const int FUNCID_PET_UPQUALITY = 3;
	}
}
