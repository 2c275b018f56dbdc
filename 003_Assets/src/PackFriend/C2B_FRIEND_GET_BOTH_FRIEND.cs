/*
 * Defines a message with no fields of its own. As in B2C_FRIEND_BLACK_DELETE, GetPBMsgInfo records
 * only the type, message name and package name in the static gs_PBMsgInfo. It then calls
 * AddFldInfoFinished and returns that cached descriptor on every later call.
 */
namespace PackFriend
{
	public class C2B_FRIEND_GET_BOTH_FRIEND : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2B_FRIEND_GET_BOTH_FRIEND()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FRIEND_GET_BOTH_FRIEND);
				gs_PBMsgInfo.strMsgName = "C2B_FRIEND_GET_BOTH_FRIEND";
				gs_PBMsgInfo.strPkgName = "PackFriend";
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
