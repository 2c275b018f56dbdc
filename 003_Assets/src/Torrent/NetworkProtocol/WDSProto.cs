/*
 * Defines protocol-buffer message types in the PackTollgate namespace, each implementing
 * PBBase.IPBData and describing its own schema to the PBBase library. Each class builds one static
 * CPBMessageInfo the first time GetPBMsgInfo is called. It sets the package name "pbc_wds", the
 * message name and the class type to create, adds one CPBFieldInfo per field numbered from 1, and
 * then calls AddFldInfoFinished. Fields are kept in private Nullable or List backing fields, so a
 * field that was never set stays distinct from one set to zero. Request and reply classes with the
 * same name suffix pass the same name-lookup argument for the fields they share.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackTollgate
{
    /// <summary>
    /// Message with three fields read through Value (scene_id, raid_times, is_use_equip) and three
    /// nullable fields that may be left unset.
    /// </summary>
    public class C2M_TOLLGATE_RAID_START : PBBase.IPBData
    {
        /// <summary>
        /// Shared by all instances; null until the first GetPBMsgInfo call, after which the same
        /// descriptor is returned every time.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _scene_id;
        private System.Nullable<short> _raid_times;
        private System.Nullable<byte> _is_use_equip;
        private System.Nullable<byte> _use_cd_speed_enum;
        private System.Nullable<byte> _use_add_times_enum;
        private System.Nullable<byte> _is_raid;
        /// <summary>
        /// The null check makes the build run once; later calls return the cached descriptor. Field
        /// numbers 1 to 6 follow the order of the backing fields below.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "pbc_wds";
                gs_PBMsgInfo.strMsgName = "C2M_TOLLGATE_RAID_START";
                gs_PBMsgInfo.tpCreateMsg = typeof(PackTollgate.C2M_TOLLGATE_RAID_START);
                // The first argument is the field number. The second is a name returned by a
                // lookup call. The type argument matches the backing field's value type.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18052), false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(94236), false, false, null, typeof(short), 11, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(180554), false, false, null, typeof(byte), 14, false, false));
                // In the descriptors shown, the fourth argument is true exactly for fields whose
                // property returns the Nullable itself, as for fields 4 to 6 here. Fields with
                // false back a property that reads Value.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(180582), false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(180620), false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(180660), false, true, null, typeof(byte), 14, false, false));
                // Runs after the last AddFldInfo, so every field is registered before the
                // descriptor is marked finished.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Reading Value on an unset Nullable throws InvalidOperationException, so scene_id,
        /// raid_times and is_use_equip must be assigned before they are read. Setting any value,
        /// including 0, makes the field present.
        /// </summary>
        public int scene_id { get { return _scene_id.Value; } set { _scene_id = new System.Nullable<int>(value); } }
        public short raid_times { get { return _raid_times.Value; } set { _raid_times = new System.Nullable<short>(value); } }
        public byte is_use_equip { get { return _is_use_equip.Value; } set { _is_use_equip = new System.Nullable<byte>(value); } }
        /// <summary>
        /// These three pass the Nullable through unchanged, so a caller can leave them null or
        /// clear them again by assigning null.
        /// </summary>
        public System.Nullable<byte> use_cd_speed_enum { get { return _use_cd_speed_enum; } set { _use_cd_speed_enum = value; } }
        public System.Nullable<byte> use_add_times_enum { get { return _use_add_times_enum; } set { _use_add_times_enum = value; } }
        public System.Nullable<byte> is_raid { get { return _is_raid; } set { _is_raid = value; } }
    
    }

}
namespace PackTollgate
{
    /// <summary>
    /// Reply counterpart of C2M_TOLLGATE_RAID_START: only scene_id is read through Value, and
    /// raid_times and is_raid may be absent.
    /// </summary>
    public class M2C_TOLLGATE_RAID_START : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _scene_id;
        private System.Nullable<int> _raid_times;
        private System.Nullable<byte> _is_raid;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "pbc_wds";
                gs_PBMsgInfo.strMsgName = "M2C_TOLLGATE_RAID_START";
                gs_PBMsgInfo.tpCreateMsg = typeof(PackTollgate.M2C_TOLLGATE_RAID_START);
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18052), false, false, null, typeof(int), 12, false, false));
                // Uses the same lookup argument as raid_times in C2M_TOLLGATE_RAID_START, but here
                // the field is declared as int rather than short, and as a nullable field.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(94236), false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(180660), false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int scene_id { get { return _scene_id.Value; } set { _scene_id = new System.Nullable<int>(value); } }
        /// <summary>
        /// Returns null when the field was not set, so readers must check HasValue before using the
        /// count.
        /// </summary>
        public System.Nullable<int> raid_times { get { return _raid_times; } set { _raid_times = value; } }
        public System.Nullable<byte> is_raid { get { return _is_raid; } set { _is_raid = value; } }
    
    }

}
namespace PackTollgate
{
    /// <summary>
    /// Carries no fields. The descriptor holds only the package, name and type, so the message is
    /// defined by its name alone.
    /// </summary>
    public class C2M_TOLLGATE_RAID_CD_ACCELERATE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "pbc_wds";
                gs_PBMsgInfo.strMsgName = "C2M_TOLLGATE_RAID_CD_ACCELERATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(PackTollgate.C2M_TOLLGATE_RAID_CD_ACCELERATE);
                // Called even with no fields added, which keeps the build steps the same as in the
                // other messages.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    
    }

}
namespace PackTollgate
{
    /// <summary>
    /// Reply carrying only scene_id, registered with the same lookup argument as field 1 of the
    /// raid start messages.
    /// </summary>
    public class M2C_TOLLGATE_RAID_CD_ACCELERATE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _scene_id;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "pbc_wds";
                gs_PBMsgInfo.strMsgName = "M2C_TOLLGATE_RAID_CD_ACCELERATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(PackTollgate.M2C_TOLLGATE_RAID_CD_ACCELERATE);
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18052), false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Throws on read until assigned, like scene_id in the other messages.
        /// </summary>
        public int scene_id { get { return _scene_id.Value; } set { _scene_id = new System.Nullable<int>(value); } }
    
    }
    /// <summary>
    /// Message with one int field read through Value (chapter_id), two single-byte flags, a star
    /// byte, and three repeated int fields held as lists.
    /// </summary>
    public class TollgateChapter : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _chapter_id;
        private System.Nullable<byte> _star;
        /// <summary>
        /// The list fields start null; nothing in this class creates them, so they stay null until
        /// a list is assigned.
        /// </summary>
        private System.Collections.Generic.List<int> _fetched_order_bys;
        private System.Collections.Generic.List<int> _real_pass_scene_ids;
        private System.Collections.Generic.List<int> _pass_info;
        private System.Nullable<byte> _is_all_pass;
        private System.Nullable<byte> _is_all_real_pass;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "pbc_wds";
                gs_PBMsgInfo.strMsgName = "TollgateChapter";
                gs_PBMsgInfo.tpCreateMsg = typeof(PackTollgate.TollgateChapter);
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110184), false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22804), false, true, null, typeof(byte), 14, false, false));
                // For the three list fields, the third argument is true and the type is List<int>,
                // while the value-type argument matches the int fields.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(180894), true, true, null, typeof(System.Collections.Generic.List<int>), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(180932), true, true, null, typeof(System.Collections.Generic.List<int>), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(180974), true, true, null, typeof(System.Collections.Generic.List<int>), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110240), false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(180996), false, true, null, typeof(byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// chapter_id is the only field registered with a false fourth argument and the only one
        /// read through Value, so it throws if read before being set.
        /// </summary>
        public int chapter_id { get { return _chapter_id.Value; } set { _chapter_id = new System.Nullable<int>(value); } }
        public System.Nullable<byte> star { get { return _star; } set { _star = value; } }
        /// <summary>
        /// The setter stores the given list reference as is, so later changes made through the
        /// caller's list are seen by this message too.
        /// </summary>
        public System.Collections.Generic.List<int> fetched_order_bys { get { return _fetched_order_bys; } set { _fetched_order_bys = value; } }
        public System.Collections.Generic.List<int> real_pass_scene_ids { get { return _real_pass_scene_ids; } set { _real_pass_scene_ids = value; } }
        public System.Collections.Generic.List<int> pass_info { get { return _pass_info; } set { _pass_info = value; } }
        /// <summary>
        /// These byte flags pass the Nullable through; null means the field was absent, which is
        /// different from a stored 0.
        /// </summary>
        public System.Nullable<byte> is_all_pass { get { return _is_all_pass; } set { _is_all_pass = value; } }
        public System.Nullable<byte> is_all_real_pass { get { return _is_all_real_pass; } set { _is_all_real_pass = value; } }
    }
}
