/*
 * Describes a message with two int fields, from and num, and holds their values. GetPBMsgInfo
 * fills a static descriptor on the first call and hands back the same object thereafter. Both
 * values sit in nullable backing fields, so each must be set before it is read.
 */
using System.Runtime.CompilerServices;

namespace PackCharm
{
    public class C2B_GET_CHARM_RANK : PBBase.IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2B_GET_CHARM_RANK()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (C2B_GET_CHARM_RANK.gs_PBMsgInfo == null)
			{
				C2B_GET_CHARM_RANK.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2B_GET_CHARM_RANK.gs_PBMsgInfo.strPkgName = "game";
				C2B_GET_CHARM_RANK.gs_PBMsgInfo.strMsgName = "C2B_GET_CHARM_RANK";
				C2B_GET_CHARM_RANK.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GET_CHARM_RANK);
				// Both fields are declared with the same arguments as from in B2C_GET_CHARM_RANK,
				// under tags 1 and 2.
				C2B_GET_CHARM_RANK.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "from", false, false, null, typeof(int), 12, false, false));
				C2B_GET_CHARM_RANK.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "num", false, false, null, typeof(int), 12, false, false));
				C2B_GET_CHARM_RANK.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2B_GET_CHARM_RANK.gs_PBMsgInfo;
		}

		public int from
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._from.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._from = new int?(value);
			}
		}

		public int num
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Like from, num throws InvalidOperationException when read before any value is
				// assigned.
				return this._num.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._num = new int?(value);
			}
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private int? _from;

		private int? _num;
    }
}
