// The constants (child names, text keys) EquipJewelExchangeLogic reads from EI: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class EquipJewelExchangeLogic
{
	/// <summary>
	/// A nested class defaults to private, so only EquipJewelExchangeLogic can read these names.
	/// </summary>
	static class EI
	{
		/// <summary>
		/// Every member is const, so HIDDEN plus a number is joined at compile time into one string
		/// per member.
		/// </summary>
		const string HIDDEN = "<hidden>";

		/// <summary>
		/// The suffixes 1 to 31 keep every value distinct; a new entry needs an unused number, or
		/// two names would share one string.
		/// </summary>
		public const string BageInterChange = HIDDEN + "1";
		public const string BoShi = HIDDEN + "2";
		public const string BtnBaoshi = HIDDEN + "3";
		public const string BtnChange = HIDDEN + "4";
		public const string BtnClose = HIDDEN + "5";
		public const string BtnConfirm = HIDDEN + "6";
		public const string BtnOperateBaoshi = HIDDEN + "7";
		public const string BtnRule = HIDDEN + "8";
		public const string Byje = HIDDEN + "9";
		public const string CardLabel = HIDDEN + "10";
		public const string Cskjsyk = HIDDEN + "11";
		public const string ExchangeConsume = HIDDEN + "12";
		public const string GoldLabel = HIDDEN + "13";
		public const string InputChange = HIDDEN + "14";
		public const string InputEchangeNum = HIDDEN + "15";
		public const string JewelListGroup = HIDDEN + "16";
		public const string JewelType2401 = HIDDEN + "17";
		public const string JewelType2402 = HIDDEN + "18";
		public const string JewelTypeHide = HIDDEN + "19";
		public const string JifenNumberTip = HIDDEN + "20";
		public const string Listbaoshi = HIDDEN + "21";
		public const string LogExchangeNum = HIDDEN + "22";
		public const string LogOnChange = HIDDEN + "23";
		public const string Mjhc = HIDDEN + "24";
		public const string Ncgj = HIDDEN + "25";
		public const string Nghj = HIDDEN + "26";
		public const string ScrollRect = HIDDEN + "27";
		public const string ToggleGroup = HIDDEN + "28";
		public const string Txtnull = HIDDEN + "29";
		public const string Xjjl = HIDDEN + "30";
		public const string Zxyx = HIDDEN + "31";
	}
}
