// The item-box style BaowuExchangeLogic draws with (equip_ext's strong_level slot).
partial class BaowuExchangeLogic
{
	static class equip_style_config
	{
		public const int xd_item_style = 0;  // value not fixed by the code
	}
}
