// The constants (child names, text keys) EquipTipsPanel reads from PanelId: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class EquipTipsPanel
{
	static class PanelId
	{
		const string HIDDEN = "<hidden>";

		public const string DragonStrong = HIDDEN + "1";
		public const string PetEquip = HIDDEN + "2";
	}
}
