/*
 * Declares four message types in the PackWedding package. Each one plugs into PBBase by
 * implementing IPBData and by describing itself through a static GetPBMsgInfo method. Each class
 * keeps its values in Nullable backing fields, so a field that was never assigned stays
 * distinguishable from zero. The public properties either cast those fields to plain types or pass
 * them through as Nullable. GetPBMsgInfo builds one CPBMessageInfo on its first call and hands the
 * same instance back on later calls. That descriptor records the package name, the message name,
 * the type to instantiate, and every field's number, name, CLR type and PBBase data type.
 */
using System;
using System.Net.Sockets;
using PBBase;
namespace PackWedding
{
	/// <summary>
	/// Carries fourteen values for one message. A new instance leaves every backing field null, so
	/// each value must be assigned before its plain-typed property is read.
	/// </summary>
	public class M2C_WEDDING_INFO : PBBase.IPBData
	{
		/// <summary>
		/// Shared by all instances of this class. It stays null until GetPBMsgInfo first runs, then
		/// holds the single descriptor returned from then on.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Null here means the value was never set, as opposed to set to 0.
		/// </summary>
		private System.Nullable<uint> _femalecid;
		private System.Nullable<uint> _mailcid;
		private System.String _male_nick;
		private System.String _female_nick;
		private System.Nullable<uint> _status;
		private System.Nullable<uint> _status_endtime;
		private System.Nullable<uint> _qifen_value;
		private System.Nullable<uint> _qifen_index;
		private System.Nullable<uint> _type;
		private System.Nullable<uint> _begin_time;
		private System.Nullable<uint> _end_time;
		private System.Nullable<System.Int64> _liyi_start_time;
		private System.Nullable<System.Int32> _gender1;
		private System.Nullable<System.Int32> _gender2;
		public System.UInt32 femalecid
		{
			set
			{
				this._femalecid = value;
			}
			get
			{
				// Casting a null uint? to uint throws InvalidOperationException, so reading
				// femalecid before it is assigned fails. The other plain-typed properties behave
				// the same way.
				return (uint)this._femalecid;
			}
		}
		public System.UInt32 mailcid
		{
			set
			{
				this._mailcid = value;
			}
			get
			{
				return (uint)this._mailcid;
			}
		}
		public System.String male_nick
		{
			set
			{
				this._male_nick = value;
			}
			get
			{
				return this._male_nick;
			}
		}
		public System.String female_nick
		{
			set
			{
				this._female_nick = value;
			}
			get
			{
				return this._female_nick;
			}
		}
		public System.UInt32 status
		{
			set
			{
				this._status = value;
			}
			get
			{
				return (uint)this._status;
			}
		}
		/// <summary>
		/// Unlike its neighbours, this property exposes the Nullable itself, so an unset
		/// status_endtime reads as null instead of throwing.
		/// </summary>
		public System.Nullable<uint> status_endtime
		{
			set
			{
				this._status_endtime = value;
			}
			get
			{
				return this._status_endtime;
			}
		}
		public System.UInt32 qifen_value
		{
			set
			{
				this._qifen_value = value;
			}
			get
			{
				return (uint)this._qifen_value;
			}
		}
		public System.UInt32 qifen_index
		{
			set
			{
				this._qifen_index = value;
			}
			get
			{
				return (uint)this._qifen_index;
			}
		}
		public System.UInt32 type
		{
			set
			{
				this._type = value;
			}
			get
			{
				return (uint)this._type;
			}
		}
		public System.UInt32 begin_time
		{
			set
			{
				this._begin_time = value;
			}
			get
			{
				return (uint)this._begin_time;
			}
		}
		public System.UInt32 end_time
		{
			set
			{
				this._end_time = value;
			}
			get
			{
				return (uint)this._end_time;
			}
		}
		public System.Int64 liyi_start_time
		{
			set
			{
				this._liyi_start_time = value;
			}
			get
			{
				// Same cast rule as the uint properties, but on a long? backing field, matching
				// the INT64 descriptor for field 12.
				return (long)this._liyi_start_time;
			}
		}
		public System.Int32 gender1
		{
			set
			{
				this._gender1 = value;
			}
			get
			{
				return (int)this._gender1;
			}
		}
		public System.Int32 gender2
		{
			set
			{
				this._gender2 = value;
			}
			get
			{
				return (int)this._gender2;
			}
		}
		public M2C_WEDDING_INFO() : base()
		{
		}
		/// <summary>
		/// Builds the descriptor lazily. The null check means the field list is assembled only
		/// once; every later call returns the cached object unchanged.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				// The package and message name strings, together with tpCreateMsg, identify this
				// class to PBBase.
				gs_PBMsgInfo.strPkgName = "PackWedding";
				gs_PBMsgInfo.strMsgName = "M2C_WEDDING_INFO";
				// Records which type PBBase should instantiate for this message. It points back at
				// this class itself.
				gs_PBMsgInfo.tpCreateMsg = typeof(PackWedding.M2C_WEDDING_INFO);
				PBBase.CPBFieldInfo fieldInfo;
				// Arguments are the field number (1 here, running to 14), the name string matching
				// the property name, the CLR type and the PBBase data type. In every entry the CLR
				// type and the data type agree, here UInt32 with PBDT_UINT32.
				fieldInfo = new PBBase.CPBFieldInfo(1, "femalecid", false, false, null, typeof(System.UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(2, "mailcid", false, false, null, typeof(System.UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(3, "male_nick", false, false, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(4, "female_nick", false, false, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(5, "status", false, false, null, typeof(System.UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// The fourth argument is true only for status_endtime in this class, and
				// status_endtime is also the only property here exposed as Nullable.
				fieldInfo = new PBBase.CPBFieldInfo(6, "status_endtime", false, true, null, typeof(System.UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(7, "qifen_value", false, false, null, typeof(System.UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(8, "qifen_index", false, false, null, typeof(System.UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(9, "type", false, false, null, typeof(System.UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(10, "begin_time", false, false, null, typeof(System.UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(11, "end_time", false, false, null, typeof(System.UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// A 64-bit field, paired as Int64 with PBDT_INT64. Fields 13 and 14 that follow
				// pair Int32 with PBDT_INT32.
				fieldInfo = new PBBase.CPBFieldInfo(12, "liyi_start_time", false, false, null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(13, "gender1", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(14, "gender2", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// Called once, after all fourteen fields have been added, and before the
				// descriptor is returned.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}

	/// <summary>
	/// Holds four values for one message: status, qifen_value, qifen_index and a flag. Every
	/// property is plain-typed, so each must be set before it is read.
	/// </summary>
	public class M2C_WEDDING_INFO_UPDATE : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private System.Nullable<uint> _status;
		private System.Nullable<uint> _qifen_value;
		private System.Nullable<uint> _qifen_index;
		/// <summary>
		/// A Nullable bool, so "never set" stays distinct from false.
		/// </summary>
		private System.Nullable<System.Boolean> _qifen_value_cleaned;
		public System.UInt32 status
		{
			set
			{
				this._status = value;
			}
			get
			{
				return (uint)this._status;
			}
		}
		public System.UInt32 qifen_value
		{
			set
			{
				this._qifen_value = value;
			}
			get
			{
				return (uint)this._qifen_value;
			}
		}
		public System.UInt32 qifen_index
		{
			set
			{
				this._qifen_index = value;
			}
			get
			{
				return (uint)this._qifen_index;
			}
		}
		public System.Boolean qifen_value_cleaned
		{
			set
			{
				this._qifen_value_cleaned = value;
			}
			get
			{
				// Throws InvalidOperationException if qifen_value_cleaned was never assigned.
				return (bool)this._qifen_value_cleaned;
			}
		}
		public M2C_WEDDING_INFO_UPDATE() : base()
		{
		}
		/// <summary>
		/// Same lazy pattern as above, with field numbers restarting at 1 for this message.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackWedding";
				gs_PBMsgInfo.strMsgName = "M2C_WEDDING_INFO_UPDATE";
				gs_PBMsgInfo.tpCreateMsg = typeof(PackWedding.M2C_WEDDING_INFO_UPDATE);
				PBBase.CPBFieldInfo fieldInfo;
				fieldInfo = new PBBase.CPBFieldInfo(1, "status", false, false, null, typeof(System.UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(2, "qifen_value", false, false, null, typeof(System.UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(3, "qifen_index", false, false, null, typeof(System.UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// The boolean field pairs System.Boolean with PBDT_BOOL.
				fieldInfo = new PBBase.CPBFieldInfo(4, "qifen_value_cleaned", false, false, null, typeof(System.Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}

	/// <summary>
	/// Holds two amounts, silver and gold. Both are exposed as Nullable, so either one can be left
	/// unset without a read throwing.
	/// </summary>
	public class C2M_WEDDING_SEND_GIFT : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private System.Nullable<uint> _silver;
		private System.Nullable<uint> _gold;
		/// <summary>
		/// Returns null when silver was never assigned. The same holds for gold.
		/// </summary>
		public System.Nullable<uint> silver
		{
			set
			{
				this._silver = value;
			}
			get
			{
				return this._silver;
			}
		}
		public System.Nullable<uint> gold
		{
			set
			{
				this._gold = value;
			}
			get
			{
				return this._gold;
			}
		}
		public C2M_WEDDING_SEND_GIFT() : base()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackWedding";
				gs_PBMsgInfo.strMsgName = "C2M_WEDDING_SEND_GIFT";
				gs_PBMsgInfo.tpCreateMsg = typeof(PackWedding.C2M_WEDDING_SEND_GIFT);
				PBBase.CPBFieldInfo fieldInfo;
				// Both fields here pass true as the fourth argument, consistent with their
				// Nullable properties. Compare status_endtime in the first class.
				fieldInfo = new PBBase.CPBFieldInfo(1, "silver", false, true, null, typeof(System.UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(2, "gold", false, true, null, typeof(System.UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}

	/// <summary>
	/// Declares no fields at all. The message is defined only by its name and type.
	/// </summary>
	public class C2M_WEDDING_TOAST : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public C2M_WEDDING_TOAST() : base()
		{
		}
		/// <summary>
		/// Builds a descriptor with package, name and type but an empty field list.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackWedding";
				gs_PBMsgInfo.strMsgName = "C2M_WEDDING_TOAST";
				gs_PBMsgInfo.tpCreateMsg = typeof(PackWedding.C2M_WEDDING_TOAST);
				// AddFldInfoFinished still runs even though no AddFldInfo call came before it, so
				// the descriptor goes through the same final step as the others.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
