/*
 * Defines a message type with no fields of its own and builds, on first request, one shared
 * CPBMessageInfo recording its package name, message name and the type to create.
 */
using System.Runtime.CompilerServices;
using PBBase;
using mVjiDBJbRPt2wl7USA;

namespace PackChPetBaowuChip
{
	public class C2M_BAOWU_CHIP_LIST_GET : IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_BAOWU_CHIP_LIST_GET()
		{
			UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Built only on the first call; later calls return the same cached instance.
			if (C2M_BAOWU_CHIP_LIST_GET.gs_PBMsgInfo == null)
			{
				C2M_BAOWU_CHIP_LIST_GET.gs_PBMsgInfo = new CPBMessageInfo();
				C2M_BAOWU_CHIP_LIST_GET.gs_PBMsgInfo.strPkgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53802);
				C2M_BAOWU_CHIP_LIST_GET.gs_PBMsgInfo.strMsgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53904);
				C2M_BAOWU_CHIP_LIST_GET.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BAOWU_CHIP_LIST_GET);
				// Called last, after the names and creation type are set and without adding any
				// field infos.
				C2M_BAOWU_CHIP_LIST_GET.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_BAOWU_CHIP_LIST_GET.gs_PBMsgInfo;
		}

		/// <summary>
		/// Shared by every instance; stays null until GetPBMsgInfo first runs.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;
	}
}
