/*
 * Constant sort ids that separate an attacking beast phantom from a helper one.
 */
using UnityEngine;

namespace entity
{
	//神兽幻影 entity
	public class BeastDefs 
	{
		public const int SORT_ID_FOR_ATTACK = 1;                // 神兽幻影灵兽类型为攻击时
		public const int SORT_ID_FOR_HELPER = 2;                // 神兽幻影灵兽类型为助战时
		
	}
}
