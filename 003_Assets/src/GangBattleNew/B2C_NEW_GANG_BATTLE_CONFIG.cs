/*
 * Describes a four-field message of unsigned 32-bit values. GetPBMsgInfo builds the field schema
 * once and caches it, and the properties hold one instance's values. Each value sits in a nullable
 * backing field, so unset can be told apart from zero. Every property getter reads .Value, so it
 * throws InvalidOperationException when that field was never assigned.
 */
namespace PackGangBattleNew
{
  using global::System;
  using global::System.Collections.Generic;
  using global::System.Diagnostics;
  using global::System.Text;
  using global::PBBase;

	
	public class B2C_NEW_GANG_BATTLE_CONFIG : global::PBBase.IPBData
	{
		
		/// <summary>
		/// Schema shared by all instances; it stays null until the first GetPBMsgInfo call fills
		/// it.
		/// </summary>
		private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		
		public B2C_NEW_GANG_BATTLE_CONFIG()
		{
		}
		
		public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Later calls return the cached object, so the fields are registered only once.
			if (gs_PBMsgInfo != null)
			{
				return gs_PBMsgInfo;
			}
			global::PBBase.CPBFieldInfo fieldInfo;
			gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(87292);
			gs_PBMsgInfo.strMsgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(87894);
			gs_PBMsgInfo.tpCreateMsg = typeof(B2C_NEW_GANG_BATTLE_CONFIG);
			// Field numbers run 1 to 4 in the same order as the properties below. Each field
			// passes false for both flags, with uint and PBDT_UINT32.
			fieldInfo = new global::PBBase.CPBFieldInfo(1, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(87950), false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			fieldInfo = new global::PBBase.CPBFieldInfo(2, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(87980), false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			fieldInfo = new global::PBBase.CPBFieldInfo(3, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(88008), false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			fieldInfo = new global::PBBase.CPBFieldInfo(4, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(88038), false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			// Called after the last AddFldInfo to close the field list before the schema is
			// returned.
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}
		
		private uint? _fun_open_time;
		
		private uint? _pk_open_time;
		
		private uint? _pk_need_socre;
		
		private uint? _pk_show_time;
		
		/// <summary>
		/// Setting stores the value and marks it present. Reading before a set or decode throws,
		/// because the getter unwraps the nullable with .Value.
		/// </summary>
		public uint fun_open_time { [DebuggerStepThrough] get { return this._fun_open_time.Value; } [DebuggerStepThrough] set { this._fun_open_time = value; } }
		
		public uint pk_open_time { [DebuggerStepThrough] get { return this._pk_open_time.Value; } [DebuggerStepThrough] set { this._pk_open_time = value; } }
		
		public uint pk_need_socre { [DebuggerStepThrough] get { return this._pk_need_socre.Value; } [DebuggerStepThrough] set { this._pk_need_socre = value; } }
		
		public uint pk_show_time { [DebuggerStepThrough] get { return this._pk_show_time.Value; } [DebuggerStepThrough] set { this._pk_show_time = value; } }
	}
}
