// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class Anims
{
	const string HIDDEN = "<hidden>";

	public const string happy_for = HIDDEN + "1";
	public const string love_1_in = HIDDEN + "2";
	public const string love_2_in = HIDDEN + "3";
	public const string love_3_in = HIDDEN + "4";
	public const string op_start = HIDDEN + "5";
	public const string talk_in = HIDDEN + "6";
	public const string wow = HIDDEN + "7";
}
