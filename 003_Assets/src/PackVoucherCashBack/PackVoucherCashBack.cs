/*
 * Declares protobuf-net message contracts for a voucher cash-back exchange. The classes with
 * fields carry the player's activity state, a change notice and an award result. The two classes
 * without members serialize to empty bodies and act only as requests. Each property is bound to
 * its wire field by its ProtoMember tag number. Every class keeps an IExtension, so fields the
 * contract does not declare survive a read and re-write. VoucherBackModel registers the three
 * classes with fields as incoming payloads and sends the two empty ones.
 */
using ProtoBuf;

namespace PackVoucherCashBack
{
	/// <summary>
	/// Tag numbers, not property names, identify each field on the wire. Properties here can be
	/// renamed freely, but a tag must not be reused or renumbered unless the peer changes too.
	/// </summary>
	[ProtoContract]
	public class B2C_VOUCHER_CASH_BACK_INFO : IExtensible
	{
		private int _player_id;

		private int _vip_lv;

		private string _nick;

		private int _guild_id;

		private string _guild_name;

		private int _activity_percent;

		private long _award_ticket;

		private uint _act_begin_time;

		private uint _act_end_time;

		private uint _award_begin_time;

		private uint _award_end_time;

		private uint _valid_time;

		private int _min_charge;

		private int _percent;

		private int _phone_val;

		private int _tel_val;

		private int _qq_val;

		private int _wallet;

		private int _wallet_lim;

		private int _award_status;

		/// <summary>
		/// Holds fields read from the wire that have no matching ProtoMember. It stays null until
		/// protobuf-net asks for it with createIfMissing set to true.
		/// </summary>
		private IExtension extensionObject;

		/// <summary>
		/// IsRequired makes protobuf-net write this field even when it holds the default 0, so the
		/// peer always receives all twenty values.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = "player_id", DataFormat = DataFormat.TwosComplement)]
		public int player_id
		{
			get
			{
				return _player_id;
			}
			set
			{
				_player_id = value;
			}
		}

		[ProtoMember(2, IsRequired = true, Name = "vip_lv", DataFormat = DataFormat.TwosComplement)]
		public int vip_lv
		{
			get
			{
				return _vip_lv;
			}
			set
			{
				_vip_lv = value;
			}
		}

		[ProtoMember(3, IsRequired = true, Name = "nick", DataFormat = DataFormat.Default)]
		public string nick
		{
			get
			{
				return _nick;
			}
			set
			{
				_nick = value;
			}
		}

		[ProtoMember(4, IsRequired = true, Name = "guild_id", DataFormat = DataFormat.TwosComplement)]
		public int guild_id
		{
			get
			{
				return _guild_id;
			}
			set
			{
				_guild_id = value;
			}
		}

		[ProtoMember(5, IsRequired = true, Name = "guild_name", DataFormat = DataFormat.Default)]
		public string guild_name
		{
			get
			{
				return _guild_name;
			}
			set
			{
				_guild_name = value;
			}
		}

		[ProtoMember(6, IsRequired = true, Name = "activity_percent", DataFormat = DataFormat.TwosComplement)]
		public int activity_percent
		{
			get
			{
				return _activity_percent;
			}
			set
			{
				_activity_percent = value;
			}
		}

		/// <summary>
		/// TwosComplement encodes as a plain varint, so a negative value here costs ten bytes,
		/// while 1 encodes in one byte and 300 in two.
		/// </summary>
		[ProtoMember(7, IsRequired = true, Name = "award_ticket", DataFormat = DataFormat.TwosComplement)]
		public long award_ticket
		{
			get
			{
				return _award_ticket;
			}
			set
			{
				_award_ticket = value;
			}
		}

		/// <summary>
		/// The begin, end and valid_time fields are unsigned, so they cannot carry negative values.
		/// VoucherBackModel compares the activity begin and end against TimeUtils.GetServerTimeSec.
		/// </summary>
		[ProtoMember(8, IsRequired = true, Name = "act_begin_time", DataFormat = DataFormat.TwosComplement)]
		public uint act_begin_time
		{
			get
			{
				return _act_begin_time;
			}
			set
			{
				_act_begin_time = value;
			}
		}

		[ProtoMember(9, IsRequired = true, Name = "act_end_time", DataFormat = DataFormat.TwosComplement)]
		public uint act_end_time
		{
			get
			{
				return _act_end_time;
			}
			set
			{
				_act_end_time = value;
			}
		}

		[ProtoMember(10, IsRequired = true, Name = "award_begin_time", DataFormat = DataFormat.TwosComplement)]
		public uint award_begin_time
		{
			get
			{
				return _award_begin_time;
			}
			set
			{
				_award_begin_time = value;
			}
		}

		[ProtoMember(11, IsRequired = true, Name = "award_end_time", DataFormat = DataFormat.TwosComplement)]
		public uint award_end_time
		{
			get
			{
				return _award_end_time;
			}
			set
			{
				_award_end_time = value;
			}
		}

		[ProtoMember(12, IsRequired = true, Name = "valid_time", DataFormat = DataFormat.TwosComplement)]
		public uint valid_time
		{
			get
			{
				return _valid_time;
			}
			set
			{
				_valid_time = value;
			}
		}

		[ProtoMember(13, IsRequired = true, Name = "min_charge", DataFormat = DataFormat.TwosComplement)]
		public int min_charge
		{
			get
			{
				return _min_charge;
			}
			set
			{
				_min_charge = value;
			}
		}

		[ProtoMember(14, IsRequired = true, Name = "percent", DataFormat = DataFormat.TwosComplement)]
		public int percent
		{
			get
			{
				return _percent;
			}
			set
			{
				_percent = value;
			}
		}

		[ProtoMember(15, IsRequired = true, Name = "phone_val", DataFormat = DataFormat.TwosComplement)]
		public int phone_val
		{
			get
			{
				return _phone_val;
			}
			set
			{
				_phone_val = value;
			}
		}

		[ProtoMember(16, IsRequired = true, Name = "tel_val", DataFormat = DataFormat.TwosComplement)]
		public int tel_val
		{
			get
			{
				return _tel_val;
			}
			set
			{
				_tel_val = value;
			}
		}

		[ProtoMember(17, IsRequired = true, Name = "qq_val", DataFormat = DataFormat.TwosComplement)]
		public int qq_val
		{
			get
			{
				return _qq_val;
			}
			set
			{
				_qq_val = value;
			}
		}

		[ProtoMember(18, IsRequired = true, Name = "wallet", DataFormat = DataFormat.TwosComplement)]
		public int wallet
		{
			get
			{
				return _wallet;
			}
			set
			{
				_wallet = value;
			}
		}

		[ProtoMember(19, IsRequired = true, Name = "wallet_lim", DataFormat = DataFormat.TwosComplement)]
		public int wallet_lim
		{
			get
			{
				return _wallet_lim;
			}
			set
			{
				_wallet_lim = value;
			}
		}

		[ProtoMember(20, IsRequired = true, Name = "award_status", DataFormat = DataFormat.TwosComplement)]
		public int award_status
		{
			get
			{
				return _award_status;
			}
			set
			{
				_award_status = value;
			}
		}

		/// <summary>
		/// This explicit implementation is reachable only through an IExtensible reference.
		/// Extensible.GetExtensionObject creates the buffer in the field on first use when
		/// createIfMissing is true, and otherwise returns whatever is already stored.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// A single-field message. VoucherBackModel reacts to it by requesting the full info again and
	/// ignores the notice value.
	/// </summary>
	[ProtoContract]
	public class B2C_VOUCHER_CASH_BACK_NOTICE : IExtensible
	{
		private int _notice;

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = "notice", DataFormat = DataFormat.TwosComplement)]
		public int notice
		{
			get
			{
				return _notice;
			}
			set
			{
				_notice = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// The result of an award request. Both values are written even when zero because they are
	/// marked required.
	/// </summary>
	[ProtoContract]
	public class B2C_VOUCHER_CASH_BACK_AWARD : IExtensible
	{
		private int _is_succ;

		private int _award;

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = "is_succ", DataFormat = DataFormat.TwosComplement)]
		public int is_succ
		{
			get
			{
				return _is_succ;
			}
			set
			{
				_is_succ = value;
			}
		}

		[ProtoMember(2, IsRequired = true, Name = "award", DataFormat = DataFormat.TwosComplement)]
		public int award
		{
			get
			{
				return _award;
			}
			set
			{
				_award = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Has no ProtoMember, so it serializes to zero bytes, and only the opcode it is sent under
	/// carries meaning.
	/// </summary>
	[ProtoContract]
	public class C2B_VOUCHER_CASH_BACK_INFO : IExtensible
	{
		private IExtension extensionObject;

		public C2B_VOUCHER_CASH_BACK_INFO()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Has the same empty-body shape as the info request and is sent under its own opcode by
	/// SendGetReward.
	/// </summary>
	[ProtoContract]
	public class C2B_VOUCHER_CASH_BACK_AWARD : IExtensible
	{
		private IExtension extensionObject;

		public C2B_VOUCHER_CASH_BACK_AWARD()
		{
		}

		/// <summary>
		/// Kept even on empty messages, so any fields received on this message are retained in the
		/// extension buffer.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
