// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class TipData
{
	const string HIDDEN = "<hidden>";

	public const string FLAG_ID = HIDDEN + "1";
}
