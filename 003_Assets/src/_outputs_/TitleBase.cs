/*
 * Plain record for one title: its texts, visibility flag, duration, ordering, page and
 * open-function links, with no behavior.
 */
using UnityEngine;

namespace entity
{
	public class TitleBase
	{
		public	int	id;
		public	int	type;
		public	string	title;
		public	string	cond_desc;
		public	int	is_show;
		public	int	duration;
		public	string	duration_desc;
		public	string	ext_attrib_desc;
		public	int	order_by;
		public int page_id;
		public int function_value1;
		public int openfunc_id;
	}
}
