/*
 * Holds four extra integer fields that are kept apart from RandRewardPackBase and do not inherit
 * from it.
 */
namespace entity
{
	public class RandRewardPackBase__noclient{
		public int is_baodi;
		public int ch_level_min;
		public int ch_level_max;
		
		public int baowu_chip_equip_id;	
	}
}
