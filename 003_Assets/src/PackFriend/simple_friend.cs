/*
 * Pairs a string key with an integer intimacy value as a message, with one descriptor for both
 * fields that is built on the first call and then cached. B2C_SEND_SIMPLE_FRIEND uses this
 * descriptor for the elements of its list.
 */
using PBBase;

namespace PackFriend
{
	public class simple_friend : IPBData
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
		public int intimacy
		{
			get
			{
				// Throws InvalidOperationException when intimacy was never assigned, whereas an
				// unset key simply reads as null.
				return this._intimacy.Value;
			}
			set
			{
				this._intimacy = new int?(value);
			}
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo result;
			if (simple_friend.gs_PBMsgInfo == null)
			{
				simple_friend.gs_PBMsgInfo = new CPBMessageInfo();
				simple_friend.gs_PBMsgInfo.strPkgName = "PackFriend";
				simple_friend.gs_PBMsgInfo.strMsgName = "simple_friend";
				simple_friend.gs_PBMsgInfo.tpCreateMsg = typeof(simple_friend);
				CPBFieldInfo info = new CPBFieldInfo(1, "friend_unique_key", false, false, null, typeof(string), 20, false, false);
				simple_friend.gs_PBMsgInfo.AddFldInfo(info);
				// The same info variable is reused for the second field. Fields are added as 1 and
				// then 2, both before AddFldInfoFinished is called.
				info = new CPBFieldInfo(2, "intimacy", false, false, null, typeof(int), 12, false, false);
				simple_friend.gs_PBMsgInfo.AddFldInfo(info);
				simple_friend.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = simple_friend.gs_PBMsgInfo;
			return result;
		}

		private static CPBMessageInfo gs_PBMsgInfo;
		private string _friend_unique_key;
		private int? _intimacy;
	}
}
