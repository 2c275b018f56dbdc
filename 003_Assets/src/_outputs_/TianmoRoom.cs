/*
 * Plain record of one room's scene, status code and expiry, lay, winner and untyped team maps,
 * with no logic.
 */
using UnityEngine;

namespace entity
{
	public class TianmoRoom
	{
		public	int	scene_ins_id;
		public	int	scene_id;
		public	int	status;
		public	int	status_expire;
		public	int	lay;
		public	int	win_team_id;
		public	int	pass_time;
		public	object	teams;
		public	object	cid2teamid;

		public 	int	group_id;
		public  bool is_kickout;
	}
}
