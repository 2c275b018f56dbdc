/*
 * Defines a protocol message with one int32 field, day_num (field 1), and a schema that
 * GetPBMsgInfo builds on first use and caches in a static field.
 */
using System;
using PBBase;

namespace PackChristmas
{
	public class C2M_CHRISTMAS_SIGN_AWARD : IPBData
	{
		public C2M_CHRISTMAS_SIGN_AWARD()
		{
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo result;
			CPBFieldInfo lv_PBFieldInfo;
			// Only the first call builds the schema; after that, gs_PBMsgInfo is returned as is.
			if (C2M_CHRISTMAS_SIGN_AWARD.gs_PBMsgInfo == null)
			{
				C2M_CHRISTMAS_SIGN_AWARD.gs_PBMsgInfo = new CPBMessageInfo();
				C2M_CHRISTMAS_SIGN_AWARD.gs_PBMsgInfo.strMsgName = "C2M_CHRISTMAS_SIGN_AWARD";
				C2M_CHRISTMAS_SIGN_AWARD.gs_PBMsgInfo.strPkgName = "PackChristmas";
				C2M_CHRISTMAS_SIGN_AWARD.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHRISTMAS_SIGN_AWARD);
				lv_PBFieldInfo = new CPBFieldInfo(1, "day_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				C2M_CHRISTMAS_SIGN_AWARD.gs_PBMsgInfo.AddFldInfo(lv_PBFieldInfo);
				C2M_CHRISTMAS_SIGN_AWARD.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = C2M_CHRISTMAS_SIGN_AWARD.gs_PBMsgInfo;
			return result;
		}

		private Nullable<int> _day_num;
		public int day_num
		{
			get
			{
				// Reading day_num before it was set throws InvalidOperationException, since the
				// Nullable backing field holds no value.
				return this._day_num.Value;
			}
			set
			{
				this._day_num = new Nullable<int>(value);
			}
		}
	}
}
