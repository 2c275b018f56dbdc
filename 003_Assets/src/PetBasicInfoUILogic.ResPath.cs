// The names PetBasicInfoUILogic reads from ResPath (room, images, the panel a tab pops): their text is not in
// the tree, so each one is the fixed placeholder; images by number id go through the hidden-string stand-in.
partial class PetBasicInfoUILogic
{
	static class ResPath
	{
		const string HIDDEN = "<hidden>";

		public const string AppearRoom = HIDDEN + "1";

		public static string FormatImg(int id)
		{
			return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
		}

		public static string GetPopPanel(int index)
		{
			return HIDDEN + "2";
		}
	}
}
