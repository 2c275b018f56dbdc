// The strings the tree-message input panel reads from Const (Lang keys, a log format): their text is not in the tree,
// so each one is the fixed placeholder (numbered by its own name).
public static class Const
{
	const string HIDDEN = "<hidden>";

	public const string S06 = HIDDEN + "06";
	public const string S08 = HIDDEN + "08";
	public const string S09 = HIDDEN + "09";
	public const string S10 = HIDDEN + "10";
}
