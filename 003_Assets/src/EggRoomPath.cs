// The picture path of the egg room matcheggLogic shows: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
public static class EggRoomPath
{
	const string HIDDEN = "<hidden>";

	public const string path = HIDDEN + "1";
}
