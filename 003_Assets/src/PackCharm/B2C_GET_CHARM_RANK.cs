/*
 * Describes a message carrying a starting position, from, and a list of CharmRank entries, and
 * holds those values. GetPBMsgInfo creates the shared descriptor once and returns the cached
 * object on later calls. While it builds, it calls CharmRank.GetPBMsgInfo to describe the list
 * elements.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackCharm
{
    public class B2C_GET_CHARM_RANK : PBBase.IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_GET_CHARM_RANK()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (B2C_GET_CHARM_RANK.gs_PBMsgInfo == null)
			{
				B2C_GET_CHARM_RANK.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				B2C_GET_CHARM_RANK.gs_PBMsgInfo.strPkgName = "game";
				B2C_GET_CHARM_RANK.gs_PBMsgInfo.strMsgName = "B2C_GET_CHARM_RANK";
				B2C_GET_CHARM_RANK.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GET_CHARM_RANK);
				B2C_GET_CHARM_RANK.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "from", false, false, null, typeof(int), 12, false, false));
				// The element descriptor comes from CharmRank, so that type's descriptor is built
				// here if it does not exist yet.
				B2C_GET_CHARM_RANK.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "ranks", true, true, CharmRank.GetPBMsgInfo(), typeof(List<CharmRank>), 21, false, false));
				B2C_GET_CHARM_RANK.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return B2C_GET_CHARM_RANK.gs_PBMsgInfo;
		}

		public int from
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if from was never assigned; ranks instead
				// simply returns null when unset.
				return this._from.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._from = new int?(value);
			}
		}

		public List<CharmRank> ranks
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ranks;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._ranks = value;
			}
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private int? _from;

		private List<CharmRank> _ranks;
    }
}
