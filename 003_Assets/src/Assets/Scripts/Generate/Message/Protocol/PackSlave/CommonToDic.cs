/*
 * Defines four message classes for the PackSlave package. Each one keeps its values in private
 * backing fields, nullable for value types, and exposes them through properties. Each class's
 * static GetPBMsgInfo builds a CPBMessageInfo on its first call and caches it; the descriptor
 * records the package name, the message name, the class to create, and every numbered field's name
 * constant, CLR type and data-type code. M2C_SLAVE_ACCEPT_SLAVE nests a ChArenaDetail and takes
 * that type's descriptor into its own. Most value-type getters unwrap with .Value, so reading a
 * field that was never assigned throws.
 */
using System.Runtime.CompilerServices;
using PBBase;
using PackArena;

namespace PackSlave
{
	// 服务器推送的pk结果
	public class M2C_SLAVE_PK_FINISH : IPBData
	{	
		// constructor 
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_SLAVE_PK_FINISH()
		{}
		
		// fields
		private long? _target_cid;
		/// <summary>
		/// Value-type fields are nullable so an unassigned field stays null instead of defaulting
		/// to 0 or false; only the setters and the getters below touch them.
		/// </summary>
		private byte? _target_type;
		private long? _opponent_cid;
		private string _opponent_nick;
		private long? _my_capacity;
		private long? _opponent_capapcity;
		private string _slave_nick;
		private bool? _is_win;
		
		// methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// The descriptor is built on the first call only. The null check on the static field
			// is the sole guard, and later calls skip straight to the return.
			if ( gs_PBMsgInfo == null )
			{
				// The new instance is stored in the static field before it is populated. Package
				// name, message name, creatable type and fields are all set inside this block.
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = FPBClientProtoDesc.ulsPB_PackSlaveMsgDot;
				gs_PBMsgInfo.strMsgName = FPBClientProtoDesc.ulsPB_M2C_SLAVE_PK_FINISH;
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SLAVE_PK_FINISH);
				// Arguments in order are the field number, its name constant, two flags, nested
				// message info (null for scalars), the CLR type and the PBMSG_DATATYPE code. Here
				// field 1 pairs long with PBDT_INT64.
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(1,FPBClientProtoDesc.ulsPB_M2C_SLAVE_PK_FINISH1_FldName,false,false,null,typeof(long),(int)PBBase.PBMSG_DATATYPE.PBDT_INT64,false,false) );
				// A byte property pairs with PBDT_UINT8. The CLR type and the data-type code must
				// change together if the property type is changed.
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(2,FPBClientProtoDesc.ulsPB_M2C_SLAVE_PK_FINISH2_FldName,false,false,null,typeof(byte),(int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,false,false) );
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(3,FPBClientProtoDesc.ulsPB_M2C_SLAVE_PK_FINISH3_FldName,false,false,null,typeof(long),(int)PBBase.PBMSG_DATATYPE.PBDT_INT64,false,false) );
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(4,FPBClientProtoDesc.ulsPB_M2C_SLAVE_PK_FINISH4_FldName,false,false,null,typeof(string),(int)PBBase.PBMSG_DATATYPE.PBDT_STRING,false,false) );
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(5,FPBClientProtoDesc.ulsPB_M2C_SLAVE_PK_FINISH5_FldName,false,false,null,typeof(long),(int)PBBase.PBMSG_DATATYPE.PBDT_INT64,false,false) );
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(6,FPBClientProtoDesc.ulsPB_M2C_SLAVE_PK_FINISH6_FldName,false,false,null,typeof(long),(int)PBBase.PBMSG_DATATYPE.PBDT_INT64,false,false) );
				// Field 7 is the only field in this message whose fourth argument is true; fields
				// 1 to 6 and 8 all pass false.
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(7,FPBClientProtoDesc.ulsPB_M2C_SLAVE_PK_FINISH7_FldName,false,true,null,typeof(string),(int)PBBase.PBMSG_DATATYPE.PBDT_STRING,false,false) );
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(8,FPBClientProtoDesc.ulsPB_M2C_SLAVE_PK_FINISH8_FldName,false,false,null,typeof(bool),(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,false,false) );
				// AddFldInfoFinished is called once, after all eight AddFldInfo calls, so any new
				// field must be added above it.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			 
			// Every call after the first returns the same cached instance, shared by all
			// M2C_SLAVE_PK_FINISH objects.
			return gs_PBMsgInfo;
		}
		
		// properties
		private static CPBMessageInfo gs_PBMsgInfo;
		
		public long target_cid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Nullable<long>.Value throws InvalidOperationException when _target_cid was never
				// set, so read this only after a value has been assigned.
				return this._target_cid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._target_cid = value;
			}
		}
		
		public byte target_type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._target_type.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._target_type = value;
			}
		}
		
		public long opponent_cid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._opponent_cid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._opponent_cid = value;
			}
		}
		
		public string opponent_nick
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// String fields have no .Value unwrap; an unset nickname reads back as null
				// instead of throwing.
				return this._opponent_nick;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._opponent_nick = value;
			}
		}
		
		public long my_capacity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._my_capacity.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._my_capacity = value;
			}
		}
		
		public long opponent_capapcity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._opponent_capapcity.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._opponent_capapcity = value;
			}
		}
		
		public string slave_nick
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._slave_nick;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._slave_nick = value;
			}
		}
		
		public bool is_win
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Like the other value-type getters, this throws if _is_win is still null; the
				// bool is not defaulted to false.
				return this._is_win.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._is_win = value;
			}
		}
		
	}
	
	// 挑战请求
	public class C2M_SLAVE_ACCEPT_SLAVE : IPBData
	{	
		// constructor 
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_SLAVE_ACCEPT_SLAVE()
		{}
		
		// fields
		private long? _target_cid;
		/// <summary>
		/// Request backing fields: target_cid is field 1 and is_use_gold is field 2 in the
		/// descriptor below.
		/// </summary>
		private bool? _is_use_gold;
		
		// methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if ( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = FPBClientProtoDesc.ulsPB_PackSlaveMsgDot;
				gs_PBMsgInfo.strMsgName = FPBClientProtoDesc.ulsPB_C2M_SLAVE_ACCEPT_SLAVE;
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SLAVE_ACCEPT_SLAVE);
				// Field 1 is a long with PBDT_INT64, matching the target_cid property.
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(1,FPBClientProtoDesc.ulsPB_C2M_SLAVE_ACCEPT_SLAVE1_FldName,false,false,null,typeof(long),(int)PBBase.PBMSG_DATATYPE.PBDT_INT64,false,false) );
				// Field 2 pairs bool with PBDT_BOOL; both flags are false for both fields of this
				// request.
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(2,FPBClientProtoDesc.ulsPB_C2M_SLAVE_ACCEPT_SLAVE2_FldName,false,false,null,typeof(bool),(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,false,false) );
				// The descriptor for this two-field request is closed here and then cached.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			 
			return gs_PBMsgInfo;
		}
		
		// properties
		private static CPBMessageInfo gs_PBMsgInfo;
		
		public long target_cid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._target_cid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._target_cid = value;
			}
		}
		
		public bool is_use_gold
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if is_use_gold was never assigned; a bool? is
				// not treated as false.
				return this._is_use_gold.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._is_use_gold = value;
			}
		}
		
	}
	
	// 挑战响应
	public class M2C_SLAVE_ACCEPT_SLAVE : IPBData
	{	
		// constructor 
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_SLAVE_ACCEPT_SLAVE()
		{}
		
		// fields
		private long? _target_cid;
		private byte? _target_type;
		private long? _opponent_cid;
		private string _opponent_nick;
		private long? _my_capacity;
		private long? _opponent_capapcity;
		private string _slave_nick;
		private bool? _is_win;
		private bool? _is_use_gold;
		private bool? _is_need_pk;
		/// <summary>
		/// A reference-type field needs no nullable wrapper; it is null until a ChArenaDetail is
		/// assigned.
		/// </summary>
		private ChArenaDetail _opponent_arean_detail;
		
		// methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if ( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = FPBClientProtoDesc.ulsPB_PackSlaveMsgDot;
				gs_PBMsgInfo.strMsgName = FPBClientProtoDesc.ulsPB_M2C_SLAVE_ACCEPT_SLAVE;
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SLAVE_ACCEPT_SLAVE);
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(1,FPBClientProtoDesc.ulsPB_M2C_SLAVE_ACCEPT_SLAVE1_FldName,false,false,null,typeof(long),(int)PBBase.PBMSG_DATATYPE.PBDT_INT64,false,false) );
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(2,FPBClientProtoDesc.ulsPB_M2C_SLAVE_ACCEPT_SLAVE2_FldName,false,false,null,typeof(byte),(int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,false,false) );
				// Field 3 passes true for the fourth argument. Its property, opponent_cid, returns
				// long? rather than unwrapping.
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(3,FPBClientProtoDesc.ulsPB_M2C_SLAVE_ACCEPT_SLAVE3_FldName,false,true,null,typeof(long),(int)PBBase.PBMSG_DATATYPE.PBDT_INT64,false,false) );
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(4,FPBClientProtoDesc.ulsPB_M2C_SLAVE_ACCEPT_SLAVE4_FldName,false,false,null,typeof(string),(int)PBBase.PBMSG_DATATYPE.PBDT_STRING,false,false) );
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(5,FPBClientProtoDesc.ulsPB_M2C_SLAVE_ACCEPT_SLAVE5_FldName,false,false,null,typeof(long),(int)PBBase.PBMSG_DATATYPE.PBDT_INT64,false,false) );
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(6,FPBClientProtoDesc.ulsPB_M2C_SLAVE_ACCEPT_SLAVE6_FldName,false,false,null,typeof(long),(int)PBBase.PBMSG_DATATYPE.PBDT_INT64,false,false) );
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(7,FPBClientProtoDesc.ulsPB_M2C_SLAVE_ACCEPT_SLAVE7_FldName,false,false,null,typeof(string),(int)PBBase.PBMSG_DATATYPE.PBDT_STRING,false,false) );
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(8,FPBClientProtoDesc.ulsPB_M2C_SLAVE_ACCEPT_SLAVE8_FldName,false,false,null,typeof(bool),(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,false,false) );
				// Field 9 passes true for the fourth argument, and its is_use_gold property also
				// returns the nullable bool?.
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(9,FPBClientProtoDesc.ulsPB_M2C_SLAVE_ACCEPT_SLAVE9_FldName,false,true,null,typeof(bool),(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,false,false) );
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(10,FPBClientProtoDesc.ulsPB_M2C_SLAVE_ACCEPT_SLAVE10_FldName,false,false,null,typeof(bool),(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,false,false) );
				// The only nested-message field in this file. The element info comes from
				// ChArenaDetail.GetPBMsgInfo(), which is called while this descriptor is first
				// being built, and the data type is PBDT_MESSAGE.
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(11,FPBClientProtoDesc.ulsPB_M2C_SLAVE_ACCEPT_SLAVE11_FldName,false,true,(ChArenaDetail.GetPBMsgInfo()),typeof(ChArenaDetail),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false,false) );
				// Closes the eleven-field descriptor; field numbers 1 to 11 run in the same order
				// as the backing fields above.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			 
			return gs_PBMsgInfo;
		}
		
		// properties
		private static CPBMessageInfo gs_PBMsgInfo;
		
		public long target_cid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._target_cid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._target_cid = value;
			}
		}
		
		public byte target_type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._target_type.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._target_type = value;
			}
		}
		
		/// <summary>
		/// Unlike the PK_FINISH version, this property exposes long?, so callers can test HasValue
		/// instead of risking an exception.
		/// </summary>
		public long? opponent_cid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._opponent_cid;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._opponent_cid = value;
			}
		}
		
		public string opponent_nick
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._opponent_nick;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._opponent_nick = value;
			}
		}
		
		public long my_capacity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._my_capacity.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._my_capacity = value;
			}
		}
		
		public long opponent_capapcity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._opponent_capapcity.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._opponent_capapcity = value;
			}
		}
		
		public string slave_nick
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._slave_nick;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._slave_nick = value;
			}
		}
		
		public bool is_win
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._is_win.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._is_win = value;
			}
		}
		
		/// <summary>
		/// This returns bool? where the request class returns bool, so an absent value reads as
		/// null rather than throwing.
		/// </summary>
		public bool? is_use_gold
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._is_use_gold;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._is_use_gold = value;
			}
		}
		
		public bool is_need_pk
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// is_need_pk unwraps with .Value, so it throws if field 10 was never assigned.
				return this._is_need_pk.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._is_need_pk = value;
			}
		}
		
		public ChArenaDetail opponent_arean_detail
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null when no arena detail has been assigned.
				return this._opponent_arean_detail;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._opponent_arean_detail = value;
			}
		}
		
	}
	
	// 求助请求
	public class C2M_SLAVE_CRY_HELP : IPBData
	{	
		// constructor 
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_SLAVE_CRY_HELP()
		{}
		
		// fields
		private long? _target_cid;
		
		// methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if ( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = FPBClientProtoDesc.ulsPB_PackSlaveMsgDot;
				gs_PBMsgInfo.strMsgName = FPBClientProtoDesc.ulsPB_C2M_SLAVE_CRY_HELP;
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SLAVE_CRY_HELP);
				// The single field uses number 1 with long and PBDT_INT64, the same encoding as
				// target_cid in the other requests.
				gs_PBMsgInfo.AddFldInfo( new CPBFieldInfo(1,FPBClientProtoDesc.ulsPB_C2M_SLAVE_CRY_HELP1_FldName,false,false,null,typeof(long),(int)PBBase.PBMSG_DATATYPE.PBDT_INT64,false,false) );
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			 
			return gs_PBMsgInfo;
		}
		
		// properties
		private static CPBMessageInfo gs_PBMsgInfo;
		
		public long target_cid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws if target_cid is unset, so the value must be assigned before it is read.
				return this._target_cid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._target_cid = value;
			}
		}
		
	}
}
