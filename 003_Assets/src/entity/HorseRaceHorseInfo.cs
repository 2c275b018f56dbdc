/*
 * State of one race horse in a session: odds, ordering, bet totals, the top bettor and own bet,
 * tab times and rank.
 */
namespace entity
{
	public class HorseRaceHorseInfo
	{
		public int session_id;
		public int horse_id;
		public int champion_cnt;
		public int state;
		public float odds;
		public int order_by;
		public int bet_total;
		public int bet_high_num;
		public string bet_high_nick;
		public int bet_my_num;
		public float[] arr_tab_time;
		public int rank;
	}
}
