/*
 * Defines status codes 1 to 5, three battle camps, fight phases 1 to 3, and message ids prefixed
 * MSG_B2PKB (1 and 2) or MSG_PKB2B (11 to 23).
 */
namespace entity
{
	public class GangBattleNewDefs
	{
		public const int STATUS_COMMON = 1;

		public const int STATUS_BAOMING = 2;

		public const int STATUS_MATCH = 3;

		public const int STATUS_MATCH_FIN = 4;

		/// <summary>
		/// The status codes climb in order from common (1) through sign-up and match to fighting
		/// (5).
		/// </summary>
		public const int STATUS_FIGHTING = 5;

		public const int BATTLE_CAMP_UP = 1;

		public const int BATTLE_CAMP_LD = 2;

		public const int BATTLE_CAMP_RD = 3;

		public const int FIGHT_STATUS_PRE = 1;

		public const int FIGHT_STATUS_WAR = 2;

		public const int FIGHT_STATUS_FIN = 3;

		/// <summary>
		/// The upload ids use 1 and 2 while the notice ids start at 11, so the two ranges never
		/// clash.
		/// </summary>
		public const int MSG_B2PKB_UPLOAD_FOR_TOP = 1;

		public const int MSG_B2PKB_UPLOAD_FOR_BAOMING = 2;

		public const int MSG_PKB2B_NOTICE_UPLOAD_SCORE = 11;

		public const int MSG_PKB2B_NOTICE_UPLOAD_BAOMING = 12;

		public const int MSG_PKB2B_NOTICE_CLEAR_BAOMING = 13;

		public const int MSG_PKB2B_NOTICE_GEN_VS_LIST = 14;

		public const int MSG_PKB2B_SEND_PK_VS_LIST = 15;

		public const int MSG_PKB2B_NOTICE_TOPLIST = 16;

		public const int MSG_PKB2b_NOTICE_STATUS = 17;

		public const int MSG_PKB2B_NOTICE_GEN_TOP_LIST = 18;

		public const int MSG_PKB2B_NOTICE_TOPLIST_REWARD = 19;

		public const int MSG_PKB2B_NOTICE_SAVE_HISTORY = 20;

		public const int MSG_PKB2B_NOTICE_SAVE_ZHULI = 21;

		public const int MSG_PKB2b_NOTICE_CLEAR_SCORE = 22;

		public const int MSG_PKB2B_NOTICE_PASS_REWARD = 23;
	}
}
