/*
 * Record of one chip transfer between a getting side and a losing side, keeping each side's cid,
 * pid, nickname and count, plus the chip, its title and amount, and an op_id.
 */
namespace entity
{
	public class ChPetBaowuChipLog
	{
		public int id;
		public int get_cid;
		public int get_pid;
		public string get_nick;
		public int lost_cid;
		public int lost_pid;
		public string lost_nick;
		public int op_id;
		public int chip_equip_id;
		public string chip_equip_title;
		public int chip_equip_num;
		public int get_ch_now_num;
		public int lost_ch_now_num;
		public string created;		
		
	}
}
