/*
 * Defines rank_reward_conf, a message pairing two integers, rank_b and rank_e, with a list of
 * equip_reward entries. GetPBMsgInfo builds and caches its schema. When it registers the list
 * field, it pulls in the equip_reward schema through that type's own GetPBMsgInfo.
 */
namespace PackGangBattleNew
{
  using global::System;
  using global::System.Collections.Generic;
  using global::System.Diagnostics;
  using global::System.Text;
  using global::PBBase;

	
	public class rank_reward_conf : global::PBBase.IPBData
	{
		
		private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		
		public rank_reward_conf()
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
			gs_PBMsgInfo.strMsgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(87826);
			gs_PBMsgInfo.tpCreateMsg = typeof(rank_reward_conf);
			fieldInfo = new global::PBBase.CPBFieldInfo(1, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(87862), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			fieldInfo = new global::PBBase.CPBFieldInfo(2, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(87878), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			// Field 3 is the only field shown with true for both flags and a List type. Its
			// element schema comes from equip_reward, and PBDT_MESSAGE marks the entries as nested
			// messages.
			fieldInfo = new global::PBBase.CPBFieldInfo(3, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16720), true, true, equip_reward.GetPBMsgInfo(), typeof(global::System.Collections.Generic.List<equip_reward>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
			gs_PBMsgInfo.AddFldInfo(fieldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}
		
		private int? _rank_b;
		
		private int? _rank_e;
		
		private global::System.Collections.Generic.List<equip_reward> _equips;

		/// <summary>
		/// rank_b and rank_e both unwrap their nullable fields, so each throws
		/// InvalidOperationException when read before being set.
		/// </summary>
		public int rank_b { [DebuggerStepThrough] get { return this._rank_b.Value; } [DebuggerStepThrough] set { this._rank_b = value; } }
		
		public int rank_e { [DebuggerStepThrough] get { return this._rank_e.Value; } [DebuggerStepThrough] set { this._rank_e = value; } }
		
		/// <summary>
		/// Returns the stored list reference, which is null until assigned; nothing here creates an
		/// empty list.
		/// </summary>
		public global::System.Collections.Generic.List<equip_reward> equips { [DebuggerStepThrough] get { return this._equips; } [DebuggerStepThrough] set { this._equips = value; } }
	}
}
