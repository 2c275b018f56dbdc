/*
 * Defines a message whose only field, both_friends, is a list of FriendsData. GetPBMsgInfo caches
 * its descriptor in gs_PBMsgInfo on the first call. The property keeps the caller's list
 * reference, so the field stays null until a list is assigned.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackFriend
{
	public class B2C_FRIEND_GET_BOTH_FRIEND : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private List<FriendsData> _both_friends;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_FRIEND_GET_BOTH_FRIEND()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fieldInfo = null;
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FRIEND_GET_BOTH_FRIEND);
				gs_PBMsgInfo.strMsgName = "B2C_FRIEND_GET_BOTH_FRIEND";
				gs_PBMsgInfo.strPkgName = "PackFriend";
				// Unlike the string list in B2C_FRIEND_BLACK_SEND_SIMPLE, this element type has
				// its own descriptor. FriendsData.GetPBMsgInfo() is therefore passed in, and it is
				// built first if it does not exist yet.
				fieldInfo = new PBBase.CPBFieldInfo(1, "both_friends", true, true, FriendsData.GetPBMsgInfo(), typeof(List<FriendsData>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public List<FriendsData> both_friends
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _both_friends;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_both_friends = value;
			}
		}
	}
}
