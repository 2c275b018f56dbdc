/*
 * JieBiao constants: task types, a status sequence, position codes, timings, counts and a buffer
 * id.
 */
namespace entity
{
	public class JieBiaoDefs
	{
		public const int JB_TYPE_SHOU = 1;
		public const int JB_TYPE_GONG = 2;
		/// <summary>
		/// Statuses run from 0 to 3, starting at BEFORE_PREPARE, then PREPARE and BEGIN, and ending
		/// at END.
		/// </summary>
		public const int JB_STATUS_BEFORE_PREPARE = 0;
		public const int JB_STATUS_PREPARE = 1;
		public const int JB_STATUS_BEGIN = 2;
		public const int JB_STATUS_END = 3;
		/// <summary>
		/// Position codes are not in reading order: DOWN is 1, RIGHT is 2, UP is 3 and LEFT is 4.
		/// </summary>
		public const int JB_POS_UP = 3;
		public const int JB_POS_DOWN = 1;
		public const int JB_POS_LEFT = 4;
		public const int JB_POS_RIGHT = 2;
		public const int JB_DEFAULT_PREPARE_TIME = 20;
		public const int JB_DEFAULT_GODDESS = 5;
		public const int JB_POS_INTERVAL = 4;
		public const int JB_SMALL_MAP_POS_INTERVAL = 6;
		public const int JB_SMALL_MAP_SHANSHOU_INTERVAL = 20;
		public const int JB_GONG_NUM = 100;
		public const int JB_SHOU_NUM = 100;
		public const int JB_BUFFER_ID = 40000012;
	}
}
