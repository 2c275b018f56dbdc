// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class JiaZuNotice
{
	const string HIDDEN = "<hidden>";

	public const string FubenFinished = HIDDEN + "1";
	public const string Grade_Limit = HIDDEN + "2";
	public const string InputEmpty = HIDDEN + "3";
	public const string KickOut = HIDDEN + "4";
	public const string LeaveOrDisband = HIDDEN + "5";
	public const string NoFind = HIDDEN + "6";
	public const string NoRandomFamily = HIDDEN + "7";
	public const string NoticeAllPlayer = HIDDEN + "8";
	public const string ReallyLeave = HIDDEN + "9";
}
