/*
 * Describes a one-field message that carries only gcid, and holds that value. GetPBMsgInfo builds
 * the shared descriptor on first use and returns the cached copy afterward.
 */
using System.Runtime.CompilerServices;

namespace PackCharm
{
    public class C2B_CHARM_GET_ROLE_DETAIL : PBBase.IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2B_CHARM_GET_ROLE_DETAIL()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (C2B_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo == null)
			{
				C2B_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2B_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo.strPkgName = "game";
				C2B_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo.strMsgName = "C2B_CHARM_GET_ROLE_DETAIL";
				C2B_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CHARM_GET_ROLE_DETAIL);
				// Uses the same tag, name and type arguments as gcid in B2C_CHARM_GET_ROLE_DETAIL.
				C2B_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "gcid", false, false, null, typeof(ulong), 19, false, false));
				C2B_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2B_CHARM_GET_ROLE_DETAIL.gs_PBMsgInfo;
		}

		public ulong gcid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if gcid was never assigned, because the
				// nullable backing field has no value.
				return this._gcid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._gcid = new ulong?(value);
			}
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private ulong? _gcid;
    }
}
