/*
 * Holds integer codes for fight results, fight types and radix update types, plus a monster
 * response delay range. These are C# constants, so their values are compiled into every caller,
 * and changing one means rebuilding each user.
 */
namespace entity
{
	public class FightDefs
	{
		public const int ResultTypeHit = 0;

		public const int ResultTypeMiss = 1;

		public const int ResultTypeParry = 2;

		public const int ResultTypeCrit = 3;

		public const int ResultTypeCritMianShang = 4;

		public const int FIGHT_ERRECT_FANJI = 1;

		public const int FIGHT_TYPE_ID_PVE = 1;

		public const int FIGHT_TYPE_ID_PVP = 2;

		public const int FIGHT_TYPE_ID_PVPE = 3;

		/// <summary>
		/// MIN and MAX bound a delay range of 450 to 650, so MIN must stay no greater than MAX.
		/// </summary>
		public const int FIGHT_MONSTER_RESPONSE_DELAY_MSEC_MIN = 450;

		public const int FIGHT_MONSTER_RESPONSE_DELAY_MSEC_MAX = 650;

		public const int FIGHT_IN_SERVER_GUIDE_SKILL_NO = 0;

		public const int FIGHT_IN_SERVER_GUIDE_SKILL_YES = 1;

		public const int FIGHT_ATTACK_DIST_ERR = 8;

		public const int UPDATE_FIGHT_RADIX_TYPE_ID_FOR_NONE = 999;

		public const int UPDATE_FIGHT_RADIX_TYPE_ID_FOR_LOVER = 1;

		public const int UPDATE_FIGHT_RADIX_TYPE_ID_FOR_LOVER_TEAM = 2;

		public object MAX_FIGHT_CAPACITYS;
	}
}
