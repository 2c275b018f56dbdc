/*
 * Defines a message that holds a list of task_npc entries, and builds its descriptor once on first
 * request. The descriptor's single field 1 refers to the task_npc descriptor, so nested entries
 * can be described, and it uses the same package-name index as the other PackLoverTemple messages.
 */
using PBBase;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackLoverTemple
{
	public class PKM2C_LOVE_TEMPLE_NPC_INFO : PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// The constructor leaves this null, so task_npcs is null until assigned, and the setter
		/// stores the caller's list reference as is.
		/// </summary>
		private List<task_npc> _task_npcs;

		public List<task_npc> task_npcs
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._task_npcs;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._task_npcs = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PKM2C_LOVE_TEMPLE_NPC_INFO()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122418);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122752);
				gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_LOVE_TEMPLE_NPC_INFO);
				// Calling task_npc.GetPBMsgInfo() here builds or reuses that class's cached
				// descriptor before this field is added.
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122808), true, true, task_npc.GetPBMsgInfo(), typeof(List<task_npc>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
