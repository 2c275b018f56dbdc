// The constants (child names, text keys) EquipJewelMixtureLogic reads from UIEventParam: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class EquipJewelMixtureLogic
{
	static class UIEventParam
	{
		const string HIDDEN = "<hidden>";

		public const string default_tips = HIDDEN + "1";
		public const string do_mixture = HIDDEN + "2";
		public const string gold_tips = HIDDEN + "3";
		public const string jewel_add_exp_mix = HIDDEN + "4";
		public const string jewel_ctrl_slider = HIDDEN + "5";
		public const string jewel_def_mix = HIDDEN + "6";
		public const string jewel_drop_mix = HIDDEN + "7";
		public const string jewel_forward_mix = HIDDEN + "8";
		public const string jewel_guard_mix = HIDDEN + "9";
		public const string jewel_icon = HIDDEN + "10";
		public const string jewel_items = HIDDEN + "11";
		public const string jewel_lev = HIDDEN + "12";
		public const string jewel_list = HIDDEN + "13";
		public const string jewel_lucky_mix = HIDDEN + "14";
		public const string jewel_magic_mix = HIDDEN + "15";
		public const string jewel_num_set = HIDDEN + "16";
		public const string jewel_sel = HIDDEN + "17";
		public const string jewel_sel_mix = HIDDEN + "18";
		public const string jewel_type_tips = HIDDEN + "19";
		public const string lb_jewel_mix = HIDDEN + "20";
		public const string lb_mix_name = HIDDEN + "21";
		public const string lb_num = HIDDEN + "22";
		public const string lk_jewel_max_level = HIDDEN + "23";
		public const string lk_need_consume_gold = HIDDEN + "24";
		public const string lk_not_mixture_tips = HIDDEN + "25";
		public const string lk_use_gold = HIDDEN + "26";
		public const string lst_jewels = HIDDEN + "27";
		public const string mix_num = HIDDEN + "28";
		public const string mix_num_add_one = HIDDEN + "29";
		public const string mix_num_input = HIDDEN + "30";
		public const string mix_num_sub_one = HIDDEN + "31";
		public const string mix_sel_lev = HIDDEN + "32";
		public const string mix_set = HIDDEN + "33";
		public const string mix_set_range = HIDDEN + "34";
		public const string mixture_types = HIDDEN + "35";
		public const string need_gold = HIDDEN + "36";
		public const string rb_jewel_item = HIDDEN + "37";
		public const string rb_jewel_type = HIDDEN + "38";
		public const string rb_mixture_type = HIDDEN + "39";
		public const string rb_mixture_type1 = HIDDEN + "40";
		public const string remind_tips = HIDDEN + "41";
		public const string tag_jewel = HIDDEN + "42";
		public const string txt_mix_default = HIDDEN + "43";
	}
}
