// The constants (child names, text keys) EquipTipsPanel reads from PanelId: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class EquipTipsPanel
{
	// 关闭按钮的子节点名 (name as value)
	const string CLOSE_PANEL_NAME = "CLOSE_PANEL_NAME";

	static class PanelId
	{
		const string HIDDEN = "<hidden>";

		public const string DragonStrong = HIDDEN + "1";
		public const string PetEquip = HIDDEN + "2";
	}
}
