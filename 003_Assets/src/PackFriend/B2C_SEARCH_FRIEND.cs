/*
 * Carries a list of FriendsData entries as a message. Its descriptor is created on the first call
 * to GetPBMsgInfo and kept in a static field for every later call.
 */
using System.Collections.Generic;
using PBBase;

namespace PackFriend
{
	public class B2C_SEARCH_FRIEND : IPBData
	{

		public List<FriendsData> arr_friends
		{
			get
			{
				return this._arr_friends;
			}
			set
			{
				this._arr_friends = value;
			}
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo result;
			if (B2C_SEARCH_FRIEND.gs_PBMsgInfo == null)
			{
				B2C_SEARCH_FRIEND.gs_PBMsgInfo = new CPBMessageInfo();
				B2C_SEARCH_FRIEND.gs_PBMsgInfo.strPkgName = "PackFriend";
				B2C_SEARCH_FRIEND.gs_PBMsgInfo.strMsgName = "B2C_SEARCH_FRIEND";
				B2C_SEARCH_FRIEND.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SEARCH_FRIEND);
				// The field is typed as the whole List, and FriendsData's descriptor is passed for
				// its elements. Both flags are true here, whereas single-value fields in the other
				// messages pass false.
				CPBFieldInfo info = new CPBFieldInfo(1, "arr_friends", true, true, FriendsData.GetPBMsgInfo(), typeof(List<FriendsData>), 21, false, false);
				B2C_SEARCH_FRIEND.gs_PBMsgInfo.AddFldInfo(info);
				B2C_SEARCH_FRIEND.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = B2C_SEARCH_FRIEND.gs_PBMsgInfo;
			return result;
		}

		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Null until assigned, and the property hands back the stored list itself.
		/// </summary>
		private List<FriendsData> _arr_friends;
	}
}
