/*
 * Groups the gang log constants: a page size and a cap, log types 1 to 3, and description types
 * numbered in blocks of ten for each log type.
 */
using System.Runtime.CompilerServices;

namespace entity
{
	public class GangLogDefs
	{
		/// <summary>
		/// NoInlining only stops the JIT from inlining this empty constructor; the constants are
		/// const, so they are read through the type name and need no instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GangLogDefs ()
		{
		}

		public const int GANG_LOG_PER_SIZE = 20;
		/// <summary>
		/// MAX_NUM is five times PER_SIZE.
		/// </summary>
		public const int GANG_LOG_MAX_NUM = 100;
		public const int GANG_LOG_TYPE_BEGIN = 1;
		public const int GANG_LOG_TYPE_DONATE = 1;
		public const int GANG_LOG_TYPE_DRAGON = 2;
		public const int GANG_LOG_TYPE_OTHER = 3;
		public const int GANG_LOG_TYPE_END = 3;
		/// <summary>
		/// Description types run 1 to 2 for donate, 10 to 11 for dragon and 20 to 25 for other, so
		/// the tens digit equals the log type minus one.
		/// </summary>
		public const int GANG_LOG_DESC_TYPE_DONATE1 = 1;
		public const int GANG_LOG_DESC_TYPE_DONATE2 = 2;
		public const int GANG_LOG_DESC_TYPE_DRAGON1 = 10;
		public const int GANG_LOG_DESC_TYPE_DRAGON2 = 11;
		public const int GANG_LOG_DESC_TYPE_OTHER1 = 20;
		public const int GANG_LOG_DESC_TYPE_OTHER2 = 21;
		public const int GANG_LOG_DESC_TYPE_OTHER3 = 22;
		public const int GANG_LOG_DESC_TYPE_OTHER4 = 23;
		public const int GANG_LOG_DESC_TYPE_OTHER5 = 24;
		public const int GANG_LOG_DESC_TYPE_OTHER6 = 25;
	}
}
