/*
 * Sends one string key as a message and returns a descriptor for that string field, which is built
 * on the first call and then cached.
 */
using PBBase;

namespace PackFriend
{
	public class C2B_CHECK_IS_FRIEND : IPBData
	{

		public string friend_unique_key
		{
			get
			{
				return this._friend_unique_key;
			}
			set
			{
				this._friend_unique_key = value;
			}
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo result;
			if (C2B_CHECK_IS_FRIEND.gs_PBMsgInfo == null)
			{
				C2B_CHECK_IS_FRIEND.gs_PBMsgInfo = new CPBMessageInfo();
				C2B_CHECK_IS_FRIEND.gs_PBMsgInfo.strPkgName = "PackFriend";
				C2B_CHECK_IS_FRIEND.gs_PBMsgInfo.strMsgName = "C2B_CHECK_IS_FRIEND";
				C2B_CHECK_IS_FRIEND.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CHECK_IS_FRIEND);
				// Null is passed where the object and list fields in other messages pass a nested
				// descriptor, because this field is a plain string.
				CPBFieldInfo info = new CPBFieldInfo(1, "friend_unique_key", false, false, null, typeof(string), 20, false, false);
				C2B_CHECK_IS_FRIEND.gs_PBMsgInfo.AddFldInfo(info);
				C2B_CHECK_IS_FRIEND.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = C2B_CHECK_IS_FRIEND.gs_PBMsgInfo;
			return result;
		}

		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Null until set, and the getter does no checks.
		/// </summary>
		private string _friend_unique_key;
	}
}
