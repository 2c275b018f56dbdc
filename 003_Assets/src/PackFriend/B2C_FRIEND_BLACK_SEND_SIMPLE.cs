/*
 * Defines a message that carries a list of strings, friend_black_unique_key, as field 1.
 * GetPBMsgInfo builds its descriptor lazily and caches it in gs_PBMsgInfo. The property stores and
 * returns the list reference as given and does not copy it.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackFriend
{
	public class B2C_FRIEND_BLACK_SEND_SIMPLE : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private List<string> _friend_black_unique_key;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_FRIEND_BLACK_SEND_SIMPLE()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fieldInfo = null;
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FRIEND_BLACK_SEND_SIMPLE);
				gs_PBMsgInfo.strMsgName = "B2C_FRIEND_BLACK_SEND_SIMPLE";
				gs_PBMsgInfo.strPkgName = "PackFriend";
				// The nested-descriptor argument is null because the elements are plain strings.
				// The two true flags match the list field in B2C_FRIEND_GET_BOTH_FRIEND, while the
				// single FriendsData field in B2C_FRIEND_BLACK_ADD passes false for both.
				fieldInfo = new PBBase.CPBFieldInfo(1, "friend_black_unique_key", true, true, null, typeof(List<string>), 20, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public List<string> friend_black_unique_key
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _friend_black_unique_key;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_friend_black_unique_key = value;
			}
		}
	}
}
