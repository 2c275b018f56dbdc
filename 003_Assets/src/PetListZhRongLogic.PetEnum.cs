// The child-name prefix of PetListZhRongLogic's pet toggles: the slots it names by PetUtils.GetZhRongPetItemNameByBarId.
partial class PetListZhRongLogic
{
	static class PetEnum
	{
		public const string PetListToggle = "Pet_Text_Soul_Item_Name_";
	}
}
