/*
 * Defines gang_info_2_vslist, a six-field message holding one gang's title and integer values,
 * which gang_battle_vs embeds three times. GetPBMsgInfo builds its schema once and caches it in a
 * static field, so every later caller, gang_battle_vs included, gets that same object. The
 * properties fall into two kinds. gang_title and the int? properties return whatever is stored,
 * null included, while score unwraps its nullable field and throws when unset.
 */
namespace PackGangBattleNew
{
  using global::System;
  using global::System.Collections.Generic;
  using global::System.Diagnostics;
  using global::System.Text;
  using global::PBBase;


	public class gang_info_2_vslist : global::PBBase.IPBData
	{
		private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		
		public gang_info_2_vslist()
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
			gs_PBMsgInfo.strMsgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(87636);
			gs_PBMsgInfo.tpCreateMsg = typeof(gang_info_2_vslist);
			// Field 1 is the only string field. Its backing field is a plain reference, so an
			// unset title reads as null rather than throwing.
			fieldInfo = new global::PBBase.CPBFieldInfo(1, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18876), false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			// The fourth constructor argument is true for fields 2, 4, 5 and 6, which are exactly
			// the ones whose properties are typed int?. Field 3 passes false, and its property is
			// a plain int.
			fieldInfo = new global::PBBase.CPBFieldInfo(2, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15158), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			fieldInfo = new global::PBBase.CPBFieldInfo(3, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			fieldInfo = new global::PBBase.CPBFieldInfo(4, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(87676), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			fieldInfo = new global::PBBase.CPBFieldInfo(5, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(87698), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			fieldInfo = new global::PBBase.CPBFieldInfo(6, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18756), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}
		
		private string _gang_title;
		
		private int? _rank;
		
		private int? _score;
		
		private int? _new_score;
		
		private int? _area_id;
		
		private int? _gang_id;

		public string gang_title { [DebuggerStepThrough] get { return this._gang_title; } [DebuggerStepThrough] set { this._gang_title = value; } }
		
		/// <summary>
		/// Returns null when rank was never set, so callers see absence instead of an exception.
		/// </summary>
		public int? rank { [DebuggerStepThrough] get { return this._rank; } [DebuggerStepThrough] set { this._rank = value; } }
		
		/// <summary>
		/// Unlike its neighbours, this getter calls .Value, so reading score before it is set
		/// throws InvalidOperationException.
		/// </summary>
		public int score { [DebuggerStepThrough] get { return this._score.Value; } [DebuggerStepThrough] set { this._score = value; } }
		
		public int? new_score { [DebuggerStepThrough] get { return this._new_score; } [DebuggerStepThrough] set { this._new_score = value; } }
		
		public int? area_id { [DebuggerStepThrough] get { return this._area_id; } [DebuggerStepThrough] set { this._area_id = value; } }
		
		public int? gang_id { [DebuggerStepThrough] get { return this._gang_id; } [DebuggerStepThrough] set { this._gang_id = value; } }
	}
}
