/*
 * Defines a message with no fields. GetPBMsgInfo fills the static gs_PBMsgInfo with the type,
 * message name and package name, then calls AddFldInfoFinished without adding any field. Later
 * calls get the same cached instance back.
 */
namespace PackFriend
{
	public class B2C_FRIEND_BLACK_DELETE : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public B2C_FRIEND_BLACK_DELETE()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FRIEND_BLACK_DELETE);
				gs_PBMsgInfo.strMsgName = "B2C_FRIEND_BLACK_DELETE";
				gs_PBMsgInfo.strPkgName = "PackFriend";
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
