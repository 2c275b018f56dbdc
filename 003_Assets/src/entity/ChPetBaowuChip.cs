/*
 * Plain data record of one chip stack a player holds, with its count and timestamps.
 */
namespace entity
{
	public class ChPetBaowuChip
	{
		public int id;
		public int cid;
		public int player_id;
		public int chip_equip_id;
		public int stack_num;
		public string created;
		public string updated;
	}
}
