/*
 * Carries one gcid as a PackCharm message with a single field, described by a descriptor that
 * GetPBMsgInfo builds on its first call and caches in gs_PBMsgInfo for all later calls.
 */
using System;
using System.Runtime.CompilerServices;

using PBBase;

namespace PackCharm
{
	public class C2B_CHARM_ROLE_INFO : IPBData
	{
		private ulong? _gcid;

		private static CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2B_CHARM_ROLE_INFO()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2B_CHARM_ROLE_INFO";
				gs_PBMsgInfo.strPkgName = "PackCharm";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CHARM_ROLE_INFO);

				CPBFieldInfo objFldInfo;

				// Field id 1, with ulong paired with PBDT_UINT64.
				objFldInfo = new CPBFieldInfo(1, "gcid", false, false, null, typeof(ulong),
					(int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
				gs_PBMsgInfo.AddFldInfo(objFldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

		public ulong gcid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if gcid is read before it was assigned.
				return _gcid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_gcid = value;
			}
		}
	}
}
