/*
 * Describes a gang record in a protobuf-style message layer and holds its values once decoded. The
 * static GetPBMsgInfo builds a CPBMessageInfo a single time. It pairs each wire tag with a field
 * name, a CLR type and a wire data type, and links the two repeated fields to the metadata of
 * JoinApply and GangMemberData. Each schema field has a matching property whose backing field
 * starts as null, so a field that was never set can be told apart from a zero or empty value.
 */
using System;
using System.Collections.Generic;
using PBBase;
namespace PackGang {
    #region GangData
    public class GangData : IPBData {
        /// <summary>
        /// Cache for the message metadata, shared by every GangData instance. It stays null until
        /// the first GetPBMsgInfo call fills it.
        /// </summary>
        static private CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Builds the metadata on the first call and returns that same cached object on every later
        /// call. For example, two calls return one CPBMessageInfo with the same field infos added
        /// once, not twice.
        /// </summary>
        static public CPBMessageInfo GetPBMsgInfo()
        {
            // The null check makes the field registration below run only once per process
            // lifetime.
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                // Records the concrete type to create for this message, which is why GangData
                // keeps a public parameterless constructor.
                gs_PBMsgInfo.tpCreateMsg = typeof(GangData);
                gs_PBMsgInfo.strMsgName = "GangData";
                gs_PBMsgInfo.strPkgName = "PackGang";

                // One local is reused for every field: each CPBFieldInfo is built, then handed to
                // AddFldInfo before the next one replaces it.
                CPBFieldInfo fldInfo = null;
                // optional int32 id = 1;
                fldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional string unique_key = 2;
                fldInfo = new CPBFieldInfo(2, "unique_key", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional uint8 type = 3;
                fldInfo = new CPBFieldInfo(3, "type", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional string title = 4;
                fldInfo = new CPBFieldInfo(4, "title", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional uint8 is_direct_join = 5;
                fldInfo = new CPBFieldInfo(5, "is_direct_join", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional uint16 level = 6;
                fldInfo = new CPBFieldInfo(6, "level", false, true, null, typeof(ushort), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT16,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional string notice = 7;
                fldInfo = new CPBFieldInfo(7, "notice", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional int32 exp = 8;
                fldInfo = new CPBFieldInfo(8, "exp", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional int32 upgrade_exp = 9;
                fldInfo = new CPBFieldInfo(9, "upgrade_exp", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional int64 fight_capacity = 10;
                fldInfo = new CPBFieldInfo(10, "fight_capacity", false, true, null, typeof(long), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional uint16 get_vip_reward_num = 11;
                fldInfo = new CPBFieldInfo(11, "get_vip_reward_num", false, true, null, typeof(ushort), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT16,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional int32 today_donate_equip_num = 12;
                fldInfo = new CPBFieldInfo(12, "today_donate_equip_num", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional int32 last_donate_equip_time = 13;
                fldInfo = new CPBFieldInfo(13, "last_donate_equip_time", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // repeated .PackGang.JoinApply arr_join_apply = 17;
                fldInfo = new CPBFieldInfo(17, "arr_join_apply", true, true, JoinApply.GetPBMsgInfo(), typeof(List<JoinApply>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional uint8 enable_jiren = 18;
                fldInfo = new CPBFieldInfo(18, "enable_jiren", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional int32 master_cid = 19;
                fldInfo = new CPBFieldInfo(19, "master_cid", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional string master_nick = 20;
                fldInfo = new CPBFieldInfo(20, "master_nick", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional uint16 member_count = 21;
                fldInfo = new CPBFieldInfo(21, "member_count", false, true, null, typeof(ushort), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT16,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional uint16 member_max = 22;
                fldInfo = new CPBFieldInfo(22, "member_max", false, true, null, typeof(ushort), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT16,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // repeated .PackGang.GangMemberData arr_member = 23;
                fldInfo = new CPBFieldInfo(23, "arr_member", true, true, GangMemberData.GetPBMsgInfo(), typeof(List<GangMemberData>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional uint16 rank = 24;
                fldInfo = new CPBFieldInfo(24, "rank", false, true, null, typeof(ushort), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT16,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional int32 join_time = 25;
                fldInfo = new CPBFieldInfo(25, "join_time", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional uint32 dragon_level = 26;
                fldInfo = new CPBFieldInfo(26, "dragon_level", false, true, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional int64 dragon_left_harm = 27;
                fldInfo = new CPBFieldInfo(27, "dragon_left_harm", false, true, null, typeof(long), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // optional int32 badge_id = 28;
                fldInfo = new CPBFieldInfo(28, "badge_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Called once, after every AddFldInfo. A field registered after this point would
                // come after the finishing step.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            // The cached instance is shared. A caller that changes it changes it for every later
            // caller.
            return gs_PBMsgInfo;
        }
        #region Members
        /// <summary>
        /// The backing field is nullable, but the public property below exposes a plain Int32.
        /// </summary>
        private Nullable<Int32> _id = null;
        public Int32 id {
            get {
                // Reading .Value on an unset Nullable throws InvalidOperationException. So reading
                // id before it is assigned or decoded throws instead of returning 0.
                return _id.Value;
            }
            set {
                _id = value;
            }
        }

        /// <summary>
        /// Strings default to null rather than an empty string, so null means the field was not
        /// set.
        /// </summary>
        private string _unique_key = null;
        public string unique_key {
            get {
                return _unique_key;
            }
            set {
                _unique_key = value;
            }
        }

        private Nullable<byte> _type = null;
        /// <summary>
        /// Scalar properties other than id expose the Nullable itself, so callers must check
        /// HasValue, or test against null, before using the number.
        /// </summary>
        public Nullable<byte> type {
            get {
                return _type;
            }
            set {
                _type = value;
            }
        }

        private string _title = null;
        public string title {
            get {
                return _title;
            }
            set {
                _title = value;
            }
        }

        private Nullable<byte> _is_direct_join = null;
        public Nullable<byte> is_direct_join {
            get {
                return _is_direct_join;
            }
            set {
                _is_direct_join = value;
            }
        }

        private Nullable<ushort> _level = null;
        public Nullable<ushort> level {
            get {
                return _level;
            }
            set {
                _level = value;
            }
        }

        private string _notice = null;
        public string notice {
            get {
                return _notice;
            }
            set {
                _notice = value;
            }
        }

        private Nullable<Int32> _exp = null;
        public Nullable<Int32> exp {
            get {
                return _exp;
            }
            set {
                _exp = value;
            }
        }

        private Nullable<Int32> _upgrade_exp = null;
        public Nullable<Int32> upgrade_exp {
            get {
                return _upgrade_exp;
            }
            set {
                _upgrade_exp = value;
            }
        }

        /// <summary>
        /// A null fight capacity means the value was absent, which is different from a capacity of
        /// 0.
        /// </summary>
        private Nullable<Int64> _fight_capacity = null;
        public Nullable<Int64> fight_capacity {
            get {
                return _fight_capacity;
            }
            set {
                _fight_capacity = value;
            }
        }

        private Nullable<ushort> _get_vip_reward_num = null;
        public Nullable<ushort> get_vip_reward_num {
            get {
                return _get_vip_reward_num;
            }
            set {
                _get_vip_reward_num = value;
            }
        }

        private Nullable<Int32> _today_donate_equip_num = null;
        public Nullable<Int32> today_donate_equip_num {
            get {
                return _today_donate_equip_num;
            }
            set {
                _today_donate_equip_num = value;
            }
        }

        private Nullable<Int32> _last_donate_equip_time = null;
        public Nullable<Int32> last_donate_equip_time {
            get {
                return _last_donate_equip_time;
            }
            set {
                _last_donate_equip_time = value;
            }
        }

        /// <summary>
        /// The list starts as null, not empty, so a caller must null-check before iterating or
        /// adding. The setter stores the given list reference directly.
        /// </summary>
        private List<JoinApply> _arr_join_apply = null;
        public List<JoinApply> arr_join_apply {
            get {
                return _arr_join_apply;
            }
            set {
                _arr_join_apply = value;
            }
        }

        private Nullable<byte> _enable_jiren = null;
        public Nullable<byte> enable_jiren {
            get {
                return _enable_jiren;
            }
            set {
                _enable_jiren = value;
            }
        }

        private Nullable<Int32> _master_cid = null;
        public Nullable<Int32> master_cid {
            get {
                return _master_cid;
            }
            set {
                _master_cid = value;
            }
        }

        private string _master_nick = null;
        public string master_nick {
            get {
                return _master_nick;
            }
            set {
                _master_nick = value;
            }
        }

        private Nullable<ushort> _member_count = null;
        public Nullable<ushort> member_count {
            get {
                return _member_count;
            }
            set {
                _member_count = value;
            }
        }

        private Nullable<ushort> _member_max = null;
        public Nullable<ushort> member_max {
            get {
                return _member_max;
            }
            set {
                _member_max = value;
            }
        }

        /// <summary>
        /// Like arr_join_apply, this starts as null and the setter keeps the caller's list
        /// reference. An empty member list and an unset one therefore look different.
        /// </summary>
        private List<GangMemberData> _arr_member = null;
        public List<GangMemberData> arr_member {
            get {
                return _arr_member;
            }
            set {
                _arr_member = value;
            }
        }

        private Nullable<ushort> _rank = null;
        /// <summary>
        /// Nullable ushort, so a rank of 0 is a stored value and only null means unset.
        /// </summary>
        public Nullable<ushort> rank {
            get {
                return _rank;
            }
            set {
                _rank = value;
            }
        }

        private Nullable<Int32> _join_time = null;
        public Nullable<Int32> join_time {
            get {
                return _join_time;
            }
            set {
                _join_time = value;
            }
        }

        /// <summary>
        /// Unlike the signed fields above, this uses uint to match the schema's uint32, so negative
        /// values cannot be represented.
        /// </summary>
        private Nullable<uint> _dragon_level = null;
        public Nullable<uint> dragon_level {
            get {
                return _dragon_level;
            }
            set {
                _dragon_level = value;
            }
        }

        /// <summary>
        /// Uses a 64-bit signed value like fight_capacity, so it follows the same overflow range.
        /// </summary>
        private Nullable<Int64> _dragon_left_harm = null;
        public Nullable<Int64> dragon_left_harm {
            get {
                return _dragon_left_harm;
            }
            set {
                _dragon_left_harm = value;
            }
        }

        private Nullable<Int32> _badge_id = null;
        public Nullable<Int32> badge_id {
            get {
                return _badge_id;
            }
            set {
                _badge_id = value;
            }
        }

        #endregion

        /// <summary>
        /// Leaves every field unset. Decoding or the caller must assign id before it is read, or
        /// the getter throws.
        /// </summary>
        public GangData()
        {
        }
    }

    #endregion

}
