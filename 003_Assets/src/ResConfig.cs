// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class ResConfig
{
	const string HIDDEN = "<hidden>";

	public const string ADDI_HARM = HIDDEN + "1";
	public const string ADD_VALUE = HIDDEN + "2";
	public const string DEFENCE_MAGIC = HIDDEN + "3";
	public const string DEFENCE_PHY = HIDDEN + "4";
	public const string MAX_ATTACK = HIDDEN + "5";
	public const string MAX_HP = HIDDEN + "6";
	public const string MIN_ATTACK = HIDDEN + "7";
	public const string REDUCE_HARM = HIDDEN + "8";
	public const string YALONG_TIANFU_BUFFER_ADDI_HARM = HIDDEN + "9";
	public const string YALONG_TIANFU_BUFFER_ATTACK = HIDDEN + "10";
	public const string YALONG_TIANFU_BUFFER_DEFENCE_MAGIC = HIDDEN + "11";
	public const string YALONG_TIANFU_BUFFER_DEFENCE_PHY = HIDDEN + "12";
	public const string YALONG_TIANFU_BUFFER_HP = HIDDEN + "13";
	public const string YALONG_TIANFU_BUFFER_REDUCE_HARM = HIDDEN + "14";
}
