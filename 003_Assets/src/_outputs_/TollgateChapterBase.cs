/*
 * Chapter config row: pre_chapter_id names another chapter's id, start_tollgate_id and
 * tollgate_num give its tollgates, and the rest holds rewards, text, resources and an
 * open-function id.
 */
using System.Collections;
using UnityEngine;

namespace entity
{
	public class TollgateChapterBase
	{
		public	int	id;
		public	string	title;
		public	int	pre_chapter_id;
		public	int	level;
		public	int	big_res_id;
		public	int	res_id;
		public	int	start_tollgate_id;
		public	int	tollgate_num;
		public	ArrayList	rewards;
		public	int[]	rewards_has_wing;
		public	string	intro;
		public 	int	func_open_id;
		public	int		master_skill_level;
	}
}
