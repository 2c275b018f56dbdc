/*
 * Plain record of start_time, total and unused cgold, and a piggys flag.
 */
namespace entity
{
	/* 角色招财猫信息 */
	public class ChLuckyCat
	{
		public int start_time=0;
		public int total_cgold=0;
		public int unuse_cgold=0;
		public bool piggys=false;
	}
}
