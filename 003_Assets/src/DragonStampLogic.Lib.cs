// The child names DragonStampLogic reads from Lib.Name: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
public partial class DragonStampLogic
{
	static class Lib
	{
		public static class Name
		{
			public const string TopBarHelpBtn = "<hidden>" + "Lib1";
		}
	}
}
