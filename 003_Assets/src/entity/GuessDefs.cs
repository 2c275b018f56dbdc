/*
 * Defines guess constants, including an open limit of 3 and the answer results right as 1 and
 * wrong as 2.
 */
using System.Runtime.CompilerServices;

namespace entity
{
	public class GuessDefs
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GuessDefs ()
		{
		}

		public const int GUESS_MAX_OPEN_CNT = 3;
		public const int GUESS_ANSWER_RIGHT = 1;
		public const int GUESS_ANSWER_WRONG = 2;
		public const int GUESS_OPEN_ENTRY = 1;
		public const int GUESS_TICKET_USE_GOLD = 1;
	}
}
