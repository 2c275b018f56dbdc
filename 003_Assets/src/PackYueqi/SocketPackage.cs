/*
 * Defines network message classes for two packages, and each class describes its own wire layout
 * through a static descriptor that is built lazily and cached. Each GetPBMsgInfo records the
 * package name, the message name and the concrete type to create. It then adds one CPBFieldInfo
 * per field, with its field number, and closes the list with AddFldInfoFinished. Scalar properties
 * wrap nullable backing fields, so a value that was never assigned throws when it is read. Several
 * server-to-client messages embed an M2C_YUEQI_GET_CH_INFO value, and its descriptor is fetched
 * while their own descriptor is built.
 */
namespace PackYueqi
{
	public class M2C_YUEQI_UPGRADE: PBBase.IPBData
	{
		/// <summary>
		/// One descriptor is shared by every instance of the class; it stays null until
		/// GetPBMsgInfo first runs, and later calls return the same object.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private M2C_YUEQI_GET_CH_INFO _yueqi;
		public M2C_YUEQI_UPGRADE()
		{
		}
		/// <summary>
		/// The null check makes construction happen once; afterwards the cached descriptor is
		/// returned unchanged.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackYueqi";
				gs_PBMsgInfo.strMsgName = "M2C_YUEQI_UPGRADE";
				gs_PBMsgInfo.tpCreateMsg = typeof (M2C_YUEQI_UPGRADE);
				PBBase.CPBFieldInfo fldInfo;
				// Passing M2C_YUEQI_GET_CH_INFO.GetPBMsgInfo() here means that building this
				// descriptor also builds, or reuses, the cached descriptor of the embedded type.
				fldInfo = new PBBase.CPBFieldInfo(1, "yueqi", false, false, M2C_YUEQI_GET_CH_INFO.GetPBMsgInfo(), typeof (M2C_YUEQI_GET_CH_INFO), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// This is called only after every field has been added, so it sees the full field
				// list.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		/// <summary>
		/// This is a plain reference with no checks, so it is null unless a value is assigned.
		/// </summary>
		public M2C_YUEQI_GET_CH_INFO yueqi
		{
			get
			{
				return _yueqi;
			}
			set
			{
				_yueqi = value;
			}
		}
	}
}

namespace PackYueqi
{
	public class C2M_YUEQI_XILIAN: PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// The field is nullable, so a level that was never set can be told apart from an explicit
		/// zero.
		/// </summary>
		private int? _level;
		public C2M_YUEQI_XILIAN()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackYueqi";
				gs_PBMsgInfo.strMsgName = "C2M_YUEQI_XILIAN";
				gs_PBMsgInfo.tpCreateMsg = typeof (C2M_YUEQI_XILIAN);
				PBBase.CPBFieldInfo fldInfo;
				fldInfo = new PBBase.CPBFieldInfo(1, "level", false, false, null, typeof (int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int level
		{
			get
			{
				// No default is supplied, so reading level before any assignment throws
				// InvalidOperationException from Nullable.Value.
				return _level.Value;
			}
			set
			{
				_level = value;
			}
		}
	}
}

namespace PackYueqi
{
	public class M2C_YUEQI_XILIAN: PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _level;
		private M2C_YUEQI_GET_CH_INFO _yueqi;
		public M2C_YUEQI_XILIAN()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackYueqi";
				gs_PBMsgInfo.strMsgName = "M2C_YUEQI_XILIAN";
				gs_PBMsgInfo.tpCreateMsg = typeof (M2C_YUEQI_XILIAN);
				PBBase.CPBFieldInfo fldInfo;
				// Field numbers count up in the order the fields are added: level is 1 and yueqi
				// is 2.
				fldInfo = new PBBase.CPBFieldInfo(1, "level", false, false, null, typeof (int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// This is the same embedded-descriptor lookup as in M2C_YUEQI_UPGRADE, registered
				// here as field 2.
				fldInfo = new PBBase.CPBFieldInfo(2, "yueqi", false, false, M2C_YUEQI_GET_CH_INFO.GetPBMsgInfo(), typeof (M2C_YUEQI_GET_CH_INFO), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int level
		{
			get
			{
				return _level.Value;
			}
			set
			{
				_level = value;
			}
		}

		public M2C_YUEQI_GET_CH_INFO yueqi
		{
			get
			{
				return _yueqi;
			}
			set
			{
				_yueqi = value;
			}
		}
	}
}

namespace PackYueqi
{
	public class C2M_YUEQI_OPEN_HOLE: PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// This follows the same nullable pattern as C2M_YUEQI_XILIAN, with a single level field
		/// numbered 1.
		/// </summary>
		private int? _level;
		public C2M_YUEQI_OPEN_HOLE()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackYueqi";
				gs_PBMsgInfo.strMsgName = "C2M_YUEQI_OPEN_HOLE";
				gs_PBMsgInfo.tpCreateMsg = typeof (C2M_YUEQI_OPEN_HOLE);
				PBBase.CPBFieldInfo fldInfo;
				fldInfo = new PBBase.CPBFieldInfo(1, "level", false, false, null, typeof (int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int level
		{
			get
			{
				return _level.Value;
			}
			set
			{
				_level = value;
			}
		}
	}
}

namespace PackYueqi
{
	public class M2C_YUEQI_OPEN_HOLE: PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _level;
		private M2C_YUEQI_GET_CH_INFO _yueqi;
		public M2C_YUEQI_OPEN_HOLE()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackYueqi";
				gs_PBMsgInfo.strMsgName = "M2C_YUEQI_OPEN_HOLE";
				gs_PBMsgInfo.tpCreateMsg = typeof (M2C_YUEQI_OPEN_HOLE);
				PBBase.CPBFieldInfo fldInfo;
				fldInfo = new PBBase.CPBFieldInfo(1, "level", false, false, null, typeof (int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// The yueqi descriptor is shared with the other messages that embed
				// M2C_YUEQI_GET_CH_INFO, because its GetPBMsgInfo returns one cached object.
				fldInfo = new PBBase.CPBFieldInfo(2, "yueqi", false, false, M2C_YUEQI_GET_CH_INFO.GetPBMsgInfo(), typeof (M2C_YUEQI_GET_CH_INFO), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int level
		{
			get
			{
				// This throws if the incoming message was read without level ever being assigned.
				return _level.Value;
			}
			set
			{
				_level = value;
			}
		}

		public M2C_YUEQI_GET_CH_INFO yueqi
		{
			get
			{
				return _yueqi;
			}
			set
			{
				_yueqi = value;
			}
		}
	}
}

namespace PackZhanBu
{
	public class C2M_ZHANBU_INFO: PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public C2M_ZHANBU_INFO()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackZhanBu";
				gs_PBMsgInfo.strMsgName = "C2M_ZHANBU_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof (C2M_ZHANBU_INFO);
				// No fields are added, yet AddFldInfoFinished is still called, so the descriptor
				// closes with an empty field list.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}

namespace PackZhanBu
{
	public class M2C_ZHANBU_INFO: PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Each of the three values is nullable, so an unset flag is not silently read as false or
		/// zero.
		/// </summary>
		private int? _zhan_bu_id;
		private bool? _is_expire;
		private bool? _can_zhan_bu;
		public M2C_ZHANBU_INFO()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackZhanBu";
				gs_PBMsgInfo.strMsgName = "M2C_ZHANBU_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof (M2C_ZHANBU_INFO);
				PBBase.CPBFieldInfo fldInfo;
				fldInfo = new PBBase.CPBFieldInfo(1, "zhan_bu_id", false, false, null, typeof (int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// The bool fields use the same registration call as the int fields, with a
				// different type and code, and take numbers 2 and 3 after zhan_bu_id.
				fldInfo = new PBBase.CPBFieldInfo(2, "is_expire", false, false, null, typeof (bool), 17, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(3, "can_zhan_bu", false, false, null, typeof (bool), 17, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int zhan_bu_id
		{
			get
			{
				return _zhan_bu_id.Value;
			}
			set
			{
				_zhan_bu_id = value;
			}
		}

		public bool is_expire
		{
			get
			{
				// Reading is_expire when it was never assigned throws instead of returning false.
				return _is_expire.Value;
			}
			set
			{
				_is_expire = value;
			}
		}

		public bool can_zhan_bu
		{
			get
			{
				// This works like is_expire: a value must have been assigned before it is read.
				return _can_zhan_bu.Value;
			}
			set
			{
				_can_zhan_bu = value;
			}
		}
	}
}

namespace PackZhanBu
{
	public class C2M_ZHANBU_BEGIN: PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public C2M_ZHANBU_BEGIN()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackZhanBu";
				gs_PBMsgInfo.strMsgName = "C2M_ZHANBU_BEGIN";
				gs_PBMsgInfo.tpCreateMsg = typeof (C2M_ZHANBU_BEGIN);
				// This uses the same empty, field-less descriptor as C2M_ZHANBU_INFO, differing
				// only in the message name and the type to create.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
