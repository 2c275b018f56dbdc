// The sort order PetChipLogic asks PackageModel.SortItemList for (its item-type slot; the list sorts by its own rule).
partial class PetChipLogic
{
	static class EquipType
	{
		public const int ORDER_QUALITY = 1;  // value not fixed by the code
	}
}
