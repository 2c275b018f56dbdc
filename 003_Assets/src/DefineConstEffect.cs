// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class DefineConstEffect
{
	const string HIDDEN = "<hidden>";

	public const string C_DRAGON_EFFECT_ATK = HIDDEN + "1";
	public const string C_DRAGON_EFFECT_CRI = HIDDEN + "2";
	public const string C_DRAGON_EFFECT_DEF = HIDDEN + "3";
	public const string C_DRAGON_EFFECT_HP = HIDDEN + "4";
}
