/*
 * Carries a list of simple_friend entries as a message. Its descriptor is built once and then
 * reused, and building it also pulls in simple_friend's descriptor for the list elements.
 */
using System.Collections.Generic;
using PBBase;

namespace PackFriend
{
	public class B2C_SEND_SIMPLE_FRIEND : IPBData
	{

		public List<simple_friend> arr_friend
		{
			get
			{
				return this._arr_friend;
			}
			set
			{
				this._arr_friend = value;
			}
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo result;
			if (B2C_SEND_SIMPLE_FRIEND.gs_PBMsgInfo == null)
			{
				B2C_SEND_SIMPLE_FRIEND.gs_PBMsgInfo = new CPBMessageInfo();
				B2C_SEND_SIMPLE_FRIEND.gs_PBMsgInfo.strPkgName = "PackFriend";
				B2C_SEND_SIMPLE_FRIEND.gs_PBMsgInfo.strMsgName = "B2C_SEND_SIMPLE_FRIEND";
				B2C_SEND_SIMPLE_FRIEND.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SEND_SIMPLE_FRIEND);
				// simple_friend.GetPBMsgInfo runs first, so its cached descriptor already exists
				// before this field is registered.
				CPBFieldInfo info = new CPBFieldInfo(1, "arr_friend", true, true, simple_friend.GetPBMsgInfo(), typeof(List<simple_friend>), 21, false, false);
				B2C_SEND_SIMPLE_FRIEND.gs_PBMsgInfo.AddFldInfo(info);
				B2C_SEND_SIMPLE_FRIEND.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = B2C_SEND_SIMPLE_FRIEND.gs_PBMsgInfo;
			return result;
		}

		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Null until assigned, and the property returns the same list reference.
		/// </summary>
		private List<simple_friend> _arr_friend;
	}
}
