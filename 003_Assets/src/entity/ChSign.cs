/*
 * Sign-in day counts and times, plus a second day count and last day pair in the 8days fields.
 */
namespace entity
{
	public class ChSign
	{
		public int signed_days_num;
		public int last_signed_day;
		public int login_time;
		public int accum_time;
		
		//新七日登记领奖记录
		public int signed_8days_num;
		public int last_signed_8day;
		
	}
}
