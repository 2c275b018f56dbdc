// The item appearance type ShenqiTipsPanel shows its shenqi model with (ItemAppearData.item_type; 1 and 3 are drops).
partial class ShenqiTipsPanel
{
	static class appear_ext
	{
		public static class ItemType
		{
			public const byte Shenqi = 10;  // value not fixed by the code
		}
	}
}
