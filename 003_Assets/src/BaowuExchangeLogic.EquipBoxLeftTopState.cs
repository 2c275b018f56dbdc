// The left-top mark of BaowuExchangeLogic's item boxes (equip_ext's show_min_stack_num slot).
partial class BaowuExchangeLogic
{
	static class EquipBoxLeftTopState
	{
		public const int None = 0;  // value not fixed by the code
	}
}
