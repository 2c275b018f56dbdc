/*
 * Wraps a single FriendsData as a message and exposes a descriptor for it that is built on the
 * first request and reused after that.
 */
using PBBase;

namespace PackFriend
{
	public class B2C_ADD_FRIEND : IPBData
	{

		public FriendsData friend
		{
			get
			{
				return this._friend;
			}
			set
			{
				this._friend = value;
			}
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo result;
			if (B2C_ADD_FRIEND.gs_PBMsgInfo == null)
			{
				B2C_ADD_FRIEND.gs_PBMsgInfo = new CPBMessageInfo();
				B2C_ADD_FRIEND.gs_PBMsgInfo.strPkgName = "PackFriend";
				B2C_ADD_FRIEND.gs_PBMsgInfo.strMsgName = "B2C_ADD_FRIEND";
				B2C_ADD_FRIEND.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_ADD_FRIEND);
				// FriendsData's own descriptor is fetched here, so the first request for this
				// descriptor also builds the nested one.
				CPBFieldInfo info = new CPBFieldInfo(1, "friend", false, false, FriendsData.GetPBMsgInfo(), typeof(FriendsData), 21, false, false);
				B2C_ADD_FRIEND.gs_PBMsgInfo.AddFldInfo(info);
				B2C_ADD_FRIEND.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = B2C_ADD_FRIEND.gs_PBMsgInfo;
			return result;
		}

		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Null until set, and the getter returns it unchanged.
		/// </summary>
		private FriendsData _friend;
	}
}
