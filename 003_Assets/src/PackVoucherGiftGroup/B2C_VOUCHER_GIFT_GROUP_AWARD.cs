/*
 * Defines a four-field message for the PBBase layer and exposes the fields as typed properties.
 * GetPBMsgInfo builds a static descriptor once, listing each field's number, name and CLR type.
 * Each value sits in a nullable backing field, so an unset field is distinct from zero. Reading a
 * property before it is set throws InvalidOperationException from Nullable.Value.
 */
using PBBase;

using PackVoucherGiftGroup;

namespace PackVoucherGiftGroup
{
	public class B2C_VOUCHER_GIFT_GROUP_AWARD : PBBase.IPBData
	{
		/// <summary>
		/// Shared by every instance. It stays null until the first GetPBMsgInfo call builds it, and
		/// later calls return that same object.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private int? _gift_id;
		private int? _sort_id;
		private byte? _op_type;
		private int? _reward_time;

		public B2C_VOUCHER_GIFT_GROUP_AWARD()
		{
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackVoucherGiftGroup";
				gs_PBMsgInfo.strMsgName = "B2C_VOUCHER_GIFT_GROUP_AWARD";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_VOUCHER_GIFT_GROUP_AWARD);
				PBBase.CPBFieldInfo pbFldInfo = new PBBase.CPBFieldInfo(1, "gift_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				pbFldInfo = new PBBase.CPBFieldInfo(2, "sort_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				pbFldInfo = new PBBase.CPBFieldInfo(3, "op_type", false, false, null, typeof(byte), 14, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				pbFldInfo = new PBBase.CPBFieldInfo(4, "reward_time", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				// The descriptor is closed only after all four fields are added, so any new field
				// must be registered above this call.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int gift_id
		{
			get
			{
				// Throws if gift_id was never assigned by the setter.
				return this._gift_id.Value;
			}
			set
			{
				this._gift_id = new int?(value);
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

		public byte op_type
		{
			get
			{
				return this._op_type.Value;
			}
			set
			{
				this._op_type = new byte?(value);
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
	}
}
