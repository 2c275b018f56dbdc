// The sprite and child names of the pet-egg matching panel matcheggLogic reads: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
public static class UiResPath
{
	const string HIDDEN = "<hidden>";

	public const string lock_Sprite = HIDDEN + "1";
	public const string matcheggLable = HIDDEN + "2";
	public const string matcheggbtn1 = HIDDEN + "3";
	public const string matcheggbtn2 = HIDDEN + "4";
	public const string matcheggMatchbtn = HIDDEN + "5";
	public const string matcheggbtnShop = HIDDEN + "6";
}
