/*
 * Weekly task base record: level range, cond, score and an untyped ArrayList of equips.
 */
using System.Collections;
namespace entity
{
	public class TaskWeekBase
	{
		public int id;
		public int pic_id;
		public int sort_id;
		public string title;
		public int level_begin;
		public int level_end;
		public int func_id;
		public int cond;
		public int score;
		public ArrayList equips;
		public string intro;
	}
}
