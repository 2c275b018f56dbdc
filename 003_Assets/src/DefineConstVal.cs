// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class DefineConstVal
{
	const string HIDDEN = "<hidden>";

	public const string C_MINUS = HIDDEN + "1";
	public const string C_SLIVER = HIDDEN + "2";
	public const string C_STAR = HIDDEN + "3";
}
