/*
 * Constants for the center toplist, a zero default rank, and two untyped instance fields that need
 * an instance to reach.
 */
using UnityEngine;

namespace entity
{
	public class ToplistCenterDef
	{
		public const int TOPLIST_FC_MONSTERS_NUM	=	200;	
        public const int RANK_DEFAULT = 0;

        public const int	TOPLIST_FC_OPEN_DAY_TO_SERVER_DATE = 15;

		public object fc_character_appear_default;

		public	object	fc_monument_awards;
	}
}
