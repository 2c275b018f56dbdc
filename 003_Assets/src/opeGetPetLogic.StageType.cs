// The constants (child names, text keys) opeGetPetLogic reads from StageType: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class opeGetPetLogic
{
	static class StageType
	{
		const string HIDDEN = "<hidden>";

		public const string Border = HIDDEN + "1";
		public const string Card = HIDDEN + "2";
		public const string Picture = HIDDEN + "3";
	}
}
