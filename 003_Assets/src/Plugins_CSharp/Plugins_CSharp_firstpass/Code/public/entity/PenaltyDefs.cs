/*
 * Empty class with no fields and only a public parameterless constructor.
 */
using System.Runtime.CompilerServices;

namespace entity
{
	public class PenaltyDefs
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PenaltyDefs()
		{
		}
	}
}
