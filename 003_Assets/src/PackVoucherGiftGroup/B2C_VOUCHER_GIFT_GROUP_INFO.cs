/*
 * Defines a message holding an end time, a sort id and a list of VoucherGiftGroupInfo entries, and
 * describes its fields to PBBase. The descriptor is built on the first GetPBMsgInfo call and
 * cached in a static field. The two int getters throw until their values are set. The list is
 * stored by reference and may stay null.
 */
using System.Collections.Generic;
using PBBase;

using PackVoucherGiftGroup;

namespace PackVoucherGiftGroup
{
	public class B2C_VOUCHER_GIFT_GROUP_INFO : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private int? _end_time;
		private List<VoucherGiftGroupInfo> _gift_info;
		private int? _sort_id;

		public B2C_VOUCHER_GIFT_GROUP_INFO()
		{
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackVoucherGiftGroup";
				gs_PBMsgInfo.strMsgName = "B2C_VOUCHER_GIFT_GROUP_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_VOUCHER_GIFT_GROUP_INFO);
				PBBase.CPBFieldInfo pbFldInfo = new PBBase.CPBFieldInfo(1, "end_time", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				// This call builds VoucherGiftGroupInfo's descriptor first, so it exists before
				// this one is finished. This is the only field here passed true flags and a nested
				// descriptor.
				pbFldInfo = new PBBase.CPBFieldInfo(2, "gift_info", true, true, VoucherGiftGroupInfo.GetPBMsgInfo(), typeof(List<VoucherGiftGroupInfo>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				pbFldInfo = new PBBase.CPBFieldInfo(3, "sort_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int end_time
		{
			get
			{
				return this._end_time.Value;
			}
			set
			{
				this._end_time = new int?(value);
			}
		}

		public List<VoucherGiftGroupInfo> gift_info
		{
			get
			{
				// Returns the caller's own list instance, not a copy. It is null if never
				// assigned.
				return this._gift_info;
			}
			set
			{
				this._gift_info = value;
			}
		}

		public int sort_id
		{
			get
			{
				return this._sort_id.Value;
			}
			set
			{
				this._sort_id = new int?(value);
			}
		}
	}
}
