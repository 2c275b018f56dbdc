// The constants (child names, text keys) PetXianjiFanhuanPanel reads from UI_BindName: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class PetXianjiFanhuanPanel
{
	static class UI_BindName
	{
		const string HIDDEN = "<hidden>";

		public const string equip_list = HIDDEN + "1";
		public const string item_box = HIDDEN + "2";
		public const string item_box_quality = HIDDEN + "3";
		public const string pet_pic = HIDDEN + "4";
	}
}
