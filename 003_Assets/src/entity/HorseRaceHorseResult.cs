/*
 * Race outcome for one horse: award totals as floats, with begin and end times as ints.
 */
namespace entity
{
	public class HorseRaceHorseResult
	{
		public int horse_id;
		public float award_total;
		public float award_high_num;
		public int award_high_nick;
		public int begin_time;
		public int end_time;
	}
}
