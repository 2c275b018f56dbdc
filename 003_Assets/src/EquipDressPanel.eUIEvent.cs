// The click id of EquipDressPanel's use button; the id is its own name.
partial class EquipDressPanel
{
	static class eUIEvent
	{
		public const string UseItem = "UseItem";
	}
}
