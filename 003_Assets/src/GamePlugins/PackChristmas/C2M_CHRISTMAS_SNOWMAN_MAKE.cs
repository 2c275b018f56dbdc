/*
 * Defines a protocol message with one int32 field, num (field 1), and a GetPBMsgInfo method that
 * builds its schema on the first call and returns the cached copy after that.
 */
using System;
using PBBase;

namespace PackChristmas
{
	public class C2M_CHRISTMAS_SNOWMAN_MAKE : IPBData
	{
		public C2M_CHRISTMAS_SNOWMAN_MAKE()
		{
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo result;
			CPBFieldInfo lv_PBFieldInfo;
			if (C2M_CHRISTMAS_SNOWMAN_MAKE.gs_PBMsgInfo == null)
			{
				C2M_CHRISTMAS_SNOWMAN_MAKE.gs_PBMsgInfo = new CPBMessageInfo();
				C2M_CHRISTMAS_SNOWMAN_MAKE.gs_PBMsgInfo.strMsgName = "C2M_CHRISTMAS_SNOWMAN_MAKE";
				C2M_CHRISTMAS_SNOWMAN_MAKE.gs_PBMsgInfo.strPkgName = "PackChristmas";
				C2M_CHRISTMAS_SNOWMAN_MAKE.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHRISTMAS_SNOWMAN_MAKE);
				// num is a plain int32 with no nested schema, so the message-info argument is
				// null.
				lv_PBFieldInfo = new CPBFieldInfo(1, "num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				C2M_CHRISTMAS_SNOWMAN_MAKE.gs_PBMsgInfo.AddFldInfo(lv_PBFieldInfo);
				C2M_CHRISTMAS_SNOWMAN_MAKE.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = C2M_CHRISTMAS_SNOWMAN_MAKE.gs_PBMsgInfo;
			return result;
		}

		private Nullable<int> _num;
		public int num
		{
			get
			{
				// Throws InvalidOperationException if num was never set; setting any value,
				// including 0, makes it readable.
				return this._num.Value;
			}
			set
			{
				this._num = new Nullable<int>(value);
			}
		}
	}
}
