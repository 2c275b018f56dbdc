using entity;

public partial class RuneDressPanel
{
	private partial class CLItemData
	{
		public CLItemData(ChEquip ch_equip, int in_bar_id, string pet_nick, bool is_match_suit)
		{
			this.ch_equip = ch_equip;
			this.in_bar_id = in_bar_id;
			this.pet_nick = pet_nick;
			this.is_match_suit = is_match_suit;
		}
	}
}
