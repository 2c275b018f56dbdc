/*
 * Declares a message with a single repeated field of level_key_info entries. GetPBMsgInfo builds
 * the descriptor once, using the same package-name argument as the other message types here, and
 * nests level_key_info's descriptor. The property does no null check and returns null until a list
 * is assigned.
 */
using UnityEngine;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
	public  class PKB2C_BEST_TEAM_TOPN_INFO : IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo;
		List<level_key_info> _level_key_2_topn;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PKB2C_BEST_TEAM_TOPN_INFO() { mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt (); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo ();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (26602);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (27754);
				gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_BEST_TEAM_TOPN_INFO);
				// Field 1 passes the same true, true flags and the same trailing numeric and flag
				// arguments as the schedule list in M2C_BEST_TEAM_PREVIEW.
				CPBFieldInfo tmpFldInfo = new CPBFieldInfo (1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (27808), true, true, level_key_info.GetPBMsgInfo (), typeof(List<level_key_info>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				gs_PBMsgInfo.AddFldInfoFinished ();
			}
			return gs_PBMsgInfo;
		}
		public List<level_key_info> level_key_2_topn {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _level_key_2_topn; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _level_key_2_topn = value; }
		}
	}
}
