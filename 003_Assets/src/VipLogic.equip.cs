// The rest of VipLogic: InitEquipItem passes equip.EquipItemAction.SHOW_TIPS where SetEquipBoxUI takes its
// show_min_stack_num; no file holds the value.
public partial class VipLogic
{
	static class equip
	{
		public static class EquipItemAction
		{
			public const int SHOW_TIPS = 2;	// value not fixed by the code (2: the slot's default)
		}
	}
}
