// The sprite folder EquipTipsContentUILogic takes the equip title frames from; its name is not in the tree, so it is its own name.
partial class EquipTipsContentUILogic
{
	static class Path
	{
		public const string EQUIP_ATLAS_DIR = "EQUIP_ATLAS_DIR/";
	}
}
