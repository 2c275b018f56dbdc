// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class KeyConfig
{
	const string HIDDEN = "<hidden>";

	public const string Rune_GH_Hash_Con = HIDDEN + "1";
	public const string Rune_GH_Hash_Pos = HIDDEN + "2";
	public const string Rune_GP_Hash_Key = HIDDEN + "3";
	public const string WUXUE_FEN_FA_PHY = HIDDEN + "4";
	public const string WUXUE_TYPE_K = HIDDEN + "5";
	public const string WUXUE_TYPE_POS = HIDDEN + "6";
}
