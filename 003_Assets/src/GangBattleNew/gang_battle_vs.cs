/*
 * Defines gang_battle_vs, a message that nests three gang_info_2_vslist records alongside three
 * integers. For fields 1 to 3, GetPBMsgInfo calls gang_info_2_vslist.GetPBMsgInfo, which builds
 * that schema on the first call and returns the cached object afterwards. All three fields
 * therefore point to one shared schema instance. Only status unwraps its nullable field; the three
 * nested records, date and num may be null when read.
 */
namespace PackGangBattleNew
{
  using global::System;
  using global::System.Collections.Generic;
  using global::System.Diagnostics;
  using global::System.Text;
  using global::PBBase;

	
	public class gang_battle_vs : global::PBBase.IPBData
	{
		
		private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		
		public gang_battle_vs()
		{
		}
		
		public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo != null)
			{
				return gs_PBMsgInfo;
			}
			global::PBBase.CPBFieldInfo fieldInfo;
			gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(87292);
			gs_PBMsgInfo.strMsgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(87716);
			gs_PBMsgInfo.tpCreateMsg = typeof(gang_battle_vs);
			// Nested fields pass the child schema and its type with PBDT_MESSAGE. Field 1 uses
			// false for the fourth argument, while fields 2 and 3 use true.
			fieldInfo = new global::PBBase.CPBFieldInfo(1, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(87748), false, false, gang_info_2_vslist.GetPBMsgInfo(), typeof(gang_info_2_vslist), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			fieldInfo = new global::PBBase.CPBFieldInfo(2, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(87774), false, true, gang_info_2_vslist.GetPBMsgInfo(), typeof(gang_info_2_vslist), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			fieldInfo = new global::PBBase.CPBFieldInfo(3, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(87800), false, true, gang_info_2_vslist.GetPBMsgInfo(), typeof(gang_info_2_vslist), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			// Field 4 is the only integer here with false in the fourth argument, matching status
			// as the only getter that calls .Value.
			fieldInfo = new global::PBBase.CPBFieldInfo(4, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16704), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			fieldInfo = new global::PBBase.CPBFieldInfo(5, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16828), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			fieldInfo = new global::PBBase.CPBFieldInfo(6, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}
		
		private gang_info_2_vslist _gang_info_1;
		
		private gang_info_2_vslist _gang_info_2;
		
		private gang_info_2_vslist _gang_info_3;
		
		private int? _status;
		
		private int? _date;
		
		private int? _num;

		/// <summary>
		/// The nested records are plain references, so an unset one reads as null. Code reading
		/// gang_info_1.score must check for null first, and score itself throws if unset.
		/// </summary>
		public gang_info_2_vslist gang_info_1 { [DebuggerStepThrough] get { return this._gang_info_1; } [DebuggerStepThrough] set { this._gang_info_1 = value; } }
		
		public gang_info_2_vslist gang_info_2 { [DebuggerStepThrough] get { return this._gang_info_2; } [DebuggerStepThrough] set { this._gang_info_2 = value; } }
		
		public gang_info_2_vslist gang_info_3 { [DebuggerStepThrough] get { return this._gang_info_3; } [DebuggerStepThrough] set { this._gang_info_3 = value; } }
		
		/// <summary>
		/// Throws InvalidOperationException if status was never set.
		/// </summary>
		public int status { [DebuggerStepThrough] get { return this._status.Value; } [DebuggerStepThrough] set { this._status = value; } }
		
		/// <summary>
		/// date and num return null when unset instead of throwing.
		/// </summary>
		public int? date { [DebuggerStepThrough] get { return this._date; } [DebuggerStepThrough] set { this._date = value; } }
		
		public int? num { [DebuggerStepThrough] get { return this._num; } [DebuggerStepThrough] set { this._num = value; } }
	}
}
