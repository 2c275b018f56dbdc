/*
 * Declares an arena info request message that has no fields. Its constructor runs the usual init
 * hooks, and GetPBMsgInfo caches metadata holding just the message name, package name and type.
 */
using PBBase;
using System;

namespace PackGlobalArena
{
	/// <summary>
	/// C2PKM_GLOBAL_ARENA_GET_INFO
	/// </summary>
	public partial class C2PKM_GLOBAL_ARENA_GET_INFO : PBBase.IPBData
	{
		#region Property Of Protocol

		#endregion

		#region private static Attribute PBOptimize
		private static CPBMessageInfo gs_PBMsgInfo = null;
		#endregion

		public C2PKM_GLOBAL_ARENA_GET_INFO()
		{
			OnInit();
			DoConstructCollection();
			OnInited();
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99494);
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99382);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2PKM_GLOBAL_ARENA_GET_INFO);
				// AddFldInfoFinished still closes the metadata even though no field was added.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}
	}
}
