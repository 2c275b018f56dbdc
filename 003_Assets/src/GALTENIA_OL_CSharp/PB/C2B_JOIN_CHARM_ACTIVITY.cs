/*
 * Carries one voicekey string as a PackCharm message; GetPBMsgInfo builds its one-field descriptor
 * on first use and returns that cached instance afterwards.
 */
using System;
using System.Runtime.CompilerServices;

using PBBase;

namespace PackCharm
{
	public class C2B_JOIN_CHARM_ACTIVITY : IPBData
	{
		private string _voicekey;

		private static CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2B_JOIN_CHARM_ACTIVITY()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2B_JOIN_CHARM_ACTIVITY";
				gs_PBMsgInfo.strPkgName = "PackCharm";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_JOIN_CHARM_ACTIVITY);

				CPBFieldInfo objFldInfo;

				// Unlike voicekey in B2C_CHARM_ROLE_INFO, this entry passes false as its fourth
				// argument.
				objFldInfo = new CPBFieldInfo(1, "voicekey", false, false, null, typeof(string),
					(int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(objFldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

		public string voicekey
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null when voicekey was never set; no nullable wrapper is involved for
				// strings.
				return _voicekey;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_voicekey = value;
			}
		}
	}
}
