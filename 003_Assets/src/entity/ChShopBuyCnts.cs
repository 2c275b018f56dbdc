/*
 * Holds an int update_time beside a single bool cnts flag.
 */
namespace entity
{
	public class ChShopBuyCnts
	{		
		public int update_time;
		public bool cnts;
	}
}
