/*
 * Declares a one-field message carrying a single byte. Like the other messages here, it uses
 * package key 87292 and builds its schema lazily in GetPBMsgInfo.
 */
namespace PackGangBattleNew
{
  using global::System;
  using global::System.Collections.Generic;
  using global::System.Diagnostics;
  using global::System.Text;
  using global::PBBase;

	
	public class C2B_NEW_GANG_BATTLE_REWARD_CONF : global::PBBase.IPBData
	{
		
		private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		
		public C2B_NEW_GANG_BATTLE_REWARD_CONF()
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
			gs_PBMsgInfo.strMsgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(88066);
			gs_PBMsgInfo.tpCreateMsg = typeof(C2B_NEW_GANG_BATTLE_REWARD_CONF);
			// The only field, number 1, is an unsigned 8-bit value backed by the byte property
			// ver.
			fieldInfo = new global::PBBase.CPBFieldInfo(1, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(57472), false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}
		
		private byte? _ver;
		
		/// <summary>
		/// Throws InvalidOperationException if read before ver is assigned.
		/// </summary>
		public byte ver { [DebuggerStepThrough] get { return this._ver.Value; } [DebuggerStepThrough] set { this._ver = value; } }
	}
}
