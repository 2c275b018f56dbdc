/*
 * Defines a two-field Chat message that holds an unsigned id and a boolean. Its field layout comes
 * from a CPBMessageInfo that is built on the first GetPBMsgInfo call and cached in a static field.
 * Both fields are registered with the second flag false, and both getters unwrap their nullable
 * backing fields.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackChat
{
	public class B2C_QUERY_BAN_STATUS : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		private uint? _id;
		private bool? _bBanTalk;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_QUERY_BAN_STATUS()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "Chat";
				gs_PBMsgInfo.strMsgName = "B2C_QUERY_BAN_STATUS";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_QUERY_BAN_STATUS);
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "id", false, false, null, typeof(uint), 16, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "bBanTalk", false, false, null, typeof(bool), 17, false, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public uint id
		{
			// Throws InvalidOperationException if id is read before it is set; bBanTalk behaves
			// the same way.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _id.Value; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _id = value; }
		}

		public bool bBanTalk
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _bBanTalk.Value; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _bBanTalk = value; }
		}
	}
}
