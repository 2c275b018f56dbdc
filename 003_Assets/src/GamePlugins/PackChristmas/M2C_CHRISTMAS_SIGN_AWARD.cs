/*
 * Defines a protocol message with one int32 field, day_num (field 1), laid out the same way as
 * C2M_CHRISTMAS_SIGN_AWARD but with its own name and its own cached schema.
 */
using System;
using PBBase;

namespace PackChristmas
{
	public class M2C_CHRISTMAS_SIGN_AWARD : IPBData
	{
		public M2C_CHRISTMAS_SIGN_AWARD()
		{
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo result;
			CPBFieldInfo lv_PBFieldInfo;
			// The schema is created once and kept in the static gs_PBMsgInfo for all later calls.
			if (M2C_CHRISTMAS_SIGN_AWARD.gs_PBMsgInfo == null)
			{
				M2C_CHRISTMAS_SIGN_AWARD.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_CHRISTMAS_SIGN_AWARD.gs_PBMsgInfo.strMsgName = "M2C_CHRISTMAS_SIGN_AWARD";
				M2C_CHRISTMAS_SIGN_AWARD.gs_PBMsgInfo.strPkgName = "PackChristmas";
				M2C_CHRISTMAS_SIGN_AWARD.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHRISTMAS_SIGN_AWARD);
				lv_PBFieldInfo = new CPBFieldInfo(1, "day_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_CHRISTMAS_SIGN_AWARD.gs_PBMsgInfo.AddFldInfo(lv_PBFieldInfo);
				M2C_CHRISTMAS_SIGN_AWARD.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = M2C_CHRISTMAS_SIGN_AWARD.gs_PBMsgInfo;
			return result;
		}

		private Nullable<int> _day_num;
		public int day_num
		{
			get
			{
				// An instance whose day_num was never assigned throws InvalidOperationException
				// here.
				return this._day_num.Value;
			}
			set
			{
				this._day_num = new Nullable<int>(value);
			}
		}
	}
}
