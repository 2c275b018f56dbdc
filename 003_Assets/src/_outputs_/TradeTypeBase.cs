/*
 * Config row for a trade type: equip sort ids, daoju function types, title, picture and
 * open-function id.
 */
using System.Collections;
using UnityEngine;

namespace entity
{
    public class TradeTypeBase
	{
		public	int	id;
		public	int	equip_base_sort_id;
		public	int	equip_sort_id;
		public	ArrayList	daoju_function_types;
		public	string	title;
		public	int	pic_id;
		public	int	func_open_id;
	}
}
