/*
 * Holds a message with two integer fields, gift_id and reward_time, and a static descriptor naming
 * its package, message, type and fields. Callers set and read the fields through properties.
 * GetPBMsgInfo builds the shared descriptor on its first call and returns that same instance on
 * later calls.
 */
using PBBase;

namespace PackDirectionalGift
{
	public class B2C_DIRECTIONAL_GIFT_AWARD : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Stays null until the setter runs. The getter reads Value, so reading gift_id before any
		/// assignment throws InvalidOperationException; _reward_time behaves the same way.
		/// </summary>
		private int? _gift_id;

		private int? _reward_time;

		public int gift_id
		{
			get
			{
				return this._gift_id.Value;
			}
			set
			{
				this._gift_id = new int?(value);
			}
		}

		public int reward_time
		{
			get
			{
				return this._reward_time.Value;
			}
			set
			{
				this._reward_time = new int?(value);
			}
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			bool flag = B2C_DIRECTIONAL_GIFT_AWARD.gs_PBMsgInfo == null;
			if (flag)
			{
				B2C_DIRECTIONAL_GIFT_AWARD.gs_PBMsgInfo = new CPBMessageInfo();
				B2C_DIRECTIONAL_GIFT_AWARD.gs_PBMsgInfo.strPkgName = "PackDirectionalGift";
				B2C_DIRECTIONAL_GIFT_AWARD.gs_PBMsgInfo.strMsgName = "B2C_DIRECTIONAL_GIFT_AWARD";
				B2C_DIRECTIONAL_GIFT_AWARD.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_DIRECTIONAL_GIFT_AWARD);
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "gift_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				B2C_DIRECTIONAL_GIFT_AWARD.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				CPBFieldInfo cPBFieldInfo2 = new CPBFieldInfo(2, "reward_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				B2C_DIRECTIONAL_GIFT_AWARD.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo2);
				// Runs only after both fields, numbered 1 and 2, are added in that order.
				B2C_DIRECTIONAL_GIFT_AWARD.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return B2C_DIRECTIONAL_GIFT_AWARD.gs_PBMsgInfo;
		}
	}
}
