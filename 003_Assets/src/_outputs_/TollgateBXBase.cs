/*
 * Config row for a BX entry: level range, proba, hp, level, resource and fight capacity, plus
 * three Hashtable reward sets.
 */
using System.Collections;
using UnityEngine;

namespace entity
{
	public class TollgateBXBase
	{
		public	int	id;
		public	int	min_level;
		public	int	max_level;
		public	int	proba;
		public	int	max_hp;
		public	int	level;
		public	int	res_id;
		public	int	fight_capacity;
		public	Hashtable	kill_rewards;
		public	Hashtable	discover_rewards;
		public	Hashtable	harm_rewards;
	}
}
