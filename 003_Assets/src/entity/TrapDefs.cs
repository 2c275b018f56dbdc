/*
 * Holds integer trap codes: sort ids 1 through 6 and one specific trap id.
 */
using System.Runtime.CompilerServices;

namespace entity
{
	public class TrapDefs
	{
		public const int TRAP_SORT_ID_LOST_HP = 1;

		public const int TRAP_SORT_ID_LOST_HP_PERCENT = 2;

		public const int TRAP_SORT_ID_SKILL_ID = 3;

		public const int TRAP_SORT_ID_ADD_BUFFER = 4;

		public const int TRAP_SORT_ID_PARENT_LEVEL = 5;

		public const int TRAP_SORT_ID_ADD_BUFFER_WANFA = 6;

		/// <summary>
		/// Names one trap rather than a sort, so it sits outside the 1-6 range.
		/// </summary>
		public const int TRAP_ID_FOR_CHUANRANXIANJIN = 1034;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TrapDefs()
		{
		}
	}
}
