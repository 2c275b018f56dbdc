/*
 * One trade mall listing keyed by unique_key: sale expiry, seller ids and nick, gold price and
 * count, equip summary fields, and the equip_json string.
 */
using UnityEngine;

namespace entity
{
	public class TradeMall
	{
		public	string	unique_key;
		public	int	sale_expire;
		public	int	saler_character_id;
		public	int	saler_player_id;
		public	string	saler_nick;
		public	int	sale_gold;
		public int sale_num;
		public	int	equip_id;
		public	int	equip_title;
		public	int equip_sort_id;
		public	int equip_function_type;
		public	int equip_prof;
		public	int equip_quality;
		public	int equip_fight_capacity;
		public	string	equip_json;
		public bool has_sale_pass;
	}
}
