// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class AlterHorseFuncID
{
	const string HIDDEN = "<hidden>";

	public const string CanHorse = HIDDEN + "1";
	public const string TrainRed = HIDDEN + "2";
}
