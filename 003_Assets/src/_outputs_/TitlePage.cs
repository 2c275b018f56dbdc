/*
 * Plain record for one title page: its id, display name and show flag.
 */
using UnityEngine;

namespace entity
{
	public class TitlePage
	{
		public	int	id;
		public	string	page_name;
		public	int	is_show;
	}
}
