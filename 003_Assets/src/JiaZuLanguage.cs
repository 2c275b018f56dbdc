// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class JiaZuLanguage
{
	const string HIDDEN = "<hidden>";

	public const string HelpJiaZuFuben = HIDDEN + "1";
	public const string InputFamilyName = HIDDEN + "2";
	public const string ModifyJiazuName = HIDDEN + "3";
	public const string SearchFamily = HIDDEN + "4";
	public const string SetJiazuName = HIDDEN + "5";
}
