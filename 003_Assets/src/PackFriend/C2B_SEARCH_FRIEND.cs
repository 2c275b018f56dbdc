/*
 * Sends a name string as a message. Its descriptor is built the first time GetPBMsgInfo runs and
 * cached afterwards.
 */
using PBBase;

namespace PackFriend
{
	public class C2B_SEARCH_FRIEND : IPBData
	{

		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo result;
			if (C2B_SEARCH_FRIEND.gs_PBMsgInfo == null)
			{
				C2B_SEARCH_FRIEND.gs_PBMsgInfo = new CPBMessageInfo();
				C2B_SEARCH_FRIEND.gs_PBMsgInfo.strPkgName = "PackFriend";
				C2B_SEARCH_FRIEND.gs_PBMsgInfo.strMsgName = "C2B_SEARCH_FRIEND";
				C2B_SEARCH_FRIEND.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SEARCH_FRIEND);
				// Registered under 2, whereas the other single-field messages here register their
				// field under 1.
				CPBFieldInfo info = new CPBFieldInfo(2, "name", false, false, null, typeof(string), 20, false, false);
				C2B_SEARCH_FRIEND.gs_PBMsgInfo.AddFldInfo(info);
				C2B_SEARCH_FRIEND.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = C2B_SEARCH_FRIEND.gs_PBMsgInfo;
			return result;
		}

		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private string _name;
	}
}
