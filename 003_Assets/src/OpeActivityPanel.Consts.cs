// The constants OpeActivityPanel reads without defining them (the group its page logics hang under, the prefix of a
// page's prefab by panel type, the id its OnChange waits for): their text is not in the tree,
// so each one is the fixed placeholder (numbered).
public partial class OpeActivityPanel
{
	const string HIDDEN = "<hidden>";

	const string LOGIC_GRP_NAME = HIDDEN + "1";
	const string MENU_ITEM_CLS = HIDDEN + "2";
	const string GC_MSG_HIDING = HIDDEN + "3";
}
