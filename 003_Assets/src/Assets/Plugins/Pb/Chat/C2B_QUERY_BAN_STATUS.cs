/*
 * Defines a one-field Chat message with an unsigned id as field 1, whose descriptor is built once
 * by GetPBMsgInfo and cached in a static field. Its id entry matches the one in
 * B2C_QUERY_BAN_STATUS.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackChat
{
	public class C2B_QUERY_BAN_STATUS : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		private uint? _id;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2B_QUERY_BAN_STATUS()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "Chat";
				gs_PBMsgInfo.strMsgName = "C2B_QUERY_BAN_STATUS";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_QUERY_BAN_STATUS);
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "id", false, false, null, typeof(uint), 16, false, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public uint id
		{
			// Throws InvalidOperationException if id is read before it is set.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _id.Value; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _id = value; }
		}
	}
}
