/*
 * Star totals and used stars, plus a star count, a gx id and its level.
 */
namespace entity
{
	public class ChStar
	{	
		public int id;
		public int total_star;
		public int used_star;
		public int star_num;
		public int gx_id;
		public int gx_level;
	}
}
