// The equip-box size WingListView draws its items at (equip_ext.SetEquipBoxUI's show_min_stack_num slot).
partial class WingListView
{
	static class et_size
	{
		public const int Equip_Small = 2;  // value not fixed by the code: the slot's default
	}
}
