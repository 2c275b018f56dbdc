/*
 * Defines gang war constants: two game types, a first war id, three monster kinds, two time
 * lengths and fixed ids.
 */
using System.Runtime.CompilerServices;

namespace entity
{
	public class GangWarDefs
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GangWarDefs ()
		{
		}

		/// <summary>
		/// These two values fit the int game_type field that GangWar carries.
		/// </summary>
		public const int GAME_TYPE_GODD = 1;
		public const int GAME_TYPE_INVADE = 2;
		public const int FIRST_WAR_ID = 31501;
		public const int DISPEAR_ZHENFA_ID = 34060410;
		public const int INVADE_ZHENFA_ID = 34060023;
		/// <summary>
		/// The three monster kinds take the values 1 to 3.
		/// </summary>
		public const int MUTCH_BLOOD_MONSTER = 1;
		public const int SELF_BOOM_MONSTER = 2;
		public const int HIGHT_SPEED_MONSTER = 3;
		public const int GANG_WAR_BOSS_CH_TIME_LONG = 60;
		public const int GANG_WAR_BOSS_TIME_LONG = 10800;
		public const int GANG_WAR_BOSS_PROF_BUFFER_ID = 40000022;
	}
}
