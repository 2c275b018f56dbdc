// The constants (child names) GoddessTempHeadLogic reads from Data: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
public partial class GoddessTempHeadLogic
{
	static class Data
	{
		const string HIDDEN = "<hidden>";

		public static class c_key_nor
		{
			public const string ef_selecthead = HIDDEN + "1";
			public const string go_lock = HIDDEN + "2";
			public const string head_add = HIDDEN + "3";
			public const string head_in = HIDDEN + "4";
			public const string head_list_go = HIDDEN + "5";
			public const string head_outpet = HIDDEN + "6";
			public const string head_pet = HIDDEN + "7";
			public const string head_role = HIDDEN + "8";
			public const string img_frame = HIDDEN + "9";
			public const string img_head = HIDDEN + "10";
			public const string img_lock = HIDDEN + "11";
			public const string img_select = HIDDEN + "12";
			public const string log_tempup_red = HIDDEN + "13";
			public const string pet_level = HIDDEN + "14";
			public const string req_tempshengqi_red = HIDDEN + "15";
			public const string req_tempup_red = HIDDEN + "16";
			public const string text_shownum = HIDDEN + "17";
		}
	}
}
