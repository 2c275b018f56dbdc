// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class StarBox
{
	const string HIDDEN = "<hidden>";

	public const string PathItem = HIDDEN + "1";
	public const string PathPer = HIDDEN + "2";
	public const string PathPoi = HIDDEN + "3";
	public const string PathPrefix = HIDDEN + "4";
}
