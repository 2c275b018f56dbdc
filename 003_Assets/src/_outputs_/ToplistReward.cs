/*
 * Reward tier for one toplist sort_id over ranks srank to erank: title id, add_speed, equip
 * rewards in two forms, and effect values.
 */
using System.Collections;
using UnityEngine;

namespace entity
{
	public class ToplistReward
	{
		public	int	id;
		public	int	sort_id;
		public	int	srank;
		public	int	erank;
		public	int	chenghao_id;
		public	int	add_speed;
		public	Hashtable	reward_equips;
		public	ArrayList	reward_equips_list;
		public	Hashtable	effect_values;
		public	string	intro;
	}
}
