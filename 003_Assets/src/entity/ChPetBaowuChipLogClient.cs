/*
 * Slimmer form of the chip log that keeps cids and nicknames for both sides but drops player ids
 * and all counts.
 */
namespace entity
{
	public class ChPetBaowuChipLogClient
	{
		public int id;
		public int get_cid;
		public string get_nick;
		
		public int lost_cid;
		public string lost_nick;
		

		public int chip_equip_id;
		public string chip_equip_title;

		public int op_id;
		public string created;
	}
}
