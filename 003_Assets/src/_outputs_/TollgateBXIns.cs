/*
 * Live BX state within a chapter: hp against max, discoverer, killer and untyped harms.
 */
using UnityEngine;

namespace entity
{
	public class TollgateBXIns
	{
		public	int	id;
		public	int	chapter_id;
		public	int	max_hp;
		public	int	hp;
		public	string	discover_nick;
		public	int	discover_cid;
		public	int	killer_cid;
		public	object	harms;
	}
}
