/*
 * Defines a one-field Chat message that carries forbid_cid as field 1, an unsigned value, with its
 * CPBMessageInfo descriptor built on the first GetPBMsgInfo call and reused after that.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackChat
{
	public class C2B_CHAT_FORBID : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		private uint? _forbid_cid;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2B_CHAT_FORBID()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "Chat";
				gs_PBMsgInfo.strMsgName = "C2B_CHAT_FORBID";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CHAT_FORBID);
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "forbid_cid", false, false, null, typeof(uint), 16, false, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public uint forbid_cid
		{
			// Reading forbid_cid before it is assigned throws InvalidOperationException, because
			// the getter unwraps the nullable backing field.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _forbid_cid.Value; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _forbid_cid = value; }
		}
	}
}
