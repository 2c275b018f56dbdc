/*
 * Defines a message type with one field, data, that holds a FriendsData object. GetPBMsgInfo
 * builds the descriptor once into the static gs_PBMsgInfo and returns that same instance on every
 * later call.
 */
using System.Runtime.CompilerServices;

namespace PackFriend
{
	public class B2C_FRIEND_BLACK_ADD : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private FriendsData _data;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_FRIEND_BLACK_ADD()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fieldInfo = null;
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FRIEND_BLACK_ADD);
				gs_PBMsgInfo.strMsgName = "B2C_FRIEND_BLACK_ADD";
				gs_PBMsgInfo.strPkgName = "PackFriend";
				// FriendsData.GetPBMsgInfo() runs first, so the nested type's descriptor exists
				// before field 1, "data", is registered with it.
				fieldInfo = new PBBase.CPBFieldInfo(1, "data", false, false, FriendsData.GetPBMsgInfo(), typeof(FriendsData), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public FriendsData data
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _data;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_data = value;
			}
		}
	}
}
