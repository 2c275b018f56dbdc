/*
 * Holds one scene id constant, SCENE_ID_OUTDOOR_GOLBAL, with the value 20001.
 */
using System.Runtime.CompilerServices;

namespace entity
{
	public class OutdoorGlboalDefs
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OutdoorGlboalDefs()
		{
		}

		public const int SCENE_ID_OUTDOOR_GOLBAL = 20001;
	}
}
