/*
 * Defines a protocol message with one repeated field, equips (field 1), which holds a list of
 * DayAwardInfo entries described by DayAwardInfo's own schema. The schema is built on the first
 * GetPBMsgInfo call and cached in a static field.
 */
using System.Collections.Generic;
using PBBase;

namespace PackChristmas
{
	public class B2C_CHRISTMAS_SNOWMAN_MAKE : IPBData
	{
		public B2C_CHRISTMAS_SNOWMAN_MAKE()
		{
			// _equips is always null at this point, so every new instance gets an empty list;
			// equips can only become null through the setter.
			if (this.equips == null)
			{
				this.equips = new List<DayAwardInfo>();
			}
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo result;
			CPBFieldInfo lv_PBFieldInfo;
			if (B2C_CHRISTMAS_SNOWMAN_MAKE.gs_PBMsgInfo == null)
			{
				B2C_CHRISTMAS_SNOWMAN_MAKE.gs_PBMsgInfo = new CPBMessageInfo();
				B2C_CHRISTMAS_SNOWMAN_MAKE.gs_PBMsgInfo.strMsgName = "B2C_CHRISTMAS_SNOWMAN_MAKE";
				B2C_CHRISTMAS_SNOWMAN_MAKE.gs_PBMsgInfo.strPkgName = "PackChristmas";
				B2C_CHRISTMAS_SNOWMAN_MAKE.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHRISTMAS_SNOWMAN_MAKE);
				lv_PBFieldInfo = new CPBFieldInfo(1, "equips", true, true, DayAwardInfo.GetPBMsgInfo(), typeof(List<DayAwardInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				B2C_CHRISTMAS_SNOWMAN_MAKE.gs_PBMsgInfo.AddFldInfo(lv_PBFieldInfo);
				B2C_CHRISTMAS_SNOWMAN_MAKE.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = B2C_CHRISTMAS_SNOWMAN_MAKE.gs_PBMsgInfo;
			return result;
		}

		private List<DayAwardInfo> _equips;
		public List<DayAwardInfo> equips
		{
			get
			{
				return this._equips;
			}
			set
			{
				this._equips = value;
			}
		}
	}
}
