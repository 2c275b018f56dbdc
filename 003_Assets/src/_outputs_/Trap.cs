/*
 * Plain trap record: AOI id and type, x/y position, nick, expiry, next play time and parent AOI
 * id.
 */
using UnityEngine;

namespace entity
{
   public class Trap
	{
		public	int	aoi_id;
		public	int	aoi_type;
		public	int	x;
		public	int	y;
		public	string	nick;
		public	int	expire_time;
		public	int	next_play_time;		
		public	int	parent_aoi_id;
	}
}
