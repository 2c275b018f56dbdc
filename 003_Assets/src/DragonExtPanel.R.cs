// The constants (child names) DragonExtPanel reads from R: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
public partial class DragonExtPanel
{
	static class R
	{
		const string HIDDEN = "<hidden>";

		public const string dragon_ext_attrib_next_root = HIDDEN + "1";
		public const string dragon_ext_attrib_next_text = HIDDEN + "2";
		public const string dragon_ext_attrib_reach_level_text = HIDDEN + "3";
		public const string dragon_ext_attrib_reach_max_root = HIDDEN + "4";
		public const string dragon_ext_attrib_reach_max_text = HIDDEN + "5";
		public const string dragon_ext_attrib_reach_none_root = HIDDEN + "6";
		public const string dragon_ext_attrib_reach_root = HIDDEN + "7";
		public const string dragon_ext_attrib_reach_star_text = HIDDEN + "8";
	}
}
