// The constants (child names, text keys) EquipDressPanel reads from ePanelChildName: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class EquipDressPanel
{
	static class ePanelChildName
	{
		const string HIDDEN = "<hidden>";

		public const string EquipAttribute = HIDDEN + "1";
		public const string EquipList = HIDDEN + "2";
		public const string EquipName = HIDDEN + "3";
		public const string EquipTitle = HIDDEN + "4";
		public const string EquipZhuangbeiTitle = HIDDEN + "5";
		public const string Icon = HIDDEN + "6";
		public const string Jewel = HIDDEN + "7";
		public const string Lock = HIDDEN + "8";
		public const string NoEquip = HIDDEN + "9";
		public const string Num = HIDDEN + "10";
		public const string OldEquipName = HIDDEN + "11";
		public const string QualityBg = HIDDEN + "12";
		public const string ScrollView = HIDDEN + "13";
		public const string UseBtn = HIDDEN + "14";
		public const string ZhuangbeiTitle = HIDDEN + "15";
	}
}
