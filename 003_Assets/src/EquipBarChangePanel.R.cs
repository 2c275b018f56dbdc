// The constants (child names, text keys) EquipBarChangePanel reads from R: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class EquipBarChangePanel
{
	static class R
	{
		const string HIDDEN = "<hidden>";

		public const string JingLing_zhuangbeibaoshilv_1002 = HIDDEN + "1";
		public const string JingLing_zhuangbeibaoshilv_3002 = HIDDEN + "2";
	}
}
