// The pet kind PetFightHtSelPanel lists; PetControl.GetEnChangeFightPets takes it as the pet id to leave out.
partial class PetFightHtSelPanel
{
	static class FightPetType
	{
		public const int FIGHT = 0;  // value not fixed by the code: no pet id is 0, so none is left out
	}
}
