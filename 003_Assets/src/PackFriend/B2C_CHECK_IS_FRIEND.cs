/*
 * Carries one boolean answer as a message, with a descriptor for that single field that is built
 * on the first call and then cached.
 */
using PBBase;

namespace PackFriend
{
	public class B2C_CHECK_IS_FRIEND : IPBData
	{

		public bool is_friend
		{
			get
			{
				// Reading before any assignment throws InvalidOperationException, because the
				// nullable backing field still has no value.
				return this._is_friend.Value;
			}
			set
			{
				this._is_friend = new bool?(value);
			}
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo result;
			if (B2C_CHECK_IS_FRIEND.gs_PBMsgInfo == null)
			{
				B2C_CHECK_IS_FRIEND.gs_PBMsgInfo = new CPBMessageInfo();
				B2C_CHECK_IS_FRIEND.gs_PBMsgInfo.strPkgName = "PackFriend";
				B2C_CHECK_IS_FRIEND.gs_PBMsgInfo.strMsgName = "B2C_CHECK_IS_FRIEND";
				B2C_CHECK_IS_FRIEND.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHECK_IS_FRIEND);
				CPBFieldInfo info = new CPBFieldInfo(1, "is_friend", false, false, null, typeof(bool), 17, false, false);
				B2C_CHECK_IS_FRIEND.gs_PBMsgInfo.AddFldInfo(info);
				B2C_CHECK_IS_FRIEND.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = B2C_CHECK_IS_FRIEND.gs_PBMsgInfo;
			return result;
		}

		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Stays null until the setter runs, so an unset flag is kept apart from false.
		/// </summary>
		private bool? _is_friend;
	}
}
