// The constants (child names, text keys) of ShengqiLogic that its file no longer holds: their text is
// not in the tree, so each one is the fixed placeholder (numbered).
partial class ShengqiLogic
{
	const string HIDDEN = "<hidden>";

	const string SH_BG = HIDDEN + "1";
}
