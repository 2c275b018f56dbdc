/*
 * Boss room state; seven fields are typed object, among them teams and harm_list, so readers must
 * cast them to whatever type was stored, and a wrong cast throws.
 */
namespace entity
{
	public class TianmoBossRoom
	{
		public int lay;
		public int scene_ins_id;
		public int status;
		public int status_expire;
		public object teams;
		public int win_team_id;
		public object history_team_ids;
		public int history_team_num;
		public object cid2teamid;
		public int killed_boss_gcid;
		public int killed_boss_gpid;
		public object harm_list;
		public object toplist;
		public object tianshen_opened_ids;
		public object ts_cur_opened_info;
		public int now_enter_max_lay;
	}
}
