// The strings the files read from Const. S06..S10 (Lang keys and a log format of the tree-message input panel) are
// text the tree does not hold, so each is the fixed placeholder (numbered by its own name); RedFlag_root is the
// prefix of a red-flag owner id (DHH fruit), named by itself.
public static class Const
{
	const string HIDDEN = "<hidden>";

	public const string S06 = HIDDEN + "06";
	public const string S08 = HIDDEN + "08";
	public const string S09 = HIDDEN + "09";
	public const string S10 = HIDDEN + "10";

	public const string RedFlag_root = "RedFlag_root";
}
