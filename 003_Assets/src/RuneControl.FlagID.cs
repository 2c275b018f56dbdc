// The red-dot flag id RuneControl sets; the id is its own name.
partial class RuneControl
{
	static class FlagID
	{
		public const string FUNC_RUNE = "FUNC_RUNE";
	}
}
