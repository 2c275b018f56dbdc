// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class ShellConfig
{
	const string HIDDEN = "<hidden>";

	public const string sEffectFormat = HIDDEN + "1";
}
