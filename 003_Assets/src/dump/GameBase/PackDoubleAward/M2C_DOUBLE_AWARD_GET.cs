/*
 * Carries equip_id and equip_num as 32-bit integer fields 1 and 2 in package "PackDoubleAward".
 * Each is stored in an int? and exposed as a plain int. GetPBMsgInfo builds the CPBMessageInfo on
 * its first call, registers both fields in number order, finishes it and caches it in the static
 * gs_PBMsgInfo for all later calls.
 */
using PBBase;

namespace PackDoubleAward
{
	public class M2C_DOUBLE_AWARD_GET : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _equip_id;

		private int? _equip_num;

		public int equip_id
		{
			get
			{
				// The backing int? starts null, so reading either property before it is set throws
				// InvalidOperationException.
				return this._equip_id.Value;
			}
			set
			{
				this._equip_id = new int?(value);
			}
		}

		public int equip_num
		{
			get
			{
				return this._equip_num.Value;
			}
			set
			{
				this._equip_num = new int?(value);
			}
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			bool flag = M2C_DOUBLE_AWARD_GET.gs_PBMsgInfo == null;
			if (flag)
			{
				M2C_DOUBLE_AWARD_GET.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_DOUBLE_AWARD_GET.gs_PBMsgInfo.strPkgName = "PackDoubleAward";
				M2C_DOUBLE_AWARD_GET.gs_PBMsgInfo.strMsgName = "M2C_DOUBLE_AWARD_GET";
				M2C_DOUBLE_AWARD_GET.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DOUBLE_AWARD_GET);
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_DOUBLE_AWARD_GET.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				CPBFieldInfo cPBFieldInfo2 = new CPBFieldInfo(2, "equip_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_DOUBLE_AWARD_GET.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo2);
				M2C_DOUBLE_AWARD_GET.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_DOUBLE_AWARD_GET.gs_PBMsgInfo;
		}
	}
}
