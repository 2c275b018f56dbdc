// The common buttons PetHuanhuaFanhuanPanel names by nameof (the child name is the member's name).
partial class PetHuanhuaFanhuanPanel
{
	enum CommonButtonIDs
	{
		CLOSE,
	}
}
