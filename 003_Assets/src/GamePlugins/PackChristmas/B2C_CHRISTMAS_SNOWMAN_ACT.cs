/*
 * Defines a protocol message with two int32 fields, act_begin_time (field 1) and act_end_time
 * (field 2), and a static schema that GetPBMsgInfo returns. Each field is stored in a
 * Nullable<int>, so a field that was never set is told apart from one set to zero.
 */
using System;
using PBBase;

namespace PackChristmas
{
	public class B2C_CHRISTMAS_SNOWMAN_ACT : IPBData
	{
		public B2C_CHRISTMAS_SNOWMAN_ACT()
		{
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo result;
			CPBFieldInfo lv_PBFieldInfo;
			// The schema is built only on the first call and cached in gs_PBMsgInfo; later calls
			// return that same instance.
			if (B2C_CHRISTMAS_SNOWMAN_ACT.gs_PBMsgInfo == null)
			{
				B2C_CHRISTMAS_SNOWMAN_ACT.gs_PBMsgInfo = new CPBMessageInfo();
				B2C_CHRISTMAS_SNOWMAN_ACT.gs_PBMsgInfo.strMsgName = "B2C_CHRISTMAS_SNOWMAN_ACT";
				B2C_CHRISTMAS_SNOWMAN_ACT.gs_PBMsgInfo.strPkgName = "PackChristmas";
				B2C_CHRISTMAS_SNOWMAN_ACT.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHRISTMAS_SNOWMAN_ACT);
				lv_PBFieldInfo = new CPBFieldInfo(1, "act_begin_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				B2C_CHRISTMAS_SNOWMAN_ACT.gs_PBMsgInfo.AddFldInfo(lv_PBFieldInfo);
				lv_PBFieldInfo = new CPBFieldInfo(2, "act_end_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				B2C_CHRISTMAS_SNOWMAN_ACT.gs_PBMsgInfo.AddFldInfo(lv_PBFieldInfo);
				B2C_CHRISTMAS_SNOWMAN_ACT.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = B2C_CHRISTMAS_SNOWMAN_ACT.gs_PBMsgInfo;
			return result;
		}

		private Nullable<int> _act_begin_time;
		public int act_begin_time
		{
			get
			{
				// Throws InvalidOperationException if act_begin_time was never set, because Value
				// is read from an empty Nullable.
				return this._act_begin_time.Value;
			}
			set
			{
				this._act_begin_time = new Nullable<int>(value);
			}
		}

		private Nullable<int> _act_end_time;
		public int act_end_time
		{
			get
			{
				return this._act_end_time.Value;
			}
			set
			{
				this._act_end_time = new Nullable<int>(value);
			}
		}
	}
}
