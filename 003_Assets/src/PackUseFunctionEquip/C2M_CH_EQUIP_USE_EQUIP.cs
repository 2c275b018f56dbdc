/*
 * Describes a message with five numbered fields and gives PBBase a descriptor for it, built lazily
 * and shared by every instance. The descriptor maps each field number and name to its type and to
 * the class used to create instances. Three fields are read as plain values through nullable
 * backing fields; use_num and ex_value stay nullable.
 */
namespace PackUseFunctionEquip
{
	public class C2M_CH_EQUIP_USE_EQUIP : PBBase.IPBData
	{
		public C2M_CH_EQUIP_USE_EQUIP()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// The descriptor is built on the first call only, then the cached instance is
			// returned.
			bool flag = C2M_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo == null;
			if (flag)
			{
				C2M_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2M_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo.strPkgName = "PackUseFunctionEquip";
				C2M_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo.strMsgName = "C2M_CH_EQUIP_USE_EQUIP";
				C2M_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_EQUIP_USE_EQUIP);
				C2M_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "ch_equip_id", false, false, null, typeof(int), 12, false, false));
				C2M_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "equip_id", false, false, null, typeof(int), 12, false, false));
				C2M_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, "order_by", false, false, null, typeof(short), 11, false, false));
				C2M_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(4, "use_num", false, true, null, typeof(int), 12, false, false));
				C2M_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(5, "ex_value", false, true, null, typeof(int), 12, false, false));
				C2M_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_CH_EQUIP_USE_EQUIP.gs_PBMsgInfo;
		}

		public int ch_equip_id
		{
			get
			{
				// Reading before a value is set throws InvalidOperationException, because .Value
				// on an empty int? throws.
				return this._ch_equip_id.Value;
			}
			set
			{
				this._ch_equip_id = new int?(value);
			}
		}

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

		public short order_by
		{
			get
			{
				return this._order_by.Value;
			}
			set
			{
				this._order_by = new short?(value);
			}
		}

		/// <summary>
		/// Unlike the first three properties, this one passes null through, so an unset value reads
		/// as null instead of throwing.
		/// </summary>
		public int? use_num
		{
			get
			{
				return this._use_num;
			}
			set
			{
				this._use_num = value;
			}
		}

		public int? ex_value
		{
			get
			{
				return this._ex_value;
			}
			set
			{
				this._ex_value = value;
			}
		}

		/// <summary>
		/// Null until GetPBMsgInfo first runs.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private int? _ch_equip_id;

		private int? _equip_id;

		private short? _order_by;

		private int? _use_num;

		private int? _ex_value;
	}
}
