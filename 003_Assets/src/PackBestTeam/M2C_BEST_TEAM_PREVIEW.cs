/*
 * Defines one message type for the PBBase layer. The static GetPBMsgInfo builds a CPBMessageInfo
 * on first use. It records the package and message names, this class as tpCreateMsg, and two
 * numbered fields: a bool and a list of schedule, whose nested descriptor comes from schedule.
 * Instances hold the values behind properties.
 */
using UnityEngine;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
	public  class M2C_BEST_TEAM_PREVIEW : IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Nullable, so an unset value stays null. The is_stop getter reads .Value and throws
		/// InvalidOperationException until a value is assigned.
		/// </summary>
		bool? _is_stop;
		List<schedule> _schedules;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_BEST_TEAM_PREVIEW() { mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt (); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Only the first call enters this block and builds the descriptor. Every later call
			// skips straight to the return and gets the cached instance.
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo ();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (26602);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (27844);
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BEST_TEAM_PREVIEW);
				CPBFieldInfo tmpFldInfo = new CPBFieldInfo (1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (27616), false, false, null, typeof(bool), 17, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				// schedule.GetPBMsgInfo runs here, so the nested descriptor exists before this
				// list field is added.
				tmpFldInfo = new CPBFieldInfo (2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (27890), true, true, schedule.GetPBMsgInfo (), typeof(List<schedule>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				gs_PBMsgInfo.AddFldInfoFinished ();
			}
			return gs_PBMsgInfo;
		}
		public bool is_stop {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _is_stop.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _is_stop = value; }
		}
		public List<schedule> schedules {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _schedules; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _schedules = value; }
		}
	}
}
