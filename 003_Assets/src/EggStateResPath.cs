// The resource paths of the egg states (normal, advanced) matcheggLogic reads: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
public static class EggStateResPath
{
	const string HIDDEN = "<hidden>";

	public const string EggStateNormal = HIDDEN + "1";
	public const string AdvancedEggState = HIDDEN + "2";
}
