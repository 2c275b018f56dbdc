// The resources opeGetPetLogic loads with its panel; their names are not in the tree, so each is its own name.
partial class opeGetPetLogic
{
	static class AssetPathDef
	{
		public const string ItemEqiupView = "ItemEqiupView";
		public const string MoneyExchangeItemTips = "MoneyExchangeItemTips";
	}
}
