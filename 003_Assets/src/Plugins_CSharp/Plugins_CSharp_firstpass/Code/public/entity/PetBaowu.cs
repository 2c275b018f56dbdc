
/*
 * Plain data record of four integer fields for one PetBaowu level.
 */
namespace entity
{
	public class PetBaowu
	{
		public int level;

		public int eat_exp;

		public int need_exp;

		public int total_exp;
	}
}
