/*
 * Per-scene record of the lowest fight capacity that passed it: that player's cid, nick, level and
 * prof, and the capacity itself.
 */
using UnityEngine;

namespace entity
{
    public class TollgatePassInfo
	{
		public	int	scene_id;
		public	int	pass_min_fc_prof;
		public	int	pass_min_fc_cid;
		public	string	pass_min_fc_nick;
		public	int	pass_min_fc_level;
		public	int	pass_min_fc;
		public	string	created;
		public	string	updated;
	}
}
