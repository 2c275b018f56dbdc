// The texts RoleAppearPanel reads from ConstString: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
public partial class RoleAppearPanel
{
	static class ConstString
	{
		const string HIDDEN = "<hidden>";

		public const string STR_REQ_ACTIVE_WING_CONFIRM_TITLE = HIDDEN + "1";
		public const string HORSE_EXPIRE_TIPS = HIDDEN + "2";
	}
}
