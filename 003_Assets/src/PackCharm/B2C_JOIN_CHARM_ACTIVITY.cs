/*
 * Describes a three-field message (a byte status, a voicekey string and an int voicechangetime)
 * and holds their values. GetPBMsgInfo builds the descriptor on its first call and returns the
 * same cached instance from then on. The two numeric fields use nullable backing storage, so their
 * getters only succeed once a value has been set. Reading voicekey before it is set just returns
 * null.
 */
using System.Runtime.CompilerServices;

namespace PackCharm
{
    public class B2C_JOIN_CHARM_ACTIVITY : PBBase.IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_JOIN_CHARM_ACTIVITY()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (B2C_JOIN_CHARM_ACTIVITY.gs_PBMsgInfo == null)
			{
				B2C_JOIN_CHARM_ACTIVITY.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				B2C_JOIN_CHARM_ACTIVITY.gs_PBMsgInfo.strPkgName = "game";
				B2C_JOIN_CHARM_ACTIVITY.gs_PBMsgInfo.strMsgName = "B2C_JOIN_CHARM_ACTIVITY";
				B2C_JOIN_CHARM_ACTIVITY.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_JOIN_CHARM_ACTIVITY);
				// Tags 1, 2 and 3 follow declaration order; no field here refers to a nested
				// message, so the descriptor argument is null for each.
				B2C_JOIN_CHARM_ACTIVITY.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "status", false, false, null, typeof(byte), 14, false, false));
				B2C_JOIN_CHARM_ACTIVITY.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "voicekey", false, false, null, typeof(string), 20, false, false));
				B2C_JOIN_CHARM_ACTIVITY.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, "voicechangetime", false, false, null, typeof(int), 12, false, false));
				B2C_JOIN_CHARM_ACTIVITY.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return B2C_JOIN_CHARM_ACTIVITY.gs_PBMsgInfo;
		}

		public byte status
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException when status was never assigned.
				return this._status.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._status = new byte?(value);
			}
		}

		public string voicekey
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._voicekey;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._voicekey = value;
			}
		}

		public int voicechangetime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Same rule as status: an unset voicechangetime throws rather than returning 0.
				return this._voicechangetime.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._voicechangetime = new int?(value);
			}
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private byte? _status;

		private string _voicekey;

		private int? _voicechangetime;
    }
}
