/*
 * Transfer dot sort ids fall into two ranges set by the BEGIN and END pairs, 1–100 and 101–200,
 * with 201 above both.
 */
using UnityEngine;

namespace entity
{
	public class TransferDotDefs
	{
		public const int TRANSFER_SORT_ID_NORMAL = 1;
		public const int TRANSFER_SORT_ID_TOLLGATE = 2;
		public const int TRANSFER_SORT_ID_PK_2_GAME = 3;
		public const int TRANSFER_SORT_ID_SCENE_INNER = 4;
		public const int TRANSFER_SORT_ID_FUNCTION = 5;

		public const int TRANSFER_SORT_ID_OUT_BEGIN = 1;
		public const int TRANSFER_SORT_ID_OUT_END = 100;

		/// <summary>
		/// RELIVE equals IN_BEGIN at 101, and 102 is unused.
		/// </summary>
		public const int TRANSFER_SORT_ID_IN_RELIVE = 101;
		public const int TRANSFER_SORT_ID_IN_NORMAL = 103;
		public const int TRANSFER_SORT_ID_IN_NORMAL_MALE = 104;
		public const int TRANSFER_SORT_ID_IN_NORMAL_FEMALE = 105;
		public const int TRANSFER_SORT_ID_IN_BEGIN = 101;
		public const int TRANSFER_SORT_ID_IN_END = 200;

		public const int TRANSFER_SORT_ID_DOT = 201;

		/// <summary>
		/// This is a dot id, not a sort id, and it lies outside all the ranges above.
		/// </summary>
		public const int TRANSFER_DOT_ID_TOLLGATE = 1002101;

	}
}
