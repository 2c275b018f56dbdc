// The text key of the button EquipChaosControl flags; the key is its own name.
partial class EquipChaosControl
{
	static class TEXT
	{
		public const string EQUIP_CHAOS_BTN = "EQUIP_CHAOS_BTN";
	}
}
