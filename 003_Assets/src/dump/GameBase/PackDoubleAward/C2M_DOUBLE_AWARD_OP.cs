/*
 * Holds a single op_type value as unsigned 8-bit field 1, so it ranges from 0 to 255, with the
 * property hiding the byte? backing field. GetPBMsgInfo builds the schema once and caches it.
 */
using System;
using PBBase;

namespace PackDoubleAward
{
	public class C2M_DOUBLE_AWARD_OP : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		private byte? _op_type;

		public byte op_type
		{
			get
			{
				// Throws InvalidOperationException when op_type has never been set.
				return this._op_type.Value;
			}
			set
			{
				this._op_type = new byte?(value);
			}
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			bool flag = C2M_DOUBLE_AWARD_OP.gs_PBMsgInfo == null;
			if (flag)
			{
				C2M_DOUBLE_AWARD_OP.gs_PBMsgInfo = new CPBMessageInfo();
				C2M_DOUBLE_AWARD_OP.gs_PBMsgInfo.strPkgName = "PackDoubleAward";
				C2M_DOUBLE_AWARD_OP.gs_PBMsgInfo.strMsgName = "C2M_DOUBLE_AWARD_OP";
				C2M_DOUBLE_AWARD_OP.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_DOUBLE_AWARD_OP);
				// typeof(byte) is paired with PBDT_UINT8 here, where the int fields elsewhere use
				// PBDT_INT32.
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "op_type", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				C2M_DOUBLE_AWARD_OP.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				C2M_DOUBLE_AWARD_OP.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_DOUBLE_AWARD_OP.gs_PBMsgInfo;
		}
	}
}
