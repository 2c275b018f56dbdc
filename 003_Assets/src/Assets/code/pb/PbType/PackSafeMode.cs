/*
 * Declares the message types of the PackSafeMode package, each implementing PBBase.IPBData and
 * holding a few fields behind properties. Each class builds a static CPBMessageInfo descriptor
 * once, on the first call to its GetPBMsgInfo. The descriptor records the message and package
 * names, one CPBFieldInfo per field in field-number order, and the class itself in tpCreateMsg.
 * Two messages embed a SafeModeInfo field, so building their descriptor first asks
 * SafeModeInfo.GetPBMsgInfo for the nested descriptor. Values live in private backing fields,
 * mostly Nullable, and a freshly constructed instance has every field unset.
 */
using System;

namespace PackSafeMode
{
    ///安全模式
    public class M2C_SAFE_MODE_INFO_UPDATE : global::PBBase.IPBData
    {
        /// <summary>
        /// Descriptor shared by every instance of this class; it stays null until the first
        /// GetPBMsgInfo call fills it.
        /// </summary>
        static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
        	// The descriptor is built only on the first call, and later calls return the same
        	// object, so each field is registered once.
        	if (M2C_SAFE_MODE_INFO_UPDATE.gs_PBMsgInfo == null)
        	{
        		M2C_SAFE_MODE_INFO_UPDATE.gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
        		M2C_SAFE_MODE_INFO_UPDATE.gs_PBMsgInfo.strMsgName = "M2C_SAFE_MODE_INFO_UPDATE";
        		M2C_SAFE_MODE_INFO_UPDATE.gs_PBMsgInfo.strPkgName = "PackSafeMode";
        		global::PBBase.CPBFieldInfo fldInfo;
        		// Field 1 is a nested message, so the SafeModeInfo descriptor is passed with its
        		// type; 21 is the code this file pairs with SafeModeInfo in both messages that
        		// carry it.
        		fldInfo = new global::PBBase.CPBFieldInfo(1, "safe_mode_info", false, false, global::PackSafeMode.SafeModeInfo.GetPBMsgInfo(), typeof(global::PackSafeMode.SafeModeInfo), 21, false, false);
        		M2C_SAFE_MODE_INFO_UPDATE.gs_PBMsgInfo.AddFldInfo(fldInfo);
        		// The fourth argument is true only here and on PKM2C_SAFE_MODE_SET's token. This
        		// is also the only value-type field whose property exposes the Nullable<int>
        		// itself rather than unwrapping it.
        		fldInfo = new global::PBBase.CPBFieldInfo(2, "redname_restore_ltime", false, true, null, typeof(int), 12, false, false);
        		M2C_SAFE_MODE_INFO_UPDATE.gs_PBMsgInfo.AddFldInfo(fldInfo);
        		// Called after the last AddFldInfo and before tpCreateMsg is set; every class in
        		// this file keeps this order.
        		M2C_SAFE_MODE_INFO_UPDATE.gs_PBMsgInfo.AddFldInfoFinished();
        		// Stores this class's Type on the descriptor as tpCreateMsg.
        		M2C_SAFE_MODE_INFO_UPDATE.gs_PBMsgInfo.tpCreateMsg = typeof(global::PackSafeMode.M2C_SAFE_MODE_INFO_UPDATE);
        	}
        	return M2C_SAFE_MODE_INFO_UPDATE.gs_PBMsgInfo;
        }
        /// <summary>
        /// The body does nothing, so safe_mode_info starts null and redname_restore_ltime starts
        /// without a value.
        /// </summary>
        public M2C_SAFE_MODE_INFO_UPDATE()
        {
        	return;
        }
        private global::PackSafeMode.SafeModeInfo _safe_mode_info;
        public global::PackSafeMode.SafeModeInfo safe_mode_info { get { return _safe_mode_info; } set { _safe_mode_info = value; } }
        private global::System.Nullable<int> _redname_restore_ltime;
        /// <summary>
        /// Reading returns null when the field was never set, and assigning null clears it again.
        /// </summary>
        public global::System.Nullable<int> redname_restore_ltime { get { return _redname_restore_ltime; } set { _redname_restore_ltime = value; } }
    }
}
namespace PackSafeMode
{
    /// <summary>
    /// Pairs a long gcid, registered as field 1, with a SafeModeInfo, registered as field 2.
    /// </summary>
    public class M2PKB_SAFE_MODE_SYNC : global::PBBase.IPBData
    {
        static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
        	if (M2PKB_SAFE_MODE_SYNC.gs_PBMsgInfo == null)
        	{
        		M2PKB_SAFE_MODE_SYNC.gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
        		M2PKB_SAFE_MODE_SYNC.gs_PBMsgInfo.strMsgName = "M2PKB_SAFE_MODE_SYNC";
        		M2PKB_SAFE_MODE_SYNC.gs_PBMsgInfo.strPkgName = "PackSafeMode";
        		global::PBBase.CPBFieldInfo fldInfo;
        		// 13 is the code this file pairs with long.
        		fldInfo = new global::PBBase.CPBFieldInfo(1, "gcid", false, false, null, typeof(long), 13, false, false);
        		M2PKB_SAFE_MODE_SYNC.gs_PBMsgInfo.AddFldInfo(fldInfo);
        		// The nested field is registered the same way as in M2C_SAFE_MODE_INFO_UPDATE,
        		// with the same type code 21.
        		fldInfo = new global::PBBase.CPBFieldInfo(2, "safe_mode_info", false, false, global::PackSafeMode.SafeModeInfo.GetPBMsgInfo(), typeof(global::PackSafeMode.SafeModeInfo), 21, false, false);
        		M2PKB_SAFE_MODE_SYNC.gs_PBMsgInfo.AddFldInfo(fldInfo);
        		M2PKB_SAFE_MODE_SYNC.gs_PBMsgInfo.AddFldInfoFinished();
        		M2PKB_SAFE_MODE_SYNC.gs_PBMsgInfo.tpCreateMsg = typeof(global::PackSafeMode.M2PKB_SAFE_MODE_SYNC);
        	}
        	return M2PKB_SAFE_MODE_SYNC.gs_PBMsgInfo;
        }
        public M2PKB_SAFE_MODE_SYNC()
        {
        	return;
        }
        private global::System.Nullable<long> _gcid;
        /// <summary>
        /// The getter reads _gcid.Value, so reading gcid before it is assigned throws
        /// InvalidOperationException. Setting wraps the long in the nullable.
        /// </summary>
        public long gcid { get { return _gcid.Value; } set { _gcid = value; } }
        private global::PackSafeMode.SafeModeInfo _safe_mode_info;
        public global::PackSafeMode.SafeModeInfo safe_mode_info { get { return _safe_mode_info; } set { _safe_mode_info = value; } }
    }
}
namespace PackSafeMode
{
    /// <summary>
    /// Carries a single int field, use_num, registered as field 1.
    /// </summary>
    public class C2M_SAFE_MODE_REDNAME_CLEAR : global::PBBase.IPBData
    {
        static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
        	if (C2M_SAFE_MODE_REDNAME_CLEAR.gs_PBMsgInfo == null)
        	{
        		C2M_SAFE_MODE_REDNAME_CLEAR.gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
        		C2M_SAFE_MODE_REDNAME_CLEAR.gs_PBMsgInfo.strMsgName = "C2M_SAFE_MODE_REDNAME_CLEAR";
        		C2M_SAFE_MODE_REDNAME_CLEAR.gs_PBMsgInfo.strPkgName = "PackSafeMode";
        		global::PBBase.CPBFieldInfo fldInfo;
        		// 12 is the code paired with int here, as for redname_restore_ltime.
        		fldInfo = new global::PBBase.CPBFieldInfo(1, "use_num", false, false, null, typeof(int), 12, false, false);
        		C2M_SAFE_MODE_REDNAME_CLEAR.gs_PBMsgInfo.AddFldInfo(fldInfo);
        		C2M_SAFE_MODE_REDNAME_CLEAR.gs_PBMsgInfo.AddFldInfoFinished();
        		C2M_SAFE_MODE_REDNAME_CLEAR.gs_PBMsgInfo.tpCreateMsg = typeof(global::PackSafeMode.C2M_SAFE_MODE_REDNAME_CLEAR);
        	}
        	return C2M_SAFE_MODE_REDNAME_CLEAR.gs_PBMsgInfo;
        }
        public C2M_SAFE_MODE_REDNAME_CLEAR()
        {
        	return;
        }
        private global::System.Nullable<int> _use_num;
        /// <summary>
        /// As with gcid, reading use_num on a new instance throws, because the backing nullable has
        /// no value until assigned.
        /// </summary>
        public int use_num { get { return _use_num.Value; } set { _use_num = value; } }
    }
}
namespace PackSafeMode
{
    public class C2M_SAFE_MODE_SET : global::PBBase.IPBData
    {
        static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
        	if (C2M_SAFE_MODE_SET.gs_PBMsgInfo == null)
        	{
        		C2M_SAFE_MODE_SET.gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
        		C2M_SAFE_MODE_SET.gs_PBMsgInfo.strMsgName = "C2M_SAFE_MODE_SET";
        		C2M_SAFE_MODE_SET.gs_PBMsgInfo.strPkgName = "PackSafeMode";
        		global::PBBase.CPBFieldInfo fldInfo;
        		// Every safe_mode field in this file is registered with type code 14 and byte, and
        		// every token with code 20 and string.
        		fldInfo = new global::PBBase.CPBFieldInfo(1, "safe_mode", false, false, null, typeof(byte), 14, false, false);
        		C2M_SAFE_MODE_SET.gs_PBMsgInfo.AddFldInfo(fldInfo);
        		// The fourth argument is false for this token but true for PKM2C_SAFE_MODE_SET's
        		// token; both properties are plain strings regardless.
        		fldInfo = new global::PBBase.CPBFieldInfo(2, "token", false, false, null, typeof(string), 20, false, false);
        		C2M_SAFE_MODE_SET.gs_PBMsgInfo.AddFldInfo(fldInfo);
        		C2M_SAFE_MODE_SET.gs_PBMsgInfo.AddFldInfoFinished();
        		C2M_SAFE_MODE_SET.gs_PBMsgInfo.tpCreateMsg = typeof(global::PackSafeMode.C2M_SAFE_MODE_SET);
        	}
        	return C2M_SAFE_MODE_SET.gs_PBMsgInfo;
        }
        public C2M_SAFE_MODE_SET()
        {
        	return;
        }
        private global::System.Nullable<byte> _safe_mode;
        /// <summary>
        /// The getter throws when safe_mode was never set. The setter accepts any byte, 0 through
        /// 255, with no range check.
        /// </summary>
        public byte safe_mode { get { return _safe_mode.Value; } set { _safe_mode = value; } }
        private string _token;
        /// <summary>
        /// Because string is a reference type, an unset token reads as null instead of throwing.
        /// </summary>
        public string token { get { return _token; } set { _token = value; } }
    }
}
namespace PackSafeMode
{
    /// <summary>
    /// Carries the same single byte field as C2PKM_SAFE_MODE_SET; the two descriptors differ only
    /// in strMsgName and tpCreateMsg.
    /// </summary>
    public class M2C_SAFE_MODE_SET : global::PBBase.IPBData
    {
        static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
        	if (M2C_SAFE_MODE_SET.gs_PBMsgInfo == null)
        	{
        		M2C_SAFE_MODE_SET.gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
        		M2C_SAFE_MODE_SET.gs_PBMsgInfo.strMsgName = "M2C_SAFE_MODE_SET";
        		M2C_SAFE_MODE_SET.gs_PBMsgInfo.strPkgName = "PackSafeMode";
        		global::PBBase.CPBFieldInfo fldInfo;
        		fldInfo = new global::PBBase.CPBFieldInfo(1, "safe_mode", false, false, null, typeof(byte), 14, false, false);
        		M2C_SAFE_MODE_SET.gs_PBMsgInfo.AddFldInfo(fldInfo);
        		M2C_SAFE_MODE_SET.gs_PBMsgInfo.AddFldInfoFinished();
        		M2C_SAFE_MODE_SET.gs_PBMsgInfo.tpCreateMsg = typeof(global::PackSafeMode.M2C_SAFE_MODE_SET);
        	}
        	return M2C_SAFE_MODE_SET.gs_PBMsgInfo;
        }
        public M2C_SAFE_MODE_SET()
        {
        	return;
        }
        private global::System.Nullable<byte> _safe_mode;
        /// <summary>
        /// The same unset-read rule as the other byte properties applies: the getter throws until a
        /// value is assigned.
        /// </summary>
        public byte safe_mode { get { return _safe_mode.Value; } set { _safe_mode = value; } }
    }
}
namespace PackSafeMode
{
    /// <summary>
    /// Carries one byte field, safe_mode, with the same registration as M2C_SAFE_MODE_SET.
    /// </summary>
    public class C2PKM_SAFE_MODE_SET : global::PBBase.IPBData
    {
        static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
        	if (C2PKM_SAFE_MODE_SET.gs_PBMsgInfo == null)
        	{
        		C2PKM_SAFE_MODE_SET.gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
        		C2PKM_SAFE_MODE_SET.gs_PBMsgInfo.strMsgName = "C2PKM_SAFE_MODE_SET";
        		C2PKM_SAFE_MODE_SET.gs_PBMsgInfo.strPkgName = "PackSafeMode";
        		global::PBBase.CPBFieldInfo fldInfo;
        		fldInfo = new global::PBBase.CPBFieldInfo(1, "safe_mode", false, false, null, typeof(byte), 14, false, false);
        		C2PKM_SAFE_MODE_SET.gs_PBMsgInfo.AddFldInfo(fldInfo);
        		C2PKM_SAFE_MODE_SET.gs_PBMsgInfo.AddFldInfoFinished();
        		C2PKM_SAFE_MODE_SET.gs_PBMsgInfo.tpCreateMsg = typeof(global::PackSafeMode.C2PKM_SAFE_MODE_SET);
        	}
        	return C2PKM_SAFE_MODE_SET.gs_PBMsgInfo;
        }
        public C2PKM_SAFE_MODE_SET()
        {
        	return;
        }
        private global::System.Nullable<byte> _safe_mode;
        /// <summary>
        /// Reading safe_mode before assigning it throws, because the getter unwraps the nullable.
        /// </summary>
        public byte safe_mode { get { return _safe_mode.Value; } set { _safe_mode = value; } }
    }
}
namespace PackSafeMode
{
    /// <summary>
    /// Repeats C2M_SAFE_MODE_SET's two fields, safe_mode and token, with the same field numbers and
    /// type codes.
    /// </summary>
    public class PKM2C_SAFE_MODE_SET : global::PBBase.IPBData
    {
        static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
        	if (PKM2C_SAFE_MODE_SET.gs_PBMsgInfo == null)
        	{
        		PKM2C_SAFE_MODE_SET.gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
        		PKM2C_SAFE_MODE_SET.gs_PBMsgInfo.strMsgName = "PKM2C_SAFE_MODE_SET";
        		PKM2C_SAFE_MODE_SET.gs_PBMsgInfo.strPkgName = "PackSafeMode";
        		global::PBBase.CPBFieldInfo fldInfo;
        		fldInfo = new global::PBBase.CPBFieldInfo(1, "safe_mode", false, false, null, typeof(byte), 14, false, false);
        		PKM2C_SAFE_MODE_SET.gs_PBMsgInfo.AddFldInfo(fldInfo);
        		// The only difference from C2M_SAFE_MODE_SET's token registration is the fourth
        		// argument, which is true here.
        		fldInfo = new global::PBBase.CPBFieldInfo(2, "token", false, true, null, typeof(string), 20, false, false);
        		PKM2C_SAFE_MODE_SET.gs_PBMsgInfo.AddFldInfo(fldInfo);
        		PKM2C_SAFE_MODE_SET.gs_PBMsgInfo.AddFldInfoFinished();
        		PKM2C_SAFE_MODE_SET.gs_PBMsgInfo.tpCreateMsg = typeof(global::PackSafeMode.PKM2C_SAFE_MODE_SET);
        	}
        	return PKM2C_SAFE_MODE_SET.gs_PBMsgInfo;
        }
        public PKM2C_SAFE_MODE_SET()
        {
        	return;
        }
        private global::System.Nullable<byte> _safe_mode;
        public byte safe_mode { get { return _safe_mode.Value; } set { _safe_mode = value; } }
        private string _token;
        /// <summary>
        /// An unset token reads as null; assigning null leaves it unset.
        /// </summary>
        public string token { get { return _token; } set { _token = value; } }
    }
}
