// The resource paths of the pet-egg matching scene (eggs, opening effects, the room) matcheggLogic reads: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
public static class MatchEggResPath
{
	const string HIDDEN = "<hidden>";

	public const string MATCHEGGS = HIDDEN + "1";
	public const string NORMAL_EGGOPEN = HIDDEN + "2";
	public const string ADVANCE_EGGOPEN = HIDDEN + "3";
	public const string MAITCHEGGROOM = HIDDEN + "4";
	public const string REDAY_EFFECT = HIDDEN + "5";
}
