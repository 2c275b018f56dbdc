/*
 * Holds four 32-bit integer fields in package "PackDoubleAward": equip_id, equip_num and
 * award_state are fields 1 to 3, and award_begin_time is field 4. The first three expose plain int
 * properties over int? storage, so reading an unset one throws. award_begin_time exposes its int?
 * directly and reads null until it is set. GetPBMsgInfo builds the schema once, registering fields
 * 1 to 4 in order before AddFldInfoFinished, and caches it.
 */
using PBBase;

namespace PackDoubleAward
{
	public class M2C_DOUBLE_AWARD_INFO : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _equip_id;

		private int? _equip_num;

		private int? _award_state;

		private int? _award_begin_time;

		public int equip_id
		{
			get
			{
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

		public int award_state
		{
			get
			{
				return this._award_state.Value;
			}
			set
			{
				this._award_state = new int?(value);
			}
		}

		/// <summary>
		/// Unlike the other properties, get and set both pass the int? through unchanged. Callers
		/// must check HasValue, and assigning null clears the value.
		/// </summary>
		public int? award_begin_time
		{
			get
			{
				return this._award_begin_time;
			}
			set
			{
				this._award_begin_time = value;
			}
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			bool flag = M2C_DOUBLE_AWARD_INFO.gs_PBMsgInfo == null;
			if (flag)
			{
				M2C_DOUBLE_AWARD_INFO.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_DOUBLE_AWARD_INFO.gs_PBMsgInfo.strPkgName = "PackDoubleAward";
				M2C_DOUBLE_AWARD_INFO.gs_PBMsgInfo.strMsgName = "M2C_DOUBLE_AWARD_INFO";
				M2C_DOUBLE_AWARD_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DOUBLE_AWARD_INFO);
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_DOUBLE_AWARD_INFO.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				CPBFieldInfo cPBFieldInfo2 = new CPBFieldInfo(2, "equip_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_DOUBLE_AWARD_INFO.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo2);
				CPBFieldInfo cPBFieldInfo3 = new CPBFieldInfo(3, "award_state", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_DOUBLE_AWARD_INFO.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo3);
				// This is the only field in these messages whose second boolean argument is true,
				// matching the one nullable property.
				CPBFieldInfo cPBFieldInfo4 = new CPBFieldInfo(4, "award_begin_time", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_DOUBLE_AWARD_INFO.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo4);
				M2C_DOUBLE_AWARD_INFO.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_DOUBLE_AWARD_INFO.gs_PBMsgInfo;
		}
	}
}
