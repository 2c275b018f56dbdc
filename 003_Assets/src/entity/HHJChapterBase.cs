/*
 * Chapter definition record with a title, an untyped position list, the preceding chapter id, the
 * first tollgate id and a tollgate count.
 */
using System.Collections;

namespace entity
{
	public class HHJChapterBase
	{
		public int id;
		public string title;
		public ArrayList pos_infos;
		public int pre_chapter_id;
		public int start_tollgate_id;
		public int tollgate_num;
		public int func_open_id;
	}
}
