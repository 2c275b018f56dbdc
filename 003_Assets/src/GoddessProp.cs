// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class GoddessProp
{
	const string HIDDEN = "<hidden>";

	public const string GODEFFECT_PRE_STR = HIDDEN + "1";
	public const string GODTEMP_OPENHIDE_PRE_ATTRKEY = HIDDEN + "2";
	public const string GOD_PROPERTY_PREFIX = HIDDEN + "3";
	public const string PERCENT_Name = HIDDEN + "4";
}
