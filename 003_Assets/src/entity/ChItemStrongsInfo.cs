/*
 * Plain holder of the reached levels and next-level counts for the jewel, strong and jl tracks;
 * all start at zero.
 */
namespace entity
{
	/* 角色宝石强化信息 */
	public class ChItemStrongsInfo
	{
		public int reach_jewel_lev = 0;
		public int next_jewel_lev_cnt = 0;
		public int reach_strong_lev = 0;
		public int next_strong_lev_cnt = 0;
		public int reach_jl_lev = 0;
		public int next_jl_lev_cnt = 0;
	}
}
