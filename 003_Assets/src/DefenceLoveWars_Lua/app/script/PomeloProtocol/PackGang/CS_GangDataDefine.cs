/*
 * Defines gang-related protocol messages for the PBBase serializer. Each class stores its values
 * in backing fields, most of them Nullable, exposes them through properties, and keeps a static
 * CPBMessageInfo schema. GetPBMsgInfo builds that schema on its first call: it registers every
 * field with AddFldInfo, then calls AddFldInfoFinished. Later calls return the same cached object.
 * B2C_GANG_GET_SELF_GANG_INFO nests a GangData message by passing GangData's own schema into its
 * field entry. C2B_GANG_GET_SELF_GANG_INFO carries no fields, while C2B_GANG_GET_GANG_LIST carries
 * paging and filter values.
 */
using System;
using PBBase;

// 公会管理相关协议

namespace PackGang
{
	/// <summary>
	/// Summary record of one gang with fifteen fields. Every field except id is optional and
	/// exposed as nullable, so a value that was never set reads back as null.
	/// </summary>
	public class GangSimpleData : IPBData
	{
		/// <summary>
		/// Schema shared by all instances; it stays null until the first GetPBMsgInfo call fills
		/// it.
		/// </summary>
		static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Held as Nullable so an unset value can be told apart from zero, although the id property
		/// reads _id.Value.
		/// </summary>
		System.Nullable<System.Int32> _id;
		System.Nullable<System.Byte> _type;
		System.String _title;
		System.Nullable<System.Byte> _is_direct_join;
		System.Nullable<System.UInt16> _level;
		System.String _notice;
		System.Nullable<System.Int64> _fight_capacity;
		System.Nullable<System.Int32> _master_cid;
		System.String _master_nick;
		System.Nullable<System.UInt16> _member_count;
		System.Nullable<System.UInt16> _member_max;
		System.Nullable<System.Byte> _is_join;
		System.Nullable<System.Int32> _badge_id;
		System.String _created;
		System.String _updated;

		public GangSimpleData()
		{
		}

		/// <summary>
		/// Builds the schema once and returns the same object on later calls. Each CPBFieldInfo
		/// takes, in order: field number, wire name, two flags, nested schema (null for scalars),
		/// CLR type, wire type code and two more flags.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGang";
				gs_PBMsgInfo.strMsgName = "GangSimpleData";
				gs_PBMsgInfo.tpCreateMsg = typeof(GangSimpleData);

				CPBFieldInfo pbDataFldInfo = null;
			
			
				// id is field 1 and is the only entry in this schema whose fourth argument is
				// false. It pairs with the getter that reads _id.Value instead of returning a
				// nullable.
				pbDataFldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);
			
			
				// Single-byte values pair System.Byte with PBDT_UINT8; is_direct_join and is_join
				// follow the same pattern.
				pbDataFldInfo = new CPBFieldInfo(3, "type", false, true, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);
			
			
				pbDataFldInfo = new CPBFieldInfo(4, "title", false, true, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);
			
			
				pbDataFldInfo = new CPBFieldInfo(5, "is_direct_join", false, true, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);
			
			
				pbDataFldInfo = new CPBFieldInfo(6, "level", false, true, null, typeof(System.UInt16), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT16, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);
			
			
				pbDataFldInfo = new CPBFieldInfo(7, "notice", false, true, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);
			
			
				// fight_capacity is the only 64-bit field here, typed Int64 with PBDT_INT64.
				pbDataFldInfo = new CPBFieldInfo(8, "fight_capacity", false, true, null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);
			
			
				pbDataFldInfo = new CPBFieldInfo(9, "master_cid", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);
			
			
				pbDataFldInfo = new CPBFieldInfo(10, "master_nick", false, true, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);
			
			
				pbDataFldInfo = new CPBFieldInfo(11, "member_count", false, true, null, typeof(System.UInt16), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT16, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);
			
			
				pbDataFldInfo = new CPBFieldInfo(12, "member_max", false, true, null, typeof(System.UInt16), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT16, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);
			
			
				pbDataFldInfo = new CPBFieldInfo(13, "is_join", false, true, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);
			
			
				pbDataFldInfo = new CPBFieldInfo(14, "badge_id", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);
			
			
				pbDataFldInfo = new CPBFieldInfo(15, "created", false, true, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);
			
			
				pbDataFldInfo = new CPBFieldInfo(16, "updated", false, true, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);

				// Runs only inside the first-call branch, after the last AddFldInfo, so it happens
				// once per schema.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

	
		/// <summary>
		/// Reading id before it is set throws InvalidOperationException, because .Value is read
		/// from an empty Nullable. The setter wraps the plain int.
		/// </summary>
		public System.Int32 id
		{
			get
			{
				return _id.Value;
			}
			set
			{
				_id = value;
			}
		}

		/// <summary>
		/// Optional fields hand back the nullable backing value as is; null means unset.
		/// </summary>
		public System.Byte? type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		public System.String title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
			}
		}

		public System.Byte? is_direct_join
		{
			get
			{
				return _is_direct_join;
			}
			set
			{
				_is_direct_join = value;
			}
		}

		public System.UInt16? level
		{
			get
			{
				return _level;
			}
			set
			{
				_level = value;
			}
		}

		public System.String notice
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

		public System.Int64? fight_capacity
		{
			get
			{
				return _fight_capacity;
			}
			set
			{
				_fight_capacity = value;
			}
		}

		public System.Int32? master_cid
		{
			get
			{
				return _master_cid;
			}
			set
			{
				_master_cid = value;
			}
		}

		public System.String master_nick
		{
			get
			{
				return _master_nick;
			}
			set
			{
				_master_nick = value;
			}
		}

		public System.UInt16? member_count
		{
			get
			{
				return _member_count;
			}
			set
			{
				_member_count = value;
			}
		}

		public System.UInt16? member_max
		{
			get
			{
				return _member_max;
			}
			set
			{
				_member_max = value;
			}
		}

		public System.Byte? is_join
		{
			get
			{
				return _is_join;
			}
			set
			{
				_is_join = value;
			}
		}

		public System.Int32? badge_id
		{
			get
			{
				return _badge_id;
			}
			set
			{
				_badge_id = value;
			}
		}

		public System.String created
		{
			get
			{
				return _created;
			}
			set
			{
				_created = value;
			}
		}

		public System.String updated
		{
			get
			{
				return _updated;
			}
			set
			{
				_updated = value;
			}
		}

	}

	/// <summary>
	/// Request with no fields; its schema holds only the package name, message name and type.
	/// </summary>
	public class C2B_GANG_GET_SELF_GANG_INFO : IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo;

		public C2B_GANG_GET_SELF_GANG_INFO()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGang";
				gs_PBMsgInfo.strMsgName = "C2B_GANG_GET_SELF_GANG_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_GET_SELF_GANG_INFO);



				// AddFldInfoFinished is still called with no fields registered, the same closing
				// step every schema in this file takes.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

	}

	/// <summary>
	/// Response carrying the caller's gang as a nested GangData plus two optional values.
	/// </summary>
	public class B2C_GANG_GET_SELF_GANG_INFO : IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo;

		System.Nullable<System.Int32> _gang_cmd_free_left;
		System.Nullable<System.Boolean> _has_apply_jiren;
		/// <summary>
		/// Reference-typed nested message, so null already means unset and no Nullable wrapper is
		/// used.
		/// </summary>
		GangData _gang_info;

		public B2C_GANG_GET_SELF_GANG_INFO()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGang";
				gs_PBMsgInfo.strMsgName = "B2C_GANG_GET_SELF_GANG_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_GET_SELF_GANG_INFO);

				CPBFieldInfo pbDataFldInfo = null;
			
			
				// Calling GangData.GetPBMsgInfo() here builds GangData's schema, if it is not
				// built yet, before this schema is finished. The type code is PBDT_MESSAGE rather
				// than a scalar code.
				pbDataFldInfo = new CPBFieldInfo(1, "gang_info", false, false, GangData.GetPBMsgInfo(), typeof(GangData), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);
			
			
				pbDataFldInfo = new CPBFieldInfo(2, "gang_cmd_free_left", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);
			
			
				// has_apply_jiren is the only Boolean field, registered with PBDT_BOOL.
				pbDataFldInfo = new CPBFieldInfo(3, "has_apply_jiren", false, true, null, typeof(System.Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

	
		public GangData gang_info
		{
			get
			{
				return _gang_info;
			}
			set
			{
				_gang_info = value;
			}
		}

		public System.Int32? gang_cmd_free_left
		{
			get
			{
				return _gang_cmd_free_left;
			}
			set
			{
				_gang_cmd_free_left = value;
			}
		}

		public System.Boolean? has_apply_jiren
		{
			get
			{
				return _has_apply_jiren;
			}
			set
			{
				_has_apply_jiren = value;
			}
		}

	}

	/// <summary>
	/// Request for one page of the gang list. page_id and is_show_all are registered with the
	/// fourth argument false and are read through .Value, while title is optional.
	/// </summary>
	public class C2B_GANG_GET_GANG_LIST : IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo;

		System.Nullable<System.Byte> _page_id;
		System.Nullable<System.Byte> _is_show_all;
		System.String _title;

		public C2B_GANG_GET_GANG_LIST()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGang";
				gs_PBMsgInfo.strMsgName = "C2B_GANG_GET_GANG_LIST";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_GET_GANG_LIST);

				CPBFieldInfo pbDataFldInfo = null;
			
			
				// Like id in GangSimpleData, this entry's fourth argument is false, matching a
				// non-nullable property.
				pbDataFldInfo = new CPBFieldInfo(1, "page_id", false, false, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);
			
			
				pbDataFldInfo = new CPBFieldInfo(2, "is_show_all", false, false, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);
			
			
				pbDataFldInfo = new CPBFieldInfo(3, "title", false, true, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(pbDataFldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

	
		/// <summary>
		/// Throws InvalidOperationException on read if never set. Setting page_id = 2 stores a
		/// Nullable&lt;byte&gt; holding 2, and the getter then returns 2.
		/// </summary>
		public System.Byte page_id
		{
			get
			{
				return _page_id.Value;
			}
			set
			{
				_page_id = value;
			}
		}

		/// <summary>
		/// Same rule as page_id: the getter returns _is_show_all.Value and throws if nothing was
		/// assigned.
		/// </summary>
		public System.Byte is_show_all
		{
			get
			{
				return _is_show_all.Value;
			}
			set
			{
				_is_show_all = value;
			}
		}

		/// <summary>
		/// Plain string field; null means unset, matching its optional registration as field 3.
		/// </summary>
		public System.String title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
			}
		}

	}
}
