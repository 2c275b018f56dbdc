/*
 * Defines goddess party constants: a room cap, four activity kinds, four activity states, drop
 * settings, cooldowns and exp values, plus one object field.
 */
namespace entity
{
	public class GoddessPartyDefs
	{
		public const int GODDESS_PARTY_ROOM_MAX_NUM = 50;
		public const int GODDESS_PARTY_ACT_SORT_ID_EQUIP_DROP = 1;
		public const int GODDESS_PARTY_ACT_SORT_ID_ANSWER_QUESTION = 2;
		public const int GODDESS_PARTY_ACT_SORT_ID_THROW = 3;
		public const int GODDESS_PARTY_ACT_SORT_ID_GUESS_NUMBER = 4;
		public const int GODDESS_PARTY_GUESS_NUMBER_MAX_INDEX = 4;
		/// <summary>
		/// The states go from 1 to 4, from not open through running and activity end to all end.
		/// </summary>
		public const int GODDESS_PARTY_ACT_STATUS_NOT_OPEN = 1;
		public const int GODDESS_PARTY_ACT_STATUS_ING = 2;
		public const int GODDESS_PARTY_ACT_STATUS_ACT_END = 3;
		public const int GODDESS_PARTY_ACT_STATUS_ALL_END = 4;
		public const int GODDESS_PARTY_DROP_EQUIP_TYPE_HONGBAO = 1;
		public const int GODDESS_PARTY_DROP_HONGBAO_MAX_NUM = 2;
		public const int GODDESS_PARTY_OPEN_EQUIP_DROP_CD = 30;
		public const int GODDESS_PARTY_OPEN_EQUIP_DROP_PRE_CD = 5;
		public const int GODDESS_PARTY_OPEN_EQUIP_DROP_PRE_CNT = 3;
		public const int GODDESS_PARTY_OPEN_HONGBAO_WEIGHT = 15;
		public const int GODDESS_PARTY_RANK_SCORE_DEFAULT = 20;
		public const int GODDESS_PARTY_EXP_RATE = 40;
		public const int GODDESS_PARTY_EXP_CD = 20;

		/// <summary>
		/// drop_equip_map is an instance field and is null until set.
		/// </summary>
		public	object	drop_equip_map;
	}
}
