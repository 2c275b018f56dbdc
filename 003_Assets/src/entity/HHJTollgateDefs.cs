/*
 * HHJ constants: a per-day count of 5 and the two chapter ids, 301 and 302.
 */
namespace entity
{
	public class HHJTollgateDefs
	{
		public const int HHJ_TOLLGATE_PER_TODAY_TIMES = 5;
		public const int CHAPTER_ID_FIRST = 301;
		public const int CHAPTER_ID_SECOND = 302;
	}
}
