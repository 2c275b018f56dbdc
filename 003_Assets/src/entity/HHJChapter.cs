/*
 * Progress record for one chapter: the passed scene ids, plus an all-pass marker held as an int.
 */
using System.Collections.Generic;

namespace entity
{
	public class HHJChapter
	{
		public int chapter_id;
		public List<int> pass_scene_ids;
		public int is_all_pass;
	}
}
