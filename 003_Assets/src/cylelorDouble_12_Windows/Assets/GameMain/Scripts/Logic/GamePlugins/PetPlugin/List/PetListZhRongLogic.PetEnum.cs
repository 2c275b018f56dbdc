// The child-name prefix of PetListZhRongLogic's pet toggles; the prefix is its own name.
partial class PetListZhRongLogic
{
	static class PetEnum
	{
		public const string PetListToggle = "PetListToggle";
	}
}
